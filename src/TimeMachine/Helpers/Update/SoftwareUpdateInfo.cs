/*
 * Compares a version number taken from elsewhere with the running application's version and, after
 * the user agrees, downloads and starts the update file. CheckSoftwareUpdate asks yes or no and
 * optionally shows release notes before calling Update. Update checks File, locks the main view
 * behind a progress bar and deletes any earlier copy. It then downloads from the registry-held URL
 * into the update folder, records the local path, starts the file and queues the application's
 * close. Any exception raised along that path inside CheckSoftwareUpdate is reported to the user,
 * and the view is re-enabled.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Timers;
using System.Windows;
using CustomControls;
using TimeMachineHelper;

namespace TimeMachine.Helpers.Update
{
    [Serializable]
    public class SoftwareUpdateInfo
    {
        public double MinorVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with the running application's major version; an update is offered only when
        /// this value is strictly greater.
        /// </summary>
        public double Version
        {
            get;
            set;
        }

        /// <summary>
        /// Bare update file name, appended both to the update URL and to the local update folder
        /// path.
        /// </summary>
        public string File
        {
            get;
            set;
        }

        #region Member Functions

        /// <summary>
        /// Check current version with available version on the server
        /// </summary>
        public void CheckSoftwareUpdate(bool ask, string updateNotes)
        {
            #region Agile Software Update

            try
            {
                // Strict comparison: for example, an application at 2.1 with Version 2.1 takes the
                // up-to-date branch, while Version 2.2 offers the update.
                if (Version > GetMajorAppVersion())
                {
                    bool shouldGo = CommonHelper.ShowMessageFromThread("Time Machine software needs to be updated.\n\n" +
                        "Would you like to update software?",
                        "Update notification",
                        CustMessageBoxButton.YesNo,
                        CustMessageBoxImage.Exclamation);

                    if (shouldGo)
                    {
                        bool ok = true;
                        // With no notes, ok stays true, so the update starts right after the first
                        // yes; cancelling the notes box stops it.
                        if (!string.IsNullOrEmpty(updateNotes))
                        {
                            ok = CommonHelper.ShowMessageFromThread(
                                updateNotes,
                                "Release Notes",
                                CustMessageBoxButton.OKCancel,
                                CustMessageBoxImage.Warning);
                        }

                        if (ok)
                        {
                            Update();
                        }
                    }
                }
                else
                {
                    // A failure while showing the up-to-date notice is swallowed here, so it never
                    // reaches the outer handler, which would report a failed update and re-enable
                    // the view.
                    try
                    {
                        // When ask is false, an up-to-date result passes silently.
                        if (ask)
                        {
                            CommonHelper.ShowMessageFromThread(
                                 "Time Machine software is up to date.",
                                 "Update notification",
                                 CustMessageBoxImage.Warning);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // A failed download or an invalid update file name is told to the user, and the
                // view that Update() locked for the download is released.
                CommonHelper.ShowMessageFromThread("Failed to update software. " + ex.Message, "Update notification", CustMessageBoxImage.Error);
                (App.Current as App).MainViewModel.SetIsEnableViewMethod(true);
            }

            #endregion
        }

        /// <summary>
        /// Procedure of software update and update software itself
        /// </summary>
        public void Update()
        {
            // Without a connection nothing is locked, deleted or downloaded; only a warning is
            // shown.
            if (InternetConnection.CheckConnection)
            {
                // Checked before the delete and the download, because File is joined to both a
                // folder path and a URL; names such as "..", empty names and names with path
                // separators are refused.
                if (!IsPlainFileName(File))
                {
                    throw new InvalidDataException("Update file name is not valid.");
                }

                // Show download process
                (App.Current as App).MainViewModel.SetBusyStyleMethod(BusyStyles.ProgressBarStyle);
                (App.Current as App).MainViewModel.SetIsEnableViewMethod(false);
                (App.Current as App).MainViewModel.SetBusyTitleMethod("Downloading software update");

                // Delete previously downloaded file
                System.IO.File.Delete(TimeMachineHelper.Constants.UpdateFilesFolder + File);

                FileDownloader downloader = new FileDownloader();
                // Each progress event forwards its percentage to the progress-bar busy style set
                // above.
                downloader.ProgressChanged += new DownloadProgressHandler(
                    (object snd, DownloadEventArgs ea) =>
                    {
                        (App.Current as App).MainViewModel.SetProgressMethod(ea.PercentDone);
                    });

                // Download new software files
                downloader.Download(RegistryHelper.UpdateURL + File, TimeMachineHelper.Constants.UpdateFilesFolder);
                // Stored only after Download returns, so the recorded path refers to a finished
                // download.
                RegistryHelper.CurrentSoftwareUpdate = TimeMachineHelper.Constants.UpdateFilesFolder + File;

                (App.Current as App).MainViewModel.SetBusyTitleMethod("Downloading update complete");

                // The downloaded file runs as its own process, and the close is queued on the
                // dispatcher instead of being called here, so it runs after this call returns.
                Process.Start(TimeMachineHelper.Constants.UpdateFilesFolder + File);
                Action action = (App.Current as App).CloseApp;
                (App.Current as App).Dispatcher.BeginInvoke(action);
            }
            else
            {
                CommonHelper.ShowMessageFromThread("Please check your internet connection and try again.", "Internet connection", CustMessageBoxImage.Warning);
            }
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// Returns Time Machine application version
        /// </summary>
        /// <returns>Time Machine application version</returns>
        private double GetMajorAppVersion()
        {
            // Parsed with en-US rules, so "." is the decimal separator on every machine; a string
            // like "3.2" gives 3.2 even where the local separator is ",".
            return Convert.ToDouble(TimeMachineHelper.Constants.CurrentAppVersionShort, CultureInfo.GetCultureInfo("en-US"));
        }

        private double GetMinorAppVersion()
        {
            // Parses everything after the first five characters of the long version string, also
            // with en-US rules.
            return Convert.ToDouble(TimeMachineHelper.Constants.CurrentAppVersionLong.Substring(5), CultureInfo.GetCultureInfo("en-US"));
        }

        /// <summary>
        /// Returns true if the name is a single file name without any folder part
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            // The final check refuses any name that Path.GetFileName would shorten, so nothing
            // with a folder part passes even when earlier checks allow it.
            return !string.IsNullOrEmpty(name)
                && name != "."
                && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name == Path.GetFileName(name);
        }

        #endregion
    }
}
