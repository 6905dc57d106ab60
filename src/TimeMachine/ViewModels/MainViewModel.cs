/*
 * Runs the main window: startup, the busy and progress overlay, switching between the classic and
 * data-log layouts, the list of firmware-update output rows, and the menu commands that open
 * dialogs, manuals and web pages. Init swaps the loading strip for the main content, then starts a
 * background STA thread. That thread installs drivers when the registry flag says they are
 * missing, then calls InitCommunicationLibrary, which hooks the Set*Method setters to DeviceHelper
 * events, registers the programmer callbacks and initializes device communication. The mode and
 * auto-detect flags live on the App's shared Modes object, so these properties read and write that
 * object rather than fields here. The Set*Method setters lock this instance because both the
 * background threads and the programmer library callbacks call them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using CustomControls;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.Helpers.Update;
using TimeMachine.Views;
using TimeMachine.Views.About;
using TimeMachineCore;
using TimeMachineHelper;
using USBEngine;
using System.Windows.Interop;
using SiT_ProgrammerHandler.InitDevice;
using System.Collections.ObjectModel;
using MessageBox = System.Windows.MessageBox;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Data context of the main window. Each bound property raises NotifyPropertyChanged only when
    /// its value actually changes, so assigning the same value again causes no UI refresh.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// True means the view is disabled. SetIsEnableViewMethod writes it inverted, so
        /// SetIsEnableViewMethod(false) sets this to true.
        /// </summary>
        private bool _IsTimeMachineBusy;
        private string _BusyStatus;
        private string _BusyTitle;
        private Style _BusyStyle;
        private int _ProgressValue;
        private bool _isAdditionalInfoExpanded;

        /// <summary>
        /// The constructor sets the initial values: the loading strip is visible and the main
        /// content collapsed until Init swaps them.
        /// </summary>
        private Visibility _loadingStripVisibility;
        private Visibility _mainContentVisibility;
        private Visibility _trackingIDFieldVisibility;
        private Visibility _classicModeContentVisibility;
        private Visibility _dataLogModeContentVisibility;

        private string _loadingStringMessage;

        private UserControl _dataLogModeContent;

        private ChannelCollectionViewModel channelList;
        private StatusStripViewModel _statusStripVM;

        private string _expanderHeader;

        private string _trackingID;
        /// <summary>
        /// a Collection of Button Controls, which are added to the ListBox in main view 
        /// where Firware update occures. 
        /// </summary>
        public List<ListBoxItem> _outputRowsContainer;

        #endregion

        #region Delegates
        /// <summary>
        /// These hold the same delegate instances that InitEventsAndDelegates registers with
        /// SiT_ProgrammerInterface, so this object keeps them referenced for as long as it lives.
        /// </summary>
        SiT_ProgrammerHandler.Delegates.VoidDelegate TM_AttachedCallback;
        SiT_ProgrammerHandler.Delegates.VoidDelegate TM_DetachedCallback;
        SiT_ProgrammerHandler.Delegates.VoidDelegate TM_ArrivedCallback;
        SiT_ProgrammerHandler.Delegates.VoidDelegate TM_SetBusyStyle;
        SiT_ProgrammerHandler.Delegates.VoidDelegate TM_SetProgressStyle;
        #endregion

        /// <summary>
        /// Stays null until data-log mode first becomes active. SoftwareModeChanged then creates
        /// one DataLogModeLogsView and reuses it on every later switch.
        /// </summary>
        public UserControl DataLogModeContent
        {
            get { return _dataLogModeContent; }
            set
            {
                if (_dataLogModeContent != value)
                {
                    _dataLogModeContent = value;
                    NotifyPropertyChanged("DataLogModeContent");
                }
            }
        }
        /// <summary>
        /// Every read builds a new ObservableCollection holding the same ListBoxItem objects as
        /// _outputRowsContainer. A notification for this property therefore makes the binding
        /// re-read the whole list. Adding to the returned collection does not reach the backing
        /// list; only AddOutputRow does.
        /// </summary>
        public ObservableCollection<ListBoxItem> OutputRowsContainer
        {
            get
            {
                ObservableCollection<ListBoxItem> OutputRows = new ObservableCollection<ListBoxItem>();
                foreach (ListBoxItem vm in _outputRowsContainer)
                {
                    OutputRows.Add(vm);
                }
                return OutputRows;
            }

        }
        /// <summary>
        /// A prjerty used to indicate whether AdditionalInformation expander is expanded or not. 
        /// </summary>
        public bool IsAdditionalInfoExpanded
        {
            get { return _isAdditionalInfoExpanded; }
            set
            {
                if (_isAdditionalInfoExpanded != value)
                {
                    _isAdditionalInfoExpanded = value;
                    NotifyPropertyChanged("IsAdditionalInfoExpanded");
                }
            }
        }
        public bool AutoDetect
        {
            get
            {
                // Reads from the App-wide Modes object, so every reader of Modes sees the same
                // flag.
                return (Application.Current as App).Modes.AutoDetect;
            }
            set
            {
                if ((Application.Current as App).Modes.AutoDetect != value)
                {
                    (Application.Current as App).Modes.AutoDetect = value;
                    // Turning the flag on starts the auto-detect worker and turning it off stops
                    // it. Modes is written first, and the state passed to the worker is read back
                    // from it.
                    AutoDetectWorker.SetAutoDetectState((Application.Current as App).Modes.AutoDetect ? AutoDetectState.Start : AutoDetectState.Stop);
                    NotifyPropertyChanged("AutoDetect");
                }
            }
        }
        //
        public bool ClassicMode
        {
            get
            {
                return (Application.Current as App).Modes.ClassicMode;
            }
            set
            {
                // Modes is updated before SoftwareModeChanged runs, because that method reads both
                // mode flags back through these properties.
                if ((Application.Current as App).Modes.ClassicMode != value)
                {
                    (Application.Current as App).Modes.ClassicMode = value;
                    SoftwareModeChanged();
                    // When auto-detect is on, any change to ClassicMode restarts the worker.
                    // DataLogMode does the opposite and stops it.
                    if (AutoDetect)
                    {
                        AutoDetectWorker.SetAutoDetectState(AutoDetectState.Start);
                    }
                    NotifyPropertyChanged("ClassicMode");
                    // DataLogMode is notified too, so a binding on the other mode re-reads it
                    // after the shared Modes object has changed.
                    NotifyPropertyChanged("DataLogMode");
                }
            }
        }
        //
        public bool DataLogMode
        {
            get
            {
                return (Application.Current as App).Modes.DataLogMode;
            }
            set
            {
                if ((Application.Current as App).Modes.DataLogMode != value)
                {
                    (Application.Current as App).Modes.DataLogMode = value;
                    SoftwareModeChanged();

                    // When auto-detect is on, the worker is stopped on every change to
                    // DataLogMode, whether the new value is true or false.
                    if (AutoDetect)
                    {
                        AutoDetectWorker.SetAutoDetectState(AutoDetectState.Stop);
                    }
                    NotifyPropertyChanged("DataLogMode");
                    NotifyPropertyChanged("ClassicMode");
                }
            }
        }
        //
        public bool IsTimeMachineBusy
        {
            // Bound to the busy overlay. It is normally changed through SetIsEnableViewMethod,
            // which takes the lock.
            get
            {
                return _IsTimeMachineBusy;
            }
            set
            {
                if (_IsTimeMachineBusy != value)
                {
                    _IsTimeMachineBusy = value;
                    NotifyPropertyChanged("IsTimeMachineBusy");
                }
            }
        }
        //
        public string BusyStatus
        {
            get
            {
                return _BusyStatus;
            }
            set
            {
                if (_BusyStatus != value)
                {
                    _BusyStatus = value;
                    NotifyPropertyChanged("BusyStatus");
                }
            }
        }
        //
        public string BusyTitle
        {
            get
            {
                return _BusyTitle;
            }
            set
            {
                if (_BusyTitle != value)
                {
                    _BusyTitle = value;
                    NotifyPropertyChanged("BusyTitle");
                }
            }
        }
        //
        public Style BusyStyle
        {
            get
            {
                return _BusyStyle;
            }
            set
            {
                if (_BusyStyle != value)
                {
                    _BusyStyle = value;
                    NotifyPropertyChanged("BusyStyle");
                }
            }
        }
        //
        public int ProgressValue
        {
            get
            {
                return _ProgressValue;
            }
            set
            {
                if (_ProgressValue != value)
                {
                    _ProgressValue = value;
                    NotifyPropertyChanged("ProgressValue");
                }
            }
        }

        /// <summary>
        /// A property used to hold visibility value for the loading strip displaing on the App launch. 
        /// </summary>
        public Visibility LoadingStripVisibility
        {
            get { return _loadingStripVisibility; }
            set
            {
                if (_loadingStripVisibility != value)
                {
                    _loadingStripVisibility = value;
                    NotifyPropertyChanged("LoadingStripVisibility");
                }
            }
        }

        /// <summary>
        /// A property used to hold visibility value for the app main TimeMachine contant. 
        /// </summary>
        public Visibility MainContentVisibility
        {
            get { return _mainContentVisibility; }
            set
            {
                if (_mainContentVisibility != value)
                {
                    _mainContentVisibility = value;
                    NotifyPropertyChanged("MainContentVisibility");
                }
            }
        }

        /// <summary>
        /// A property used to hold visibility value for TrackingData field (that will be no longer used  and show comments) 
        /// </summary>
        public Visibility TrackingIDFieldVisibility
        {
            get { return _trackingIDFieldVisibility; }
            set
            {
                if (_trackingIDFieldVisibility != value)
                {
                    _trackingIDFieldVisibility = value;
                    NotifyPropertyChanged("TrackingIDFieldVisibility");
                }
            }
        }
        public Visibility ClassicModeContentVisibility
        {
            get { return _classicModeContentVisibility; }
            set
            {
                if (_classicModeContentVisibility != value)
                {
                    _classicModeContentVisibility = value;
                    NotifyPropertyChanged("ClassicModeContentVisibility");
                }
            }
        }
        public Visibility DataLogModeContentVisibility
        {
            get { return _dataLogModeContentVisibility; }
            set
            {
                if (_dataLogModeContentVisibility != value)
                {
                    _dataLogModeContentVisibility = value;
                    NotifyPropertyChanged("DataLogModeContentVisibility");
                }
            }
        }

        /// <summary>
        /// A string property used to hold comments on LoadingStrip current activity on App 
        /// (e.g."You Device is outdated. Update?")
        /// </summary>
        public string LoadingStringMessage
        {
            get
            {
                // Reading never returns null: a null backing value is replaced with an empty
                // string first.
                if (string.IsNullOrEmpty(_loadingStringMessage))
                {
                    _loadingStringMessage = string.Empty;
                }

                return _loadingStringMessage;
            }
            set
            {
                // Null or empty values are ignored, so once a message has been set it cannot be
                // cleared through this setter.
                if (!string.IsNullOrEmpty(value))
                {
                    if (_loadingStringMessage != value)
                    {
                        _loadingStringMessage = value;
                        NotifyPropertyChanged("LoadingStringMessage");
                    }
                }
            }
        }

        //this property is used to hold expander header text
        public string ExpanderHeader
        {
            get
            {
                // Works like LoadingStringMessage: reading never returns null, and empty or null
                // values are ignored by the setter.
                if (string.IsNullOrEmpty(_expanderHeader))
                {
                    _expanderHeader = "";
                }

                return _expanderHeader;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (_expanderHeader != value)
                    {
                        _expanderHeader = value;
                        NotifyPropertyChanged("ExpanderHeader");
                    }
                }
            }
        }

        /// <summary>
        /// A property used to hold comments for the test in classic mode.
        /// </summary>
        public string TrackingID
        {
            get
            {
                return _trackingID;
            }
            set
            {
                // Only null is rejected. The notification fires even when the new text equals the
                // old one.
                if (value != null)
                {
                    _trackingID = value;
                    NotifyPropertyChanged("TrackingID");
                }


            }
        }

        /// <summary>
        /// A property used to hold ChannelCollectionViewModel colection that is used to hold ChannelViewModel objects and thir data
        /// </summary>
        public ChannelCollectionViewModel ChannelList
        {
            get
            {
                // Created on first access, so readers never get null unless the setter is given
                // null.
                if (channelList == null)
                {
                    channelList = new ChannelCollectionViewModel();
                }

                return channelList;
            }
            set
            {
                if (channelList != value)
                {
                    channelList = value;
                    NotifyPropertyChanged("ChannelList");
                }
            }
        }

        public StatusStripViewModel StatusStrip
        {
            get
            {
                // Created on first access. InitEventsAndDelegates builds its callbacks from the
                // instance present at that moment, so replacing StatusStrip afterwards leaves the
                // programmer callbacks bound to the old instance.
                if (_statusStripVM == null)
                {
                    _statusStripVM = new StatusStripViewModel();
                }

                return _statusStripVM;
            }
            set
            {
                if (_statusStripVM != value)
                {
                    _statusStripVM = value;
                    NotifyPropertyChanged("StatusStrip");
                }
            }
        }

        #region Commands

        /// <summary>
        /// Each command is created on first read and cached. DelegateCommand&lt;object&gt; passes
        /// the command parameter to the handler, and none of the handlers here use it.
        /// </summary>
        private ICommand aboutCommand;
        /// <summary>
        /// A command to launch "About" view. Command contains AboutClick() handler. 
        /// </summary>
        public ICommand AboutCommand
        {
            get
            {
                if (aboutCommand == null)
                {
                    aboutCommand = new DelegateCommand<object>(AboutClick);
                }
                return aboutCommand;
            }
        }

        private ICommand viewLogsCommand;
        /// <summary>
        /// A command to launch "Logs viewer" view. Command contains ViewLogsClick() handler. 
        /// </summary>
        public ICommand ViewLogsCommand
        {
            get
            {
                if (viewLogsCommand == null)
                {
                    viewLogsCommand = new DelegateCommand<object>(ViewLogsClick);
                }
                return viewLogsCommand;
            }
        }

        private ICommand viewTMManualCommand;
        /// <summary>
        /// A command to open \TM User Manual.pdf in PDF viewer. Command contains ViewTMManualClick() handler. 
        /// </summary>
        public ICommand ViewTMManualCommand
        {
            get
            {
                if (viewTMManualCommand == null)
                {
                    viewTMManualCommand = new DelegateCommand<object>(ViewTMManualClick);
                }
                return viewTMManualCommand;
            }
        }

        private ICommand viewTMIIManualCommand;
        /// <summary>
        /// A command to retreive TMII user manual. Command contains ViewTMIIManualClick() handler. 
        /// </summary>
        public ICommand ViewTMIIManualCommand
        {
            get
            {
                if (viewTMIIManualCommand == null)
                {
                    viewTMIIManualCommand = new DelegateCommand<object>(ViewTMIIManualClick);
                }
                return viewTMIIManualCommand;
            }
        }

        private ICommand getSupportCommand;
        /// <summary>
        /// A command to open an email envolop for support request. Command contains GetSupportClick() handler. 
        /// </summary>
        public ICommand GetSupportCommand
        {
            get
            {
                if (getSupportCommand == null)
                {
                    getSupportCommand = new DelegateCommand<object>(GetSupportClick);
                }
                return getSupportCommand;
            }
        }

        /// <summary>
        /// The handler runs the installers on a separate thread, because InstallDrivers waits for
        /// each installer process to exit.
        /// </summary>
        private ICommand installDriversCommand;
        /// <summary>
        /// A command to launch InstallDrivers() method. This method starts processes for driver files executiion. 
        /// </summary>
        public ICommand InstallDriversCommand
        {
            get
            {
                if (installDriversCommand == null)
                {
                    installDriversCommand = new DelegateCommand<object>(InstallDriversClick);
                }
                return installDriversCommand;
            }
        }

        private ICommand closeCommand;
        /// <summary>
        /// A command to terminate the app. Command contains CloseClick() handler. 
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                {
                    closeCommand = new DelegateCommand<object>(CloseClick);
                }
                return closeCommand;
            }
        }

        private ICommand updateCommand;
        /// <summary>
        /// A command to check for update. Command contains UpdateClick() handler.
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                if (updateCommand == null)
                {
                    updateCommand = new DelegateCommand<object>(UpdateClick);
                }
                return updateCommand;
            }
        }

        private ICommand supportedDevicesCommand;
        /// <summary>
        /// A command to launch SupportedDevice wiev. Command contains SupportedDevicesClick() handler.
        /// </summary>
        public ICommand SupportedDevicesCommand
        {
            get
            {
                if (supportedDevicesCommand == null)
                {
                    supportedDevicesCommand = new DelegateCommand<object>(SupportedDevicesClick);
                }
                return supportedDevicesCommand;
            }
        }

        /// <summary>
        /// The handler pauses auto-detect while the device list is shown and resumes it afterwards.
        /// </summary>
        private ICommand viewDeviceListCommand;
        /// <summary>
        /// A command to view all attached TMII devices. Command contains ViewDeviceListClick() handler.
        /// </summary>
        public ICommand ViewDeviceListCommand
        {
            get
            {
                if (viewDeviceListCommand == null)
                {
                    viewDeviceListCommand = new DelegateCommand<object>(ViewDeviceListClick);
                }
                return viewDeviceListCommand;
            }
        }

        private ICommand registerCommand;
        /// <summary>
        /// A command to show registration info.
        /// </summary>
        public ICommand RegisterCommand
        {
            get
            {
                if (registerCommand == null)
                {
                    registerCommand = new DelegateCommand<object>(RegisterClick);
                }
                return registerCommand;
            }
        }

        private ICommand fpPartsRefillCommand;
        /// <summary>
        /// A command to show FPP.
        /// </summary>
        public ICommand FPPartsRefillCommand
        {
            get
            {
                if (fpPartsRefillCommand == null)
                {
                    fpPartsRefillCommand = new DelegateCommand<object>(FpPartsRefillClick);
                }
                return fpPartsRefillCommand;
            }
        }

        private ICommand settingsCommand;
        /// <summary>
        /// A command to launch Settings view. Command contains SettingsClick() handler.
        /// </summary>
        public ICommand SettingsCommand
        {
            get
            {
                if (settingsCommand == null)
                {
                    settingsCommand = new DelegateCommand<object>(SettingsClick);
                }
                return settingsCommand;
            }
        }

        #endregion

        /// <summary>
        /// Sets properties directly rather than through the mode setters, so SoftwareModeChanged is
        /// not called here. The classic layout is visible by default.
        /// </summary>
        public MainViewModel()
        {
          
            // Must exist before any AddOutputRow call or any read of OutputRowsContainer, since
            // the getter iterates it.
            _outputRowsContainer = new List<ListBoxItem>();

            //Choose en-us default culture, due to that often Windows has other localization default where "," is a decimal seperator, what may ruin the file output. 
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

            // Set before the loading strip is shown, so the strip has text from the first frame.
            LoadingStringMessage = "Starting application ...";
            ExpanderHeader = "Additional Information";
            IsAdditionalInfoExpanded = true;
            // Data-log content is created lazily in SoftwareModeChanged.
            DataLogModeContent = null;

            // The loading strip stays up, with the main content hidden, until Init reverses both
            // values.
            LoadingStripVisibility = Visibility.Visible;
            MainContentVisibility = Visibility.Collapsed;
            TrackingIDFieldVisibility = Visibility.Visible;
            ClassicModeContentVisibility = Visibility.Visible;
            DataLogModeContentVisibility = Visibility.Collapsed;
        }

        #region Functions

        /// <summary>
        /// Picks the row background from the message type: Normal and any unlisted type get light
        /// gray, Good gets light green, Error gets light coral. Each row is a new ListBoxItem with
        /// font size 8. A ListBoxItem is a WPF element tied to the thread that creates it, so the
        /// rows shown in the main list must be added from the UI thread.
        /// </summary>
        public void AddOutputRow(object content, MessageType type)
        {
            SolidColorBrush sb;
            switch (type)
            {
                case MessageType.Normal:
                    {
                        sb = new SolidColorBrush(Colors.LightGray);
                        break;
                    }
                case MessageType.Good:
                    {
                        sb = new SolidColorBrush(Colors.LightGreen);
                        break;
                    }
                case MessageType.Error:
                    {
                        sb = new SolidColorBrush(Colors.LightCoral);
                        break;
                    }
                default:
                    {
                        sb = new SolidColorBrush(Colors.LightGray);
                        break;
                    }
            }

            ListBoxItem lbi = new ListBoxItem();

            lbi.Content = content;
            lbi.Background = sb;
            lbi.FontSize = 8;
            
            _outputRowsContainer.Add(lbi);

            // Raising this notification makes the getter copy the whole list again. With 100 rows,
            // each new row copies 100 items.
            NotifyPropertyChanged("OutputRowsContainer");

        }
        public void Init()
        {
            // The view is disabled, turning the busy overlay on, before the loading strip is
            // swapped for the main content. The user then sees the busy title instead of a usable
            // window while the background work runs.
            SetIsEnableViewMethod(false);
            SetBusyTitleMethod("Loading PriteDex assemblies ...");

            LoadingStripVisibility = Visibility.Collapsed;
            MainContentVisibility = Visibility.Visible;

            // Resets the auto-detect worker's mode to NotSet before device communication starts.
            AutoDetectWorker.ModeChanged(AutoDetectMode.NotSet);

            Thread t = new Thread(() =>
            {
                // The registry value "DriverIsInstalled" is read as a boolean. Only when it is
                // false are the drivers installed.
                if (!CommonHelper.ConvertToBoolean(RegistryHelper.GetValue("DriverIsInstalled").ToString()))
                {
                    if (!InstallDrivers())
                    {
                        // On failure the thread waits 2000 ms and then carries on. The flag stays
                        // unset, so the next start tries the installation again.
                        Thread.Sleep(2000);
                    }
                    else
                    {
                        // The flag is written only after both installers report success, so later
                        // starts skip installation.
                        RegistryHelper.SetValue("DriverIsInstalled", "1");
                    }
                }
                SetBusyStatusMethod(string.Empty);
                // Runs on this background thread, so hooking the events and initializing the
                // device block this thread, not the UI.
                InitCommunicationLibrary();
                // Passes false, whereas the menu's UpdateClick passes true through CheckUpdate.
                UpdateHelper.AsyncCheckUpdateOnServer(false);

                // The view is re-enabled only if it is still disabled and the app is not updating
                // firmware. During a firmware update started by device initialization, the view
                // stays disabled.
                if (IsTimeMachineBusy && !(Application.Current as App).IsUpdatigFW)
                {
                    SetIsEnableViewMethod(true);
                }
            });
            // The apartment state must be set before Start. The thread can open windows and
            // message boxes, which WPF only allows on STA threads.
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }
        #endregion

        #region Commands' handlers

        /// <summary>
        /// Auto-detect is paused while the modal About dialog is open and resumed after ShowDialog
        /// returns.
        /// </summary>
        private void AboutClick(object obj)
        {
            AutoDetectWorker.SetAutoDetectState(AutoDetectState.Pause);
            AboutView view = new AboutView();
            AboutViewModel viewModel = new AboutViewModel();
            // The view's OK property is bound two-way to the view model's OK, so a change on
            // either side reaches the other.
            view.SetBinding(AboutView.OKProperty, new Binding { Source = viewModel, Path = new PropertyPath("OK"), Mode = BindingMode.TwoWay });
            view.DataContext = viewModel;

            CustWindow window = new CustWindow(new Header() { Title = "About", HeaderImageSrc = Constants.Logo }, new Footer(), view) { SizeToContent = SizeToContent.WidthAndHeight, WindowStyleCustom = WindowStyle.ToolWindow, WindowStartupLocation = WindowStartupLocation.CenterScreen, };
            
            window.ShowDialog();
            AutoDetectWorker.SetAutoDetectState(AutoDetectState.Resume);


        }
        
        /// <summary>
        /// A LogViewerLoadingFailed exception is swallowed without any message. Any other exception
        /// while building or showing the viewer is reported in an error box.
        /// </summary>
        private void ViewLogsClick(object obj)
        {
            try
            {
                ViewLogsContainerView view = new ViewLogsContainerView();
                ViewLogsContainerViewModel viewModel = new ViewLogsContainerViewModel();
                view.SetBinding(ViewLogsContainerView.CancelProperty, new System.Windows.Data.Binding { Source = viewModel, Path = new PropertyPath("Cancel"), Mode = BindingMode.TwoWay });
                ///added to use view models from xaml.cs
                view.DataContext = viewModel;

                CustWindow window = new CustWindow(new Header() { Title = "Logs viewer", HeaderImageSrc = Constants.Logo },new Footer() ,view) {SizeToContent=SizeToContent.WidthAndHeight, WindowStyleCustom = WindowStyle.ToolWindow, WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.CanResize };
                window.ShowDialog();

            }
            catch (LogViewerLoadingFailed)
            {

            }
            catch(Exception ex)
            { 
                CustMessageBox.Show("Failed to open the logs viewer. " + ex.Message, Properties.Resources.LogErrorCaption, CustMessageBoxImage.Error);
            }
        }

        private void ViewTMIIManualClick(object obj)
        {
            // The path is built from the process working directory, which is not always the
            // executable's folder. A backslash and the file name are appended to it.
            string FileToOpen = Environment.CurrentDirectory;
            FileToOpen += @"\TMII User Manual.pdf";

            // A missing file shows the reinstall message. A file that exists but cannot be opened
            // shows the PDF-viewer message.
            if (File.Exists(FileToOpen))
            {
                try
                {
                    // UseShellExecute opens the PDF with whatever program is registered for that
                    // file type, instead of running the file itself.
                    System.Diagnostics.Process proc = new System.Diagnostics.Process { StartInfo = { FileName = FileToOpen, UseShellExecute = true } };
                    proc.Start();
                }
                catch
                {
                    CustMessageBox.Show("Failed to open user manual. Please check if you have Acrobat Reader or other PDF viewer installed.", "Failed to open user manual", CustMessageBoxImage.None);
                }

            }
            else
            {
                CustMessageBox.Show("No help file! \n Reinstall \"Time Machine\" to fix it.", "Error", CustMessageBoxImage.None);
            }
        }

        private void ViewTMManualClick(object obj)
        {
            // Same flow as ViewTMIIManualClick, for a different file name in the working
            // directory.
            string FileToOpen = Environment.CurrentDirectory;
            FileToOpen += @"\TM User Manual.pdf";

            if (File.Exists(FileToOpen))
            {
                try
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process { StartInfo = {FileName = FileToOpen, UseShellExecute = true } };
                    proc.Start();
                }
                catch
                {
                    CustMessageBox.Show("Failed to open user manual. Please check if you have Acrobat Reader or other PDF viewer installed.",
                        "Failed to open user manual",
                        CustMessageBoxImage.None);
                }

            }
            else
            {
                CustMessageBox.Show("No help file! \n Reinstall \"Time Machine\" to fix it.", "Error", CustMessageBoxImage.None);
            }
        }

        private void GetSupportClick(object obj)
        {
            try
            {
                // Asks the shell to open a mailto link with a fixed subject. If no mail handler is
                // registered, Process.Start throws and the fallback message is shown.
                System.Diagnostics.Process.Start("mailto:tm-support@vendor.example?subject=[Time Machine] Support Request");
            }
            catch
            {
                CustMessageBox.Show("Time Machine was unable to launch your email program. Please email support@vendor.example for any support questions", "Failed to launch email program", CustMessageBoxImage.None);
            }

        }

        /// <summary>
        /// The result of InstallDrivers is ignored. The view is re-enabled whether or not both
        /// installers succeeded, and unlike Init this path never writes the DriverIsInstalled
        /// registry flag.
        /// </summary>
        private void InstallDriversClick(object obj)
        {
            Thread t = new Thread(() =>
            {
                InstallDrivers();
                SetIsEnableViewMethod(true);
            });
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// The modal list is placed 60 units right of and 15 below the main window's top-left
        /// corner. Auto-detect is not paused here, unlike in AboutClick.
        /// </summary>
        private void SupportedDevicesClick(object o)
        {
            SupportedDevices view = new SupportedDevices();
            CustWindow window = new CustWindow(new Header() { Title = "List of supported devices", HeaderImageSrc = Constants.Logo },new Footer(), view)
            {
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Top = (Application.Current as App).MainWindow.Top + 15,
                Left = (Application.Current as App).MainWindow.Left + 60
            };
            window.ShowDialog();
        }

        private void ViewDeviceListClick(object o)
        {
            
            // The busy title, the disabled view and the auto-detect pause are all set on the
            // calling thread before the worker starts. The worker thread undoes them only after
            // the device list view returns.
            SetBusyTitleMethod("Loading ...");
            SetIsEnableViewMethod(false);
            AutoDetectWorker.SetAutoDetectState(AutoDetectState.Pause);
            Thread t = new Thread(() =>
            {
                CommonHelper.ShowDevicesListView();
                AutoDetectWorker.SetAutoDetectState(AutoDetectState.Resume);
                SetIsEnableViewMethod(true);
            });
            // STA is set because ShowDevicesListView runs on this thread and shows WPF content.
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Acts only when the registry's last attached device type is "2". If either the flip value
        /// or the java value is empty, a modal requisites window is shown.
        /// </summary>
        public void CheckTMRequisites()
        {
            if (RegistryHelper.LastDeviceTypeAttached == "2")//TMII
            {
                if (string.IsNullOrEmpty(RegistryHelper.GetFlipValue()) || string.IsNullOrEmpty(RegistryHelper.GetJavaValue()))
                {
                    TMRequisitesView view = new TMRequisitesView();

                    TMRequisitesViewModel viewModel = new TMRequisitesViewModel();

                    view.DataContext = viewModel;

                    CustWindow window = new CustWindow(new Header() { Title = "Software Requisites", HeaderImageSrc = Constants.Logo }, new Footer(), view) { SizeToContent = SizeToContent.WidthAndHeight, WindowStyleCustom = WindowStyle.ToolWindow, WindowStartupLocation = WindowStartupLocation.CenterScreen };
                    // Closing the requisites window always shuts the application down. Shutdown is
                    // invoked through the App dispatcher so it runs on the UI thread.
                    window.Closed += (snd, ea) => (Application.Current as App).Dispatcher.Invoke((Action)delegate { System.Windows.Application.Current.Shutdown(); });
                    window.ShowDialog();

                }
            }
        }

        /// <summary>
        /// Runs the two driver installers one after the other, waiting for each to exit, and adds
        /// their exit codes into retVal. It returns false when the total is above zero. For
        /// example, codes 0 and 0 return true, while 0 and 3 return false. If the second installer
        /// cannot start, it returns false at once. It disables the view and does not re-enable it;
        /// the callers do that.
        /// </summary>
        private bool InstallDrivers()
        {
            int retVal = 0;
            // Switches the overlay to the busy bar style before the installers' status titles are
            // shown.
            TM_SetBusyStyleFunction();
            SetBusyTitleMethod("Checking drivers...");
            SetIsEnableViewMethod(false);
            ExtractDriverFiles();
            try
            {
                #region Forward DFU installation
                SetBusyTitleMethod("Installing driver #1...");
                System.Diagnostics.Process processDFU1 = new System.Diagnostics.Process();
                processDFU1.StartInfo.FileName = Constants.PriteDex_TMC_DFU_Driver;
                processDFU1.Start();
                processDFU1.WaitForExit();
                // An exit code of 0 leaves retVal unchanged, and any positive code pushes the
                // final result to false.
                retVal = retVal + processDFU1.ExitCode;
                #endregion
            }
            catch (Exception ex)
            {
                // The message box is shown from whichever thread called this method; both callers
                // use STA threads.
                MessageBox.Show(ex.Message);
                // An installer that did not run counts as a failed one.
                retVal = retVal + 1;
            }

            try
            {
                #region Reverse DFU installation
                SetBusyTitleMethod("Installing driver #2...");
                System.Diagnostics.Process processDFU2 = new System.Diagnostics.Process();
                processDFU2.StartInfo.FileName = Constants.PriteDex_TM_DFU_Driver;
                processDFU2.Start();
                processDFU2.WaitForExit();
                retVal = retVal + processDFU2.ExitCode;
                #endregion

                if (retVal > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void InitEventsAndDelegates()
        {
            // The firmware file paths are handed to the programmer helper before any callbacks are
            // registered.
            SiT_ProgrammerHelper.SetFirmwareFiles(Constants.TMC_MCU_FW_FilePath, Constants.TMC_FPGA_FW_FilePath, Constants.TM_MCU_FW_FilePath);

            // Each delegate is bound to the StatusStrip instance current at this moment.
            TM_AttachedCallback = new SiT_ProgrammerHandler.Delegates.VoidDelegate(StatusStrip.TMAttachedCallback);
            TM_DetachedCallback = new SiT_ProgrammerHandler.Delegates.VoidDelegate(StatusStrip.TMDetachedCallback);
            TM_ArrivedCallback = new SiT_ProgrammerHandler.Delegates.VoidDelegate(StatusStrip.TM_ArrivedCallbackFunction);

            TM_SetBusyStyle = new SiT_ProgrammerHandler.Delegates.VoidDelegate(TM_SetBusyStyleFunction);
            TM_SetProgressStyle = new SiT_ProgrammerHandler.Delegates.VoidDelegate(TM_SetProgressStyleFunction);

            // These are registered before InitCommunicationLibrary calls InitDeviceCommunication,
            // so they are in place when device initialization starts.
            SiT_ProgrammerInterface.SetDeviceAttachedEvent(TM_AttachedCallback);
            SiT_ProgrammerInterface.SetDeviceDetachedEvent(TM_DetachedCallback);
            SiT_ProgrammerInterface.SetDeviceArrivedEvent(TM_ArrivedCallback);

            SiT_ProgrammerInterface.SetBusyStyleEvent(TM_SetBusyStyle);
            SiT_ProgrammerInterface.SetProgressStyleEvent(TM_SetProgressStyle);
        }

        /// <summary>
        /// Sets the programmer status to NA first, then reacts to the result of device
        /// initialization. In DFU mode the device list is shown. When a new device is found, both
        /// firmware update containers are prepared and every DFU device is updated. In the "some
        /// not initialized" case the status is whatever it became after the NA set at the start of
        /// this method. Any other result sets NA.
        /// </summary>
        private void InitDeviceCommunication()
        {          
                App.SetProgrammerStatus(TMStatusType.NA);
            switch (SiT_ProgrammerInterface.InitDeviceCommunication())
            {
                case M_InitDeviceResult.InTmiiDfuMode:
                    {
                        CommonHelper.ShowDevicesListView();//sets NA if cancel        
                        break;
                    }
                case M_InitDeviceResult.NewDeviceWasFound:
                    {
                        SetBusyTitleMethod("Preparing programmer ...");
                        //added only for FPGA and TM MCU
                        UpdateHelper.PrepareUpdateFiles(Constants.CurrentFirmwareUpdateContainer);
                        UpdateHelper.PrepareUpdateFiles(Constants.CurrentFirmwareUpdateContainerTM);

                        // Runs after both PrepareUpdateFiles calls, so each update container is
                        // prepared before the DFU update starts.
                        SiT_ProgrammerHelper.UpdateAllDFU();

                        break;
                    }
                case M_InitDeviceResult.NoTMDevicesWereFound:
                    {
                        //If NO DEVICE WERE FOUND we set NA
                        App.SetProgrammerStatus(TMStatusType.NA);
                        break;
                    }
                case M_InitDeviceResult.SomeTMDevicesWereNotInitialized:
                    {
                        //If Some DEVICES WERE NOT INIT the status is left as it is
                        break;
                    }
                default:
                    {
                        App.SetProgrammerStatus(TMStatusType.NA);
                        break;
                    }
            }
            
        }

        /// <summary>
        /// In this class only Init calls this method, on its background thread. The DeviceHelper
        /// subscriptions use +=, so each call adds another set of handlers. The order matters: the
        /// handlers are attached and InitHelper runs before the programmer events are registered
        /// and the device is initialized. Any exception in these steps is reported through
        /// ShowMessageFromThread, and control then returns to Init.
        /// </summary>
        public void InitCommunicationLibrary()
        {
            try
            {
                // The busy bar style and the disabled view are set before DeviceHelper can start
                // reporting titles and progress.
                SetBusyStyleMethod(TimeMachineHelper.BusyStyles.BusyBarStyle);
                SetIsEnableViewMethod(false);
                SetBusyTitleMethod("Loading PriteDex assemblies ...");
                DeviceHelper.SetBusyTitle += SetBusyTitleMethod;
                DeviceHelper.SetCurrentStatus += SetBusyStatusMethod;
                DeviceHelper.SetIsEnableView += SetIsEnableViewMethod;
                DeviceHelper.SetProgress += SetProgressMethod;
                DeviceHelper.SetProgresStyle += SetBusyStyleMethod;
                DeviceHelper.InitHelper();
                InitEventsAndDelegates();
                InitDeviceCommunication();
            }
            catch (Exception ex)
            {
                CommonHelper.ShowMessageFromThread("Failed to start communication with the programmer. " + ex.Message, "Error", CustMessageBoxImage.Error);
            }
        }

        private void CloseClick(object o)
        {
            (Application.Current as App).CloseApp();
        }

        private void UpdateClick(object o)
        {
            // Passes true, whereas the silent check during Init passes false.
            CheckUpdate(true);
        }

        public void CheckUpdate(bool ask)
        {
            UpdateHelper.AsyncCheckUpdateOnServer(ask);
        }

        private void RegisterClick(object o)
        {
            // Opens a fixed web page through the shell's default handler.
            System.Diagnostics.Process.Start("https://www.vendor.example/time-machine-oscillator-programmer");
        }

        private void FpPartsRefillClick(object o)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/sites/default/files/gated/field-programmable-oscillators-datasheet.pdf");
        }


        /// <summary>
        /// Reads both mode flags and handles each in its own if block. If both are true, the
        /// data-log block runs last and its visibilities win. If neither is true, nothing changes.
        /// Classic mode only sets NA when no programmer is present and otherwise leaves the status
        /// alone. Data-log mode sets NA when no programmer is present and Ready when one is.
        /// </summary>
        private void SoftwareModeChanged()
        {
            if (ClassicMode)
            {
                TrackingIDFieldVisibility = Visibility.Visible;
                IsAdditionalInfoExpanded = true;
                ClassicModeContentVisibility = Visibility.Visible;
                DataLogModeContentVisibility = Visibility.Collapsed;
                // With a programmer present, the status strip keeps whatever status it already
                // had.
                if (!SiT_ProgrammerInterface.IsPresent())
                {
                    StatusStrip.TMStatus = TMStatusType.NA;
                }
            }

            if (DataLogMode)
            {
                TrackingIDFieldVisibility = Visibility.Collapsed;
                IsAdditionalInfoExpanded = false;
                ClassicModeContentVisibility = Visibility.Collapsed;
                DataLogModeContentVisibility = Visibility.Visible;

                if (DataLogModeContent == null)
                {
                    // Created once with a null argument and kept for later switches back into
                    // data-log mode.
                    DataLogModeContent = new DataLogModeLogsView(null);
                }

                if (!SiT_ProgrammerInterface.IsPresent())
                {
                    StatusStrip.TMStatus = TMStatusType.NA;
                    // Returns early so that Ready is set only when a programmer is present.
                    return;
                }

                StatusStrip.TMStatus = TMStatusType.Ready;
            }
        }

        private void SettingsClick(object o)
        {

            SettingsView view = new SettingsView();

            SettingsViewModel viewModel = new SettingsViewModel();
            // The OK property is bound the same way as in AboutClick.
            view.SetBinding(SettingsView.OKProperty, new Binding { Source = viewModel, Path = new PropertyPath("OK"), Mode = BindingMode.TwoWay });
            view.DataContext = viewModel;
            CustWindow window = new CustWindow(new Header() { Title = "Settings", HeaderImageSrc = Constants.Logo }, new Footer(), view) { SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.Manual, Top = (Application.Current as App).MainWindow.Top + 15, Left = (Application.Current as App).MainWindow.Left + 60 };
            window.ShowDialog();


            // Runs after the modal dialog closes, whether or not OK was chosen. Each channel
            // view's model reloads its families so that changed settings take effect.
            foreach (ChannelView v in ChannelList.ThreadChannelObservableCollection)
            {
                (v.DataContext as ChannelViewModel).Settings.UpdateFamilies();
            }

        }

        #endregion

        #region Outer functions

        private void ExtractDriverFiles()
        {
        }

        /// <summary>
        /// Each of these setters locks this instance, so threads calling them at the same time
        /// apply one change at a time. The property change notification is raised while the lock is
        /// held.
        /// </summary>
        public void SetBusyStatusMethod(string message)
        {
            lock (this)
            {
                this.BusyStatus = message;
            }
        }
        public void SetBusyTitleMethod(string title)
        {
            lock (this)
            {
                this.BusyTitle = title;
            }
        }
        public void SetProgressMethod(int value)
        {
            lock (this)
            {
                this.ProgressValue = value;
            }
        }
        /// <summary>
        /// The value is inverted: true means the view is enabled, so IsTimeMachineBusy becomes
        /// false.
        /// </summary>
        public void SetIsEnableViewMethod(bool value)
        {
            lock (this)
            {
                IsTimeMachineBusy = !value;
            }
        }
        public void SetBusyStyleMethod(Style style)
        {
            lock (this)
            {
                this.BusyStyle = style;
            }
        }
        /// <summary>
        /// Registered with the programmer interface as its busy-style callback, and also called
        /// directly by InstallDrivers.
        /// </summary>
        private void TM_SetBusyStyleFunction()
        {
            SetBusyStyleMethod(TimeMachineHelper.BusyStyles.BusyBarStyle);
        }
        /// <summary>
        /// Registered as the progress-style callback and switches the overlay to the progress bar
        /// style.
        /// </summary>
        private void TM_SetProgressStyleFunction()
        {
            SetBusyStyleMethod(TimeMachineHelper.BusyStyles.ProgressBarStyle);
        }
        #endregion
    }
}
