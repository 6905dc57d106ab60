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
        /// true. Software is checked before firmware.
        /// </summary>
        public void CheckUpdate(bool ask, string updateNotes)
        {
            if(Convert.ToBoolean(RegistryHelper.GetValue("EnableAutomaticSoftwareUpdate")))
            {
                Software.CheckSoftwareUpdate(ask, updateNotes);
                Firmware.CheckFirmwareUpdate(ask);
            }
        }
    }
}
