/*
 * Programmer-channel view model whose part number always comes from Settings.Content.Generate(),
 * after content is generated from a history choice or accepted in the settings dialog. Each change
 * of PartNumber made there is followed by ProgData.SetLastPartnumber. The three run commands all
 * go through RunWorker. RunWorker refuses to start without a part number, pauses auto-detection
 * and builds the parameter string from the same Settings.Content. It then hands this model to a
 * background GUI worker, which resumes auto-detection when it ends.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using CustomControls;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.Views;
using TimeMachineCore;
using TimeMachineHelper;
using USBEngine;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// View model of one programmer channel: its part number, its settings and the program /
    /// verify / program-then-verify runs on it.
    /// </summary>
    public class ChannelViewModel : BaseViewModel
    {
        #region private fields
        private ChannelDetails _channelDetails;
        private string _packageSize;
        private string _partNumber;
        private SettingsModel _settings;
        private bool _channelIsBusy;
        private string _channelBusyContent;
        private string _selectedHistoryPartNumber;
        private PartNumberHistoryViewModel _partNumberHistory;
        private ICommand _programCommand;
        private ICommand _verifyCommand;
        private ICommand _programVerifyCommand;
        private ICommand _settingsCommand;
        #endregion

        /// <summary>
        /// The channel's settings window while it is (or was last) open; null before the first
        /// opening.
        /// </summary>
        public Window _settingsWindow;

        #region public members
        /// <summary>
        /// Every setter here raises NotifyPropertyChanged with the property name as a literal
        /// string, so renaming a property means changing that string too or bindings stop updating.
        /// </summary>
        public ChannelDetails ChannelDetails { get { return _channelDetails; } set { _channelDetails = value; NotifyPropertyChanged("ChannelDetails"); } }

        /// <summary>
        /// Package size of the socket board the channel sits on; empty when the board is unknown.
        /// </summary>
        public string PackageSize { get { return _packageSize; } set { _packageSize = value; NotifyPropertyChanged("PackageSize"); } }

        /// <summary>
        /// Null until settings or history set it, and RunWorker refuses to start while it is null
        /// or empty.
        /// </summary>
        public string PartNumber { get { return _partNumber; } set { _partNumber = value; NotifyPropertyChanged("PartNumber"); } }

        public SettingsModel Settings { get { return _settings; } set { _settings = value; NotifyPropertyChanged("Settings"); } }

        public bool ChannelIsBusy { get { return _channelIsBusy; } set { _channelIsBusy = value; NotifyPropertyChanged("ChannelIsBusy"); } }

        public string ChannelBusyContent { get { return _channelBusyContent; } set { _channelBusyContent = value; NotifyPropertyChanged("ChannelBusyContent"); } }

        public PartNumberHistoryViewModel PartNumberHistory { get { return _partNumberHistory; } set { _partNumberHistory = value; NotifyPropertyChanged("PartNumberHistory"); } }

        /// <summary>
        /// Choosing a part number from the history makes it the channel's part number, through
        /// the channel's settings.
        /// </summary>
        public string SelectedHistoryPartNumber
        {
            get { return _selectedHistoryPartNumber; }
            set
            {
                // Stored before generation, so the selection is kept even when generating from it
                // fails.
                _selectedHistoryPartNumber = value;
                // A null or empty selection only records the value and notifies; PartNumber is
                // left unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    // Any exception from these three calls is caught and dropped; if it comes
                    // before the assignment, PartNumber keeps its old value and nothing is
                    // recorded.
                    try
                    {
                        Settings.GenerateContent(value, InvokeType.CreateContent, false);
                        PartNumber = Settings.Content.Generate();
                        // Runs only after PartNumber has been assigned, so the recorded part
                        // number is the new one.
                        ProgData.SetLastPartnumber(this);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Raised in every case, including an empty selection or a failed generation.
                NotifyPropertyChanged("SelectedHistoryPartNumber");
            }
        }

        public ICommand ProgramCommand
        {
            get
            {
                // Each command is created on first read and then reused, so every binding shares
                // one instance.
                if (_programCommand == null)
                {
                    _programCommand = new DelegateCommand<object>(ProgramClick);
                }
                return _programCommand;
            }
        }
        public ICommand VerifyCommand
        {
            get
            {
                if (_verifyCommand == null)
                {
                    _verifyCommand = new DelegateCommand<object>(VerifyClick);
                }
                return _verifyCommand;
            }
        }
        public ICommand ProgramVerifyCommand
        {
            get
            {
                if (_programVerifyCommand == null)
                {
                    _programVerifyCommand = new DelegateCommand<object>(ProgramVerifyClick);
                }
                return _programVerifyCommand;
            }
        }
        public ICommand SettingsCommand
        {
            get
            {
                if (_settingsCommand == null)
                {
                    _settingsCommand = new DelegateCommand<object>(SettingsClick);
                }
                return _settingsCommand;
            }
        }
        #endregion

        /// <summary>
        /// ChannelDetails and PackageSize come from ChannelCollectionViewModel's static mappings,
        /// and Settings is built for the same channel. PartNumber is not set, so runs are refused
        /// until a part number is chosen.
        /// </summary>
        public ChannelViewModel(M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
        {
            ChannelDetails = ChannelCollectionViewModel.ChannelToString(channel);
            // Only ShortName of the returned details is kept, as the package size text.
            PackageSize = ChannelCollectionViewModel.PackageSizeToString(channel, socketBoardType).ShortName;
            Settings = new SettingsModel(channel);
            PartNumberHistory = new PartNumberHistoryViewModel();
        }

        #region Commands Methods
        private void ProgramClick(object obj)
        {
            RunWorker(WorkerType.Program, StartUpType.Single);
        }

        private void VerifyClick(object obj)
        {
            RunWorker(WorkerType.Verify, StartUpType.Single);
        }

        private void ProgramVerifyClick(object obj)
        {
            // Program-then-verify starts a Program worker with StartUpType.Sequence; the verify
            // step is left to that worker.
            RunWorker(WorkerType.Program, StartUpType.Sequence);
        }

        /// <summary>
        /// Opens the channel settings as a dialog. When SettingsModel accepted OK, the channel
        /// takes the part number the content generates; otherwise the content goes back to the
        /// channel's part number, so that what is sent is what is shown.
        /// </summary>
        private void SettingsClick(object obj)
        {
            // Reset before opening, so an "OK" left from an earlier dialog is not taken as
            // acceptance of this one.
            Settings.OK = null;
            ChannelSettingsView view = new ChannelSettingsView() { DataContext = Settings };
            // These bindings carry the model's OK and Cancel into the view's properties, whose
            // change callback closes the window.
            view.SetBinding(ChannelSettingsView.OKProperty, new Binding { Source = Settings, Path = new PropertyPath("OK") });
            view.SetBinding(ChannelSettingsView.CancelProperty, new Binding { Source = Settings, Path = new PropertyPath("Cancel") });
            // Placed 15 units below and 60 to the right of the main window's top-left corner. Kept
            // in the public field, so the last window stays reachable after it closes.
            _settingsWindow = new CustWindow(new Header() { Title = "Settings " + ChannelDetails.ShortName, HeaderImageSrc = Constants.Logo }, new Footer(), view) { SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.Manual, Top = (Application.Current as App).MainWindow.Top + 15, Left = (Application.Current as App).MainWindow.Left + 60 };
            // ShowDialog blocks until the window closes, so the check below sees the final value
            // of OK.
            _settingsWindow.ShowDialog();

            // Only the exact string "OK" accepts; null (window closed another way) or a Cancel
            // value fall through to restoring the content.
            if (Settings.OK == "OK")
            {
                PartNumber = Settings.Content.Generate();
                ProgData.SetLastPartnumber(this);
            }
            else if (!string.IsNullOrEmpty(PartNumber))
            {
                try
                {
                    // Regenerating from the current part number discards edits made in the dialog;
                    // a failure is dropped and the edited content remains. With no part number
                    // there is nothing to restore from.
                    Settings.GenerateContent(PartNumber, InvokeType.CreateContent, false);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Starts the run in the background. Auto-detection is paused first; the worker resumes it
        /// when the run ends.
        /// </summary>
        private void RunWorker(WorkerType type, StartUpType startType)
        {
            // Checked before auto-detection is paused, so returning here leaves no pause without a
            // worker to resume it.
            if (string.IsNullOrEmpty(PartNumber))
            {
                CustMessageBox.Show("Please choose a part number in the channel settings.", "Warning", CustMessageBoxImage.Warning);
                return;
            }

            // Read once and passed to the worker, which uses it to decide whether to resume
            // auto-detection when the run ends.
            bool autoDetect = (Application.Current as App).MainViewModel.AutoDetect;
            if (autoDetect)
            {
                AutoDetectWorker.SetAutoDetectState(AutoDetectState.Pause);
            }

            // Program parameters pass through CommonHelper.ProgramStringModifier with a null
            // second argument; verify parameters are used as the content returns them.
            string parameters;
            if (type == WorkerType.Program)
            {
                ChannelBusyContent = "Programming ...";
                parameters = CommonHelper.ProgramStringModifier(Settings.Content.GetProgramParameters(), null, Settings.Content);
            }
            else
            {
                ChannelBusyContent = "Verifying ...";
                parameters = Settings.Content.GetVerifyParameters();
            }
            // Runs asynchronously, so RunWorker returns at once with ChannelBusyContent already
            // set for the view.
            BackgroundWorkersEnvironment.GetGUIWorker(type, startType, this, parameters, autoDetect).RunWorkerAsync();
        }
    }
}
