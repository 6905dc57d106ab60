using System;
using System.Windows;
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
            MainViewModel = new MainViewModel();
            MainView mainView = new MainView();
            CustWindow window = new CustWindow(new Header() { Title = "Time Machine " + Constants.CurrentAppVersionShort, HeaderImageSrc = Constants.Logo }, new Footer(), mainView) { DataContext = MainViewModel, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            MainWindow = window;
            window.Show();
            MainViewModel.CheckTMRequisites();
            MainViewModel.Init();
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
    /// The program's modes. Classic mode is on at start; auto-detect is off.
    /// </summary>
    public class Modes
    {
        public bool AutoDetect { get; set; }
        public bool ClassicMode { get; set; } = true;
        public bool DataLogMode { get; set; }
    }
}
