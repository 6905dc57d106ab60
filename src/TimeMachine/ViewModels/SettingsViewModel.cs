/*
 * Backs a settings view by binding two-way to flags held elsewhere. Each catalogue toggle reads
 * its value from a collection under TimeMachineHelper.Constants on every get and writes it back on
 * set, so the view and any other reader of those collections share one state. The two
 * automatic-update toggles do the same against named registry values through RegistryHelper. The
 * manual update toggles and the OK text live only in this instance, and the OK command sets that
 * text. Every setter changes state and notifies only when the new value differs from the stored
 * one.
 */
using System;
using System.Windows;
using System.Windows.Input;
using TimeMachine.Helpers;
using TimeMachineCore;


namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Each NotifyPropertyChanged call passes the property name as a string, which must match the
    /// declared property exactly or bound controls will not refresh.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        #region Fields


        /// <summary>
        /// Each catalogue backing field is only a cache: its getter overwrites it from the
        /// collection flag, and its setter compares against whatever the last read or write left
        /// there.
        /// </summary>
        private bool _ifEnableUPowerOscillators;

        private bool _ifEnableLowPowerOscillators;
        private bool _ifEnableAutomotive;
        private bool _ifEnableActiveResonators;
        private bool _ifEnableDifferentialOscillator;
        private bool _ifEnableVCXO;
        private bool _ifEnableSpreadSpectrum;
        private bool _ifEnableDCXO;

        private bool _ifEnableUltarLowJitterDiffOscillators;
        private bool _ifEnableRuggedizedUltarLowJitterDiffOscillators;
        private bool _ifEnableUltarLowJitterVCXO;
        private bool _ifEnableRuggedizedUltarLowJitterVCXO;


        private bool _ifEnableSuperTCXOs;

        private bool _ifEnableRuggedizedSuperTCXOs;

        private bool _ifEnableProgrammableOCXOs;


        /// <summary>
        /// The automatic pair mirrors registry values; the other two are kept only in this object
        /// and start from the constructor's values.
        /// </summary>
        private bool _ifEnableAutomaticSoftwareUpdate;
        private bool _ifEnableAutomaticFirmwareUpdate;
        private bool _ifEnableSoftwareUpdate;
        private bool _ifEnableFirmwareUpdate;

        /// <summary>
        /// Whatever the setter stores here is replaced by Collapsed on the next read.
        /// </summary>
        private Visibility _OneHztoOneMHzTCXOsOscillatorsVisibility;


        /// <summary>
        /// OK button
        /// </summary>
        private string oK;
        /// <summary>
        /// Created on the first read of OKCommand and reused afterwards.
        /// </summary>
        private ICommand oKCommand;

        #endregion



        /// <summary>
        /// Creates a new instace of class <see cref="SettingsViewModel" />
        /// </summary>
        public SettingsViewModel()
        {
            // Assigning through the properties goes through their change check: software update
            // goes from false to true and notifies, while firmware update is already false, so
            // nothing happens.
            IfEnableSoftwareUpdate = true;
            IfEnableFirmwareUpdate = false;

                   
        }
        public Visibility OneHztoOneMHzTCXOsOscillatorsVisibility
        {
            
            // The getter ignores the stored field and always returns Collapsed, so a binding reads
            // Collapsed even right after the setter stored Visible, and the setter's comparison
            // sees Collapsed after any read.
            get
            {
                _OneHztoOneMHzTCXOsOscillatorsVisibility = Visibility.Collapsed;
                return _OneHztoOneMHzTCXOsOscillatorsVisibility;
            }
            set
            {
                // Stores and notifies only; nothing outside this object receives the value.
                if (_OneHztoOneMHzTCXOsOscillatorsVisibility != value)
                {
                    _OneHztoOneMHzTCXOsOscillatorsVisibility = value;
                 
                    NotifyPropertyChanged("OneHztoOneMHzTCXOsOscillatorsVisibility");
                }
            }
        }

        public bool IfEnableLowPowerOscillators
        {
            
            // Reads refresh the cache from LowPowerOscillatorsCollection.IfShowInPNGenerator, so a
            // change made there by other code appears on the next read, though this property
            // raises no notification for it.
            get
            {
                _ifEnableLowPowerOscillators  = TimeMachineHelper.Constants.LowPowerOscillatorsCollection.IfShowInPNGenerator;
                return _ifEnableLowPowerOscillators;
            }
            set
            {
                // Example: with false cached, setting true writes true into the collection and
                // notifies; a second set to true stops here.
                if (_ifEnableLowPowerOscillators != value)
                {
                    _ifEnableLowPowerOscillators = value;
                    TimeMachineHelper.Constants.LowPowerOscillatorsCollection.IfShowInPNGenerator = _ifEnableLowPowerOscillators;
                    NotifyPropertyChanged("IfEnableLowPowerOscillators");
                }
            }
        }

        /// <summary>
        /// Mirrors UPowerOscillatorsCollection.IfShowInPNGenerator in both directions.
        /// </summary>
        public bool IfEnableUPowerOscillators
        {

            get
            {
                _ifEnableUPowerOscillators = TimeMachineHelper.Constants.UPowerOscillatorsCollection.IfShowInPNGenerator;
                return _ifEnableUPowerOscillators;
            }
            set
            {
                if (_ifEnableUPowerOscillators != value)
                {
                    _ifEnableUPowerOscillators = value;
                    // The flag is written before notifying, so a handler that reads the property
                    // again gets the new value, since the getter reads from the collection.
                    TimeMachineHelper.Constants.UPowerOscillatorsCollection.IfShowInPNGenerator = _ifEnableUPowerOscillators;
                    NotifyPropertyChanged("IfEnableUPowerOscillators");
                }
            }
        }

        /// <summary>
        /// Because the flag is held in TimeMachineHelper.Constants and not here, other readers of
        /// ActiveResonatorsCollection see the change.
        /// </summary>
        public bool IfEnableActiveResonators
        {

            get
            {
                _ifEnableActiveResonators = TimeMachineHelper.Constants.ActiveResonatorsCollection.IfShowInPNGenerator;
                return _ifEnableActiveResonators;
            }
            set
            {
                if (_ifEnableActiveResonators != value)
                {
                    _ifEnableActiveResonators = value;
                    TimeMachineHelper.Constants.ActiveResonatorsCollection.IfShowInPNGenerator = _ifEnableActiveResonators;
                    NotifyPropertyChanged("IfEnableActiveResonators");
                }
            }
        }

        /// <summary>
        /// Mirrors AutomotiveCollection's flag; no other property here touches that collection.
        /// </summary>
        public bool IfEnableAutomotive
        {

            get
            {
                _ifEnableAutomotive = TimeMachineHelper.Constants.AutomotiveCollection.IfShowInPNGenerator;
                return _ifEnableAutomotive;
            }
            set
            {
                if (_ifEnableAutomotive != value)
                {
                    _ifEnableAutomotive = value;
                    TimeMachineHelper.Constants.AutomotiveCollection.IfShowInPNGenerator = _ifEnableAutomotive;
                    NotifyPropertyChanged("IfEnableAutomotive");
                }
            }
        }

        /// <summary>
        /// Mirrors DifferentialOscillatorCollection, separate from the two ultra-low-jitter
        /// differential collections further down.
        /// </summary>
        public bool IfEnableDifferentialOscillator
        {
            
            get
            {
                _ifEnableDifferentialOscillator = TimeMachineHelper.Constants.DifferentialOscillatorCollection.IfShowInPNGenerator;
                return _ifEnableDifferentialOscillator;
            }
            set
            {
                if (_ifEnableDifferentialOscillator != value)
                {
                    _ifEnableDifferentialOscillator = value;
                    TimeMachineHelper.Constants.DifferentialOscillatorCollection.IfShowInPNGenerator = _ifEnableDifferentialOscillator;
                    NotifyPropertyChanged("IfEnableDifferentialOscillator");
                }
            }
        }

        /// <summary>
        /// Mirrors VCXOCollection only; the ultra-low-jitter and ruggedized VCXO collections have
        /// their own properties below.
        /// </summary>
        public bool IfEnableVCXO
        {

            get
            {
                _ifEnableVCXO = TimeMachineHelper.Constants.VCXOCollection.IfShowInPNGenerator;
                return _ifEnableVCXO;
            }
            set
            {
                if (_ifEnableVCXO != value)
                {
                    _ifEnableVCXO = value;
                    TimeMachineHelper.Constants.VCXOCollection.IfShowInPNGenerator = _ifEnableVCXO;
                    NotifyPropertyChanged("IfEnableVCXO");
                }
            }
        }

        /// <summary>
        /// Mirrors SpreadSpectrumCollection's flag with the same refresh-on-read, write-on-change
        /// steps.
        /// </summary>
        public bool IfEnableSpreadSpectrum
        {
            
            get
            {
                _ifEnableSpreadSpectrum = TimeMachineHelper.Constants.SpreadSpectrumCollection.IfShowInPNGenerator;
                return _ifEnableSpreadSpectrum;
            }
            set
            {
                if (_ifEnableSpreadSpectrum != value)
                {
                    _ifEnableSpreadSpectrum = value;
                    TimeMachineHelper.Constants.SpreadSpectrumCollection.IfShowInPNGenerator = _ifEnableSpreadSpectrum;
                    NotifyPropertyChanged("IfEnableSpreadSpectrum");
                }
            }
        }

        /// <summary>
        /// Mirrors DCXOCollection's flag.
        /// </summary>
        public bool IfEnableDCXO
        {

            get
            {
                _ifEnableDCXO = TimeMachineHelper.Constants.DCXOCollection.IfShowInPNGenerator;
                return _ifEnableDCXO;
            }
            set
            {
                if (_ifEnableDCXO != value)
                {
                    _ifEnableDCXO = value;
                    TimeMachineHelper.Constants.DCXOCollection.IfShowInPNGenerator = _ifEnableDCXO;
                    NotifyPropertyChanged("IfEnableDCXO");
                }
            }
        }

        /// <summary>
        /// Bindings must use the property name exactly as declared, and it is repeated in the
        /// NotifyPropertyChanged string below; renaming one without the other stops the view
        /// refreshing.
        /// </summary>
        public bool IfEnableUltarLowJitterDiffOscillators
        {
            
            get
            {
                _ifEnableUltarLowJitterDiffOscillators = TimeMachineHelper.Constants.UltraLowJitterDifferentialCollection.IfShowInPNGenerator;
                return _ifEnableUltarLowJitterDiffOscillators;
            }
            set
            {
                if (_ifEnableUltarLowJitterDiffOscillators != value)
                {
                    _ifEnableUltarLowJitterDiffOscillators = value;
                    TimeMachineHelper.Constants.UltraLowJitterDifferentialCollection.IfShowInPNGenerator = _ifEnableUltarLowJitterDiffOscillators;
                    NotifyPropertyChanged("IfEnableUltarLowJitterDiffOscillators");
                }
            }
        }


        /// <summary>
        /// Mirrors RuggedizedUltraLowJitterDifferentialCollection; toggling it leaves the
        /// non-ruggedized flag above unchanged.
        /// </summary>
        public bool IfEnableRuggedizedUltarLowJitterDiffOscillators
        {
            
            get
            {
                _ifEnableRuggedizedUltarLowJitterDiffOscillators = TimeMachineHelper.Constants.RuggedizedUltraLowJitterDifferentialCollection.IfShowInPNGenerator;
                return _ifEnableRuggedizedUltarLowJitterDiffOscillators;
            }
            set
            {
                if (_ifEnableRuggedizedUltarLowJitterDiffOscillators != value)
                {
                    _ifEnableRuggedizedUltarLowJitterDiffOscillators = value;
                    TimeMachineHelper.Constants.RuggedizedUltraLowJitterDifferentialCollection.IfShowInPNGenerator = _ifEnableRuggedizedUltarLowJitterDiffOscillators;
                    NotifyPropertyChanged("IfEnableRuggedizedUltarLowJitterDiffOscillators");
                }
            }
        }


        /// <summary>
        /// Mirrors UltraLowJitterVCXOCollection's flag.
        /// </summary>
        public bool IfEnableUltarLowJitterVCXO
        {
            
            get
            {
                _ifEnableUltarLowJitterVCXO = TimeMachineHelper.Constants.UltraLowJitterVCXOCollection.IfShowInPNGenerator;
                return _ifEnableUltarLowJitterVCXO;
            }
            set
            {
                if (_ifEnableUltarLowJitterVCXO != value)
                {
                    _ifEnableUltarLowJitterVCXO = value;
                    TimeMachineHelper.Constants.UltraLowJitterVCXOCollection.IfShowInPNGenerator = _ifEnableUltarLowJitterVCXO;
                    NotifyPropertyChanged("IfEnableUltarLowJitterVCXO");
                }
            }
        }


        /// <summary>
        /// Mirrors RuggedizedUltraLowJitterVCXOCollection, independent of the non-ruggedized VCXO
        /// flag above.
        /// </summary>
        public bool IfEnableRuggedizedUltarLowJitterVCXO
        {
            
            get
            {
                _ifEnableRuggedizedUltarLowJitterVCXO = TimeMachineHelper.Constants.RuggedizedUltraLowJitterVCXOCollection.IfShowInPNGenerator;
                return _ifEnableRuggedizedUltarLowJitterVCXO;
            }
            set
            {
                if (_ifEnableRuggedizedUltarLowJitterVCXO != value)
                {
                    _ifEnableRuggedizedUltarLowJitterVCXO = value;
                    TimeMachineHelper.Constants.RuggedizedUltraLowJitterVCXOCollection.IfShowInPNGenerator = _ifEnableRuggedizedUltarLowJitterVCXO;
                    NotifyPropertyChanged("IfEnableRuggedizedUltarLowJitterVCXO");
                }
            }
        }
        /// <summary>
        /// Mirrors SuperTCXOsCollection's flag.
        /// </summary>
        public bool IfEnableSuperTCXOs
        {
            
            get
            {
                _ifEnableSuperTCXOs = TimeMachineHelper.Constants.SuperTCXOsCollection.IfShowInPNGenerator;
                return _ifEnableSuperTCXOs;
            }
            set
            {
                if (_ifEnableSuperTCXOs != value)
                {
                    _ifEnableSuperTCXOs = value;
                    TimeMachineHelper.Constants.SuperTCXOsCollection.IfShowInPNGenerator = _ifEnableSuperTCXOs;
                    NotifyPropertyChanged("IfEnableSuperTCXOs");
                }
            }
        }
        /// <summary>
        /// Mirrors RuggedizedSuperTCXOsCollection, independent of SuperTCXOsCollection.
        /// </summary>
        public bool IfEnableRuggedizedSuperTCXOs
        {
            
            get
            {
                _ifEnableRuggedizedSuperTCXOs = TimeMachineHelper.Constants.RuggedizedSuperTCXOsCollection.IfShowInPNGenerator;
                return _ifEnableRuggedizedSuperTCXOs;
            }
            set
            {
                if (_ifEnableRuggedizedSuperTCXOs != value)
                {
                    _ifEnableRuggedizedSuperTCXOs = value;
                   TimeMachineHelper.Constants.RuggedizedSuperTCXOsCollection.IfShowInPNGenerator = _ifEnableRuggedizedSuperTCXOs;
                    NotifyPropertyChanged("IfEnableRuggedizedSuperTCXOs");
                }
            }
        }

        /// <summary>
        /// Mirrors ProgrammableOCXOsCollection's flag.
        /// </summary>
        public bool IfEnableProgrammableOCXOs
        {
            
            get
            {
                _ifEnableProgrammableOCXOs = TimeMachineHelper.Constants.ProgrammableOCXOsCollection.IfShowInPNGenerator;
                return _ifEnableProgrammableOCXOs;
            }
            set
            {
                if (_ifEnableProgrammableOCXOs != value)
                {
                    _ifEnableProgrammableOCXOs = value;
                   TimeMachineHelper.Constants.ProgrammableOCXOsCollection.IfShowInPNGenerator = _ifEnableProgrammableOCXOs;
                    NotifyPropertyChanged("IfEnableProgrammableOCXOs");
                }
            }
        }

        public bool IfEnableAutomaticSoftwareUpdate
        {
            // Every read queries the registry value EnableAutomaticSoftwareUpdate through
            // RegistryHelper and converts it with Convert.ToBoolean, so the result reflects the
            // stored value, not the field.
            get
            {
                _ifEnableAutomaticSoftwareUpdate = Convert.ToBoolean(TimeMachine.Helpers.RegistryHelper.GetValue("EnableAutomaticSoftwareUpdate"));
                return _ifEnableAutomaticSoftwareUpdate;
            }
            set
            {
                // The boolean is written back under the same name the getter reads, so the next
                // read returns it; the name strings here and in the getter must stay identical.
                if (_ifEnableAutomaticSoftwareUpdate != value)
                {
                    _ifEnableAutomaticSoftwareUpdate = value;
                    TimeMachine.Helpers.RegistryHelper.SetValue("EnableAutomaticSoftwareUpdate", _ifEnableAutomaticSoftwareUpdate);
                    NotifyPropertyChanged("IfEnableAutomaticSoftwareUpdate");
                }
            }
        }
        public bool IfEnableAutomaticFirmwareUpdate
        {
            // Same registry round trip as the software toggle, under
            // EnableAutomaticFirmwareUpdate.
            get
            {
                _ifEnableAutomaticFirmwareUpdate = Convert.ToBoolean(TimeMachine.Helpers.RegistryHelper.GetValue("EnableAutomaticFirmwareUpdate"));
                return _ifEnableAutomaticFirmwareUpdate;
            }
            set
            {
                if (_ifEnableAutomaticFirmwareUpdate != value)
                {
                    _ifEnableAutomaticFirmwareUpdate = value;
                    TimeMachine.Helpers.RegistryHelper.SetValue("EnableAutomaticFirmwareUpdate", _ifEnableAutomaticFirmwareUpdate);
                    NotifyPropertyChanged("IfEnableAutomaticFirmwareUpdate");
                }
            }
        }

        public bool IfEnableSoftwareUpdate
        {
            // Plain in-memory flag: nothing outside this instance stores it, so it is lost with
            // the view model and starts as true for each new one.
            get
            {
                return _ifEnableSoftwareUpdate;
            }
            set
            {
                if (_ifEnableSoftwareUpdate != value)
                {
                    _ifEnableSoftwareUpdate = value;
                    NotifyPropertyChanged("IfEnableSoftwareUpdate");
                }
            }
        }
        public bool IfEnableFirmwareUpdate
        {
            // Likewise in memory only, starting as false.
            get
            {
                return _ifEnableFirmwareUpdate;
            }
            set
            {
                if (_ifEnableFirmwareUpdate != value)
                {
                    _ifEnableFirmwareUpdate = value;
                    NotifyPropertyChanged("IfEnableFirmwareUpdate");
                }
            }
        }
        public string OK
        {
            get
            {
                return oK;
            }
            set
            {
                // Example: the first click changes null to OK and notifies; later clicks find OK
                // already stored and raise nothing, so a listener sees only the first click unless
                // OK is changed elsewhere.
                if (oK != value)
                {
                    oK = value;
                    NotifyPropertyChanged("OK");
                }
            }
        }
        #region NavigationCommands
        public ICommand OKCommand
        {
            get
            {
                // Because of the lazy creation, bindings that read OKCommand several times all
                // receive the one DelegateCommand wrapping OKClick.
                if (oKCommand == null)
                    oKCommand = new DelegateCommand<object>(OKClick);
                return oKCommand;
            }
        }

        /// <summary>
        /// Ignores its parameter; its only effect goes through the OK setter.
        /// </summary>
        private void OKClick(object obj)
        {
            OK = "OK";
        }
        #endregion
    }
}
