using System;
using CustomControls;
using TimeMachineHelper;

namespace TimeMachine.Helpers.Update
{
    [Serializable]
    public class FirmwareUpdateInfo
    {
        /// <summary>
        /// Firmware container for TMII (device type "2")
        /// </summary>
        public string File
        {
            get;
            set;
        }

        /// <summary>
        /// Firmware container for TM (device type "4")
        /// </summary>
        public string FileTM
        {
            get;
            set;
        }

        #region Member Functions

        /// <summary>
        /// Downloads each container the registry does not hold yet and records it there, so the next
        /// device check (UpdateHelper.PrepareUpdateFiles) uses it
        /// </summary>
        public void CheckFirmwareUpdate(bool ask)
        {
            #region Firmware Update

            bool downloaded = DownloadContainer(File, Constants.CurrentFirmwareUpdateContainer);
            downloaded = DownloadContainer(FileTM, Constants.CurrentFirmwareUpdateContainerTM) || downloaded;

            if (ask)
            {
                NotifyChecked(downloaded);
            }

            #endregion
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// Says when firmware is up to date and releases the view the menu's check locked (this is the
        /// last step of that check)
        /// </summary>
        private static void NotifyChecked(bool downloaded)
        {
            if (!downloaded)
            {
                CommonHelper.ShowMessageFromThread(
                     "Time Machine firmware is up to date.",
                     "Update notification",
                     CustMessageBoxImage.Information);
            }
            (App.Current as App).MainViewModel.SetIsEnableViewMethod(true);
        }

        /// <summary>
        /// Downloads the container into the update folder unless the registry entry already names it
        /// </summary>
        /// <returns>True if the container was downloaded</returns>
        private static bool DownloadContainer(string file, string registryEntry)
        {
            string path = Constants.UpdateFilesFolder + file;
            if (string.IsNullOrEmpty(file) || Convert.ToString(RegistryHelper.GetValue(registryEntry)) == path)
            {
                return false;
            }

            FileDownloader downloader = new FileDownloader();
            downloader.Download(RegistryHelper.UpdateURL + file, Constants.UpdateFilesFolder);
            RegistryHelper.SetValue(registryEntry, path);
            return true;
        }

        #endregion
    }
}
