using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using CustomControls;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.ViewModels;
using TimeMachine.Views;
using TimeMachineHelper;

namespace TimeMachine
{
    /// <summary>
    /// Starts the program: the main window around the main view, then the startup work in
    /// MainViewModel.Init.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// View model of the main window, created on startup.
        /// </summary>
        public MainViewModel MainViewModel { get; set; }

        /// <summary>
        /// The mode flags MainViewModel's AutoDetect, ClassicMode and DataLogMode read and write.
        /// </summary>
        public Modes Modes { get; set; } = new Modes();

        /// <summary>
        /// Set while the programmer's firmware is being updated.
        /// </summary>
        public bool IsUpdatigFW { get; set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            CommonApplicationData.CreateFolders(Constants.PathToBinaryFolder, true);
            CommonApplicationData.CreateFolders(Constants.PathToDataLogsFolder, true);
            MainViewModel = new MainViewModel();
            MainView mainView = new MainView();
            CustWindow window = new CustWindow(new Header() { Title = "Time Machine " + Constants.CurrentAppVersionShort, HeaderImageSrc = Constants.Logo }, new Footer(), mainView) { DataContext = MainViewModel, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            MainWindow = window;
            window.Show();
            MainViewModel.CheckTMRequisites();
            // Closing the requisites dialog shuts the program down.
            if (!Dispatcher.HasShutdownStarted)
            {
                MainViewModel.Init();
            }
        }

        /// <summary>
        /// Records an exception the UI thread did not handle in UnhandledExceptionsLog.txt and keeps
        /// the program open.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            File.AppendAllText(Constants.UnhandledLogFilePath, DateTime.Now + " " + e.Exception + Environment.NewLine);
            e.Handled = true;
        }

        /// <summary>
        /// Shows the status in the status strip; callable from any thread.
        /// </summary>
        public static void SetProgrammerStatus(TMStatusType status)
        {
            Current.Dispatcher.Invoke(new Action(() =>
            {
                (Current as App).MainViewModel.StatusStrip.TMStatus = status;
            }));
        }

        /// <summary>
        /// Adds a row to the "Additional Information" list; callable from any thread.
        /// </summary>
        public static void OutputMessageIntoView(string message, MessageType type)
        {
            Current.Dispatcher.Invoke(new Action(() =>
            {
                (Current as App).MainViewModel.AddOutputRow(message, type);
            }));
        }

        /// <summary>
        /// Stops auto-detect, closes the channel settings windows and shuts the program down.
        /// </summary>
        public void CloseApp()
        {
            AutoDetectWorker.SetAutoDetectState(AutoDetectState.Stop);
            MainViewModel.ChannelList.CloseSettingsWindows();
            Shutdown();
        }
    }

    /// <summary>
    /// The program's modes. Classic mode is on at start; auto-detect is off. Classic and data-log
    /// mode are one exclusive pair: setting one sets the other to its opposite.
    /// </summary>
    public class Modes
    {
        public bool AutoDetect { get; set; }
        public bool ClassicMode { get; set; } = true;
        public bool DataLogMode { get { return !ClassicMode; } set { ClassicMode = !value; } }
    }
}
