using TimeMachineCore;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Holds the view models of the logs viewer's tabs. Both are built in the constructor, so a
    /// LogViewerLoadingFailed from either reaches whoever creates this view model. Show from either
    /// sets Cancel, which closes the viewer.
    /// </summary>
    public class ViewLogsContainerViewModel : BaseViewModel
    {
        #region Private Members

        private string _cancel;

        #endregion

        #region Public Properties

        public ViewLogsViewModel ViewLogsViewModel { get; private set; }

        public DataLogModeLogsViewModel DataLogModeLogsViewModel { get; private set; }

        /// <summary>
        /// Any non-empty value closes the viewer.
        /// </summary>
        public string Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
                NotifyPropertyChanged("Cancel");
            }
        }

        #endregion

        #region Constructors

        public ViewLogsContainerViewModel()
        {
            ViewLogsViewModel = new ViewLogsViewModel();
            DataLogModeLogsViewModel = new DataLogModeLogsViewModel();

            ViewLogsViewModel.Show += CloseViewer;
            DataLogModeLogsViewModel.Show += CloseViewer;
        }

        #endregion

        #region Private Methods

        private void CloseViewer(object obj)
        {
            Cancel = "Cancel";
        }

        #endregion
    }
}
