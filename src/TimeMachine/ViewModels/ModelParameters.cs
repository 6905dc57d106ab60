using LibraryCore;
using TimeMachine.Helpers;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// What auto-detection decided for a detected part, applied to the new channel's model by
    /// ModelAdapter.
    /// </summary>
    public class ModelParameters
    {
        /// <summary>
        /// The part is not supported: no channel is shown for it.
        /// </summary>
        public bool NullModel { get; set; }
        public string Partnumber { get; set; }
        /// <summary>
        /// Narrows the channel's families to the part number's family.
        /// </summary>
        public bool FamilyFiltering { get; set; }
        /// <summary>
        /// A ready content to use; null keeps the model's own.
        /// </summary>
        public IBehaviour Content { get; set; }
        public bool CallParse { get; set; }
        /// <summary>
        /// Builds the channel's content from Partnumber.
        /// </summary>
        public bool CallGenerate { get; set; }

        /// <summary>
        /// Sets model to null for NullModel. Otherwise filters the families before the content is
        /// generated, because generating sets the selected family and filtering resets it. The
        /// channel's part number is then taken from the resulting content.
        /// </summary>
        public void ModelAdapter(ref ChannelViewModel model)
        {
            if (NullModel)
            {
                model = null;
                return;
            }

            if (Content != null)
            {
                model.Settings.Content = Content;
            }
            if (FamilyFiltering)
            {
                model.Settings.AutodetectionFamilyFiltering(Partnumber);
            }
            if (CallGenerate)
            {
                model.Settings.GenerateContent(Partnumber, InvokeType.AutoDetection, false);
            }
            if (CallParse)
            {
                model.Settings.CallContentParse(Partnumber);
            }
            if (CallGenerate || CallParse)
            {
                model.PartNumber = model.Settings.Content.Generate();
            }
        }
    }
}
