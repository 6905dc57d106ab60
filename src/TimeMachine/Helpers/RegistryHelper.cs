using Microsoft.Win32;
using TimeMachineHelper;

namespace TimeMachine.Helpers
{
    /// <summary>
    /// Values the program keeps under its own key in HKEY_CURRENT_USER.
    /// </summary>
    public static class RegistryHelper
    {
        private const string ProgramKey = "Software\\Pritedex\\PriteDex Time Machine";

        /// <summary>
        /// Opens the program's key for writing. Where the key is absent (the first start), it is
        /// created with the values an installer writes.
        /// </summary>
        private static RegistryKey OpenKey()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(ProgramKey, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(ProgramKey);
                key.SetValue("DriverIsInstalled", "0");
                key.SetValue("EnableAutomaticSoftwareUpdate", true);
                key.SetValue("EnableAutomaticFirmwareUpdate", true);
                foreach (ProductCategory productCategory in Constants.ProductList)
                {
                    key.SetValue(productCategory.RegistryName, true);
                }
                key.SetValue("UpdateURL", "https://www.vendor.example/timemachine/update/");
                key.SetValue(Constants.CurrentFirmwareUpdateContainer, Constants.PathToExecutable + "\\TMC_Firmware.fwc");
                key.SetValue(Constants.CurrentFirmwareUpdateContainerTM, Constants.PathToExecutable + "\\TM_Firmware.fwc");
            }
            return key;
        }

        /// <summary>
        /// Returns null when the value is absent.
        /// </summary>
        public static object GetValue(string name)
        {
            using (RegistryKey key = OpenKey())
            {
                return key.GetValue(name);
            }
        }

        /// <summary>
        /// Values other than strings are stored as their text (true becomes "True").
        /// </summary>
        public static void SetValue(string name, object value)
        {
            using (RegistryKey key = OpenKey())
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Device type of the last programmer attached ("2" or "4").
        /// </summary>
        public static string LastDeviceTypeAttached
        {
            get { return (string)GetValue(Constants.LastDeviceTypeAttached); }
            set { SetValue(Constants.LastDeviceTypeAttached, value); }
        }

        /// <summary>
        /// Server folder the update files are downloaded from; ends with a slash.
        /// </summary>
        public static string UpdateURL
        {
            get { return (string)GetValue("UpdateURL"); }
            set { SetValue("UpdateURL", value); }
        }

        /// <summary>
        /// Path of the last software installer downloaded.
        /// </summary>
        public static string CurrentSoftwareUpdate
        {
            get { return (string)GetValue("CurrentSoftwareUpdate"); }
            set { SetValue("CurrentSoftwareUpdate", value); }
        }

        /// <summary>
        /// Serial number of the last programmer attached.
        /// </summary>
        public static string TimeMachineDeviceSN
        {
            get { return (string)GetValue("TimeMachineDeviceSN"); }
            set { SetValue("TimeMachineDeviceSN", value); }
        }

        /// <summary>
        /// Where the installer recorded the Flip installation; null when Flip is not installed.
        /// </summary>
        public static string GetFlipValue()
        {
            return (string)GetValue("Flip");
        }

        /// <summary>
        /// Where the installer recorded the Java installation; null when Java is not installed.
        /// </summary>
        public static string GetJavaValue()
        {
            return (string)GetValue("Java");
        }
    }
}
