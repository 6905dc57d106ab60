namespace TimeMachine.Helpers.Update
{
    using System;

    [Serializable]
    public class TimeMachineUpdateInfo
    {
        public FirmwareUpdateInfo Firmware               { get; set; }
        public SoftwareUpdateInfo Software               { get; set; }

        /// <summary>
        /// Nothing is checked unless the EnableAutomaticSoftwareUpdate registry value converts to
        /// true. Software is checked before firmware. The firmware check releases the view a menu
        /// check locked; with the checks off, that is done here.
        /// </summary>
        public void CheckUpdate(bool ask, string updateNotes)
        {
            if(Convert.ToBoolean(RegistryHelper.GetValue("EnableAutomaticSoftwareUpdate")))
            {
                Software.CheckSoftwareUpdate(ask, updateNotes);
                Firmware.CheckFirmwareUpdate(ask);
            }
            else if (ask)
            {
                (App.Current as App).MainViewModel.SetIsEnableViewMethod(true);
            }
        }
    }
}
