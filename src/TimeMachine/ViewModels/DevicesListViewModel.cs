/*
 * Backs a window listing attached programmers and its cancel button. Devices builds its list once,
 * on first read, from SiT_ProgrammerInterface. CancelClick may set the programmer status to NA,
 * then sets Cancel, which the view's binding uses to close the window.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using TimeMachine.Helpers.Entities;
using TimeMachineCore;
using TimeMachineHelper;
using USBEngine;

namespace TimeMachine.ViewModels
{
    public class DevicesListViewModel : BaseViewModel
    {
        #region Private Members

        private List<string> _devices;
        private string _cancel;
        private ICommand _cancelCommand;

        #endregion

        #region Public Properties

        /// <summary>
        /// One line per attached programmer (name, serial number, device info), read on first use.
        /// </summary>
        public List<string> Devices
        {
            get
            {
                // The list is built once and cached; later reads return the same list even if a
                // programmer is attached or detached in between.
                if (_devices == null)
                {
                    _devices = new List<string>();
                    // With no programmer present the list stays empty; at most one entry is ever
                    // added.
                    if (SiT_ProgrammerInterface.IsPresent())
                    {
                        // The converter is called directly, outside any binding, with the
                        // invariant culture to turn the device state into a display name.
                        var name = new StateToProgrammerNameConverter().Convert(SiT_ProgrammerInterface.GetDeviceState(), typeof(string), null, CultureInfo.InvariantCulture);
                        // Parts are separated by two spaces, giving "name  SN: serial  (info)".
                        _devices.Add(string.Format("{0}  SN: {1}  ({2})", name, SiT_ProgrammerInterface.GetSerialNumber(), SiT_ProgrammerInterface.GetDeviceInfo()));
                    }
                }
                return _devices;
            }
        }

        /// <summary>
        /// Bound to DevicesListView.CancelProperty: a non-empty value closes the window.
        /// </summary>
        public string Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
                NotifyPropertyChanged("Cancel");
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this._cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand<object>(CancelClick);
                }
                return this._cancelCommand;
            }
        }

        #endregion

        #region Commands' handlers

        /// <summary>
        /// Sets NA for a programmer found in boot mode at start; a running one keeps its status.
        /// </summary>
        private void CancelClick(object o)
        {
            // A plain string comparison against the Constants value; any status other than
            // Connected leads to NA.
            if ((Application.Current as App).MainViewModel.StatusStrip.TMConnectionStatus != Constants.TMConnectionStatus.Connected)
            {
                App.SetProgrammerStatus(TMStatusType.NA);
            }
            // Set after the status change, so the window closes only once the status has been
            // updated.
            Cancel = "Cancel";
        }

        #endregion
    }
}
