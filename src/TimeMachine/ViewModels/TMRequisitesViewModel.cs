using TimeMachine.Helpers;
using TimeMachineCore;
using TimeMachineHelper;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Whether Flip and Java are installed, each as the present or absent image.
    /// </summary>
    public class TMRequisitesViewModel : BaseViewModel
    {
        public string FlipImage
        {
            get { return string.IsNullOrEmpty(RegistryHelper.GetFlipValue()) ? Constants.PreStartCloseImage : Constants.PreStartOkImage; }
        }

        public string JavaImage
        {
            get { return string.IsNullOrEmpty(RegistryHelper.GetJavaValue()) ? Constants.PreStartCloseImage : Constants.PreStartOkImage; }
        }
    }
}
