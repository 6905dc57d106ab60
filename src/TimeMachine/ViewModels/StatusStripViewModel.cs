using System.Threading;
using System.Windows;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.Helpers.Update;
using TimeMachineCore;
using TimeMachineHelper;
using USBEngine;
using USBEngine.Enums;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// View model of the main window's status strip: the programmer's status, whether it is
    /// connected and which programmer it is. Its callbacks are registered with the programmer
    /// interface by MainViewModel.
    /// </summary>
    public class StatusStripViewModel : BaseViewModel
    {
        #region Fields

        private TMStatusType _tmStatus;
        private string _tmConnectionStatus;
        private M_DeviceState _deviceState;

        #endregion

        public StatusStripViewModel()
        {
            TMStatus = TMStatusType.NA;
            TMConnectionStatus = Constants.TMConnectionStatus.Disconnected;
        }

        #region Properties

        public TMStatusType TMStatus
        {
            get { return _tmStatus; }
            set
            {
                if (_tmStatus != value)
                {
                    _tmStatus = value;
                    NotifyPropertyChanged("TMStatus");
                }
            }
        }

        /// <summary>
        /// Constants.TMConnectionStatus.Connected or Disconnected, read by
        /// TMConnectionStatusToImageConverter.
        /// </summary>
        public string TMConnectionStatus
        {
            get { return _tmConnectionStatus; }
            set
            {
                if (_tmConnectionStatus != value)
                {
                    _tmConnectionStatus = value;
                    NotifyPropertyChanged("TMConnectionStatus");
                }
            }
        }

        /// <summary>
        /// State of the attached programmer, read by StateToProgrammerNameConverter.
        /// </summary>
        public M_DeviceState DeviceState
        {
            get { return _deviceState; }
            set
            {
                if (_deviceState != value)
                {
                    _deviceState = value;
                    NotifyPropertyChanged("DeviceState");
                }
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// A programmer was attached: its type and serial are kept, the channel list follows its
        /// type and its firmware is checked on a background thread.
        /// </summary>
        public void TMAttachedCallback()
        {
            string deviceInfo = SiT_ProgrammerInterface.GetDeviceInfo();
            RegistryHelper.LastDeviceTypeAttached = deviceInfo.Substring(0, 1);
            RegistryHelper.TimeMachineDeviceSN = SiT_ProgrammerInterface.GetSerialNumber();
            TMConnectionStatus = Constants.TMConnectionStatus.Connected;
            DeviceState = SiT_ProgrammerInterface.GetDeviceState();

            if ((Application.Current as App).Modes.AutoDetect)
            {
                AutoDetectWorker.ModeChanged(AutoDetectMode.Attached);
            }
            else
            {
                (Application.Current as App).MainViewModel.ChannelList.FillBasicChannels();
            }

            TMStatus = TMStatusType.Ready;

            Thread t = new Thread(() => UpdateHelper.CheckDeviceFirmwareUpdate(deviceInfo));
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public void TMDetachedCallback()
        {
            TMConnectionStatus = Constants.TMConnectionStatus.Disconnected;
            TMStatus = TMStatusType.NA;
        }

        /// <summary>
        /// A programmer is ready for commands. A running auto-detect starts afresh, which also takes
        /// it out of the Attached mode the attach left it in.
        /// </summary>
        public void TM_ArrivedCallbackFunction()
        {
            if (AutoDetectWorker.IsEnabled)
            {
                AutoDetectWorker.SetAutoDetectState(AutoDetectState.Start);
            }
        }

        #endregion
    }
}
