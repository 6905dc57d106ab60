using System.Windows.Input;
using TimeMachineCore;
using TimeMachineHelper;

namespace TimeMachine.Views.About
{
    /// <summary>
    /// View model of the About dialog: the program's version and build date, and OK.
    /// </summary>
    public class AboutViewModel : BaseViewModel
    {
        private string oK;
        private ICommand oKCommand;

        public string Version
        {
            get { return Constants.CurrentAppVersionLong; }
        }

        public string BuildDate
        {
            get { return Constants.CurrentAppBuildDate; }
        }

        /// <summary>
        /// Bound to AboutView.OKProperty; setting it closes the dialog.
        /// </summary>
        public string OK
        {
            get
            {
                return oK;
            }
            set
            {
                if (oK != value)
                {
                    oK = value;
                    NotifyPropertyChanged("OK");
                }
            }
        }

        public ICommand OKCommand
        {
            get
            {
                if (oKCommand == null)
                    oKCommand = new DelegateCommand<object>(OKClick);
                return oKCommand;
            }
        }

        private void OKClick(object obj)
        {
            OK = "OK";
        }
    }
}
