/*
 * View model for a channel's settings dialog. Choosing a family through SelectedFamily runs
 * GenerateContent. That clears Resources, builds the IBehaviour content with CommonHelper, and has
 * ParseOnPartnumberChange collect parse errors and run the frequency-hole check. ResourceHelper
 * then fills Resources for the channel. OKClick repeats the hole check and validates the content,
 * signalling the result by setting OK to "OK" or by setting LastError; CancelClick sets Cancel. A
 * hole found during generation aborts it with an exception that reaches whoever set
 * SelectedFamily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using LibraryCore;
using CustomControls;
using TimeMachineCore;
using System.Windows.Input;
using TimeMachine.Helpers;
using TimeMachineHelper;
using USBEngine;
using System.Windows.Threading;

namespace TimeMachine.ViewModels
{
    public class SettingsModel : BaseViewModel
    {
        /// <summary>
        /// Set to "Configuration not supported" when a frequency hole is found, and emptied after a
        /// passed hole check or validation. It is a plain field and raises no change notification.
        /// </summary>
        public String LastError = string.Empty;
        #region private fields
        private SettingsRecourceDictionary _resources;
        private List<string> _families;
        private string _selectedFamily;
        /// <summary>
        /// Channel given to the constructor and passed on to ResourceHelper.FillResources.
        /// </summary>
        private M_SiT_ProgrammerChannels channel;
        private string _oK;
        private string _cancel;
        /// <summary>
        /// Backing field for Content; GenerateContent writes it directly, so nothing is notified
        /// until that method calls NotifyPropertyChanged itself.
        /// </summary>
        IBehaviour content;
        private ICommand _oKCommand;
        private ICommand _cancelCommand;
        private ICommand _refreshCommand;
        private string _parsingErrors;
        private bool settingsViewIsBusy;
        private string settingsViewBusyContent;
        private BackgroundWorker generateContentWorker;
        private bool _isEnabled;
        #endregion

        #region public members
        /// <summary>
        /// IBehaviour object which is in use in App(Families: Oscillators,etc)
        /// </summary>
        public IBehaviour Content
        {
            get
            {
                return content;
            }
            set
            {
                // A null or unchanged value leaves the field as it is, but the notification is
                // raised either way.
                if (value != null && value != content)
                {
                    content = value;
                }
                NotifyPropertyChanged("Content");
            }
        }
        /// <summary>
        /// Core library parsing errors
        /// </summary>
        public String ParsingErrors
        {
            set
            {
                _parsingErrors = value;
                NotifyPropertyChanged("ParsingErrors");
            }
            get
            {
                // An empty string is reported as null, so readers see either null or at least one
                // message.
                if (string.IsNullOrEmpty(_parsingErrors))
                {
                    _parsingErrors = null;
                }
                return _parsingErrors;
            }
        }
        public SettingsRecourceDictionary Resources { get { return _resources; } set { _resources = value; NotifyPropertyChanged("Resources"); } }
        public List<string> Families
        {
            get
            {
                // Each read returns Constants.Families and overwrites _families, so a value given
                // to the setter is replaced on the next read.
                _families = Constants.Families;
                return _families;
            }
            set
            {
                if (value != _families && value != null)
                {
                    _families = value;
                    NotifyPropertyChanged("Families");
                }
            }
        }
        /// <summary>
        /// The setter never assigns directly. GenerateContent sets _selectedFamily to the first
        /// seven characters of the value, and its exceptions propagate out of this setter.
        /// </summary>
        public string SelectedFamily { get { return _selectedFamily; } set { GenerateContent(value, TimeMachine.Helpers.InvokeType.CreateContent, true); } }
        /// <summary>
        /// _cancel is emptied right after the notification. Later reads therefore return an empty
        /// string, and the next Cancel assignment is again a change from empty.
        /// </summary>
        public string Cancel { get { return _cancel; } set { _cancel = value; NotifyPropertyChanged("Cancel"); _cancel = ""; } }
        public string OK { get { return _oK; } set { _oK = value; NotifyPropertyChanged("OK"); } }

        public bool SettingsViewIsBusy
        {
            get { return settingsViewIsBusy; }
            set { settingsViewIsBusy = value; NotifyPropertyChanged("SettingsViewIsBusy"); }
        }

        public string SettingsViewBusyContent
        {
            get
            {
                // Null reads as an empty string; the setter ignores null and empty values, so once
                // set, the text cannot be emptied through the setter.
                if (string.IsNullOrEmpty(settingsViewBusyContent))
                {
                    settingsViewBusyContent = "";
                }
                return settingsViewBusyContent;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    if (settingsViewBusyContent != value)
                    {
                        settingsViewBusyContent = value;
                        NotifyPropertyChanged("SettingsViewBusyContent");
                    }
                }

            }
        }

        public BackgroundWorker GenerateContentWorker
        {
            get
            {
                if (generateContentWorker == null)
                {
                    // Created on first read with cancellation support; the setter replaces it
                    // without any notification.
                    generateContentWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
                }
                return generateContentWorker;
            }
            set
            {
                if(generateContentWorker !=value)
                {
                    generateContentWorker = value;
                }
            }
        }

        public bool IsEnabled { get { return _isEnabled; } set { _isEnabled = value; NotifyPropertyChanged("IsEnabled"); } }

        public ICommand OKCommand
        {
            get
            {
                // Each command is created on first read, and the same instance is returned
                // afterwards.
                if (_oKCommand == null)
                {
                    _oKCommand = new DelegateCommand<object>(OKClick);
                }
                return _oKCommand;
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand<object>(CancelClick);
                }
                return _cancelCommand;
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                if (_refreshCommand == null)
                {
                    _refreshCommand = new DelegateCommand<object>(RefreshClick);
                }
                return _refreshCommand;
            }
        }
        #endregion

        public SettingsModel(M_SiT_ProgrammerChannels channel)
        {
            // Resources is created here so GenerateContent can clear _resources without a null
            // check.
            Resources = new SettingsRecourceDictionary();
            this.channel = channel;
            IsEnabled = true;
        }
        #region Commands Methods

        public void OKClick(object obj)
        {
            if (Content != null)
            {
                try
                {
                    // The hole check runs before validation; when a hole is found, the error is
                    // shown, LastError is set and validation is skipped.
                    if (TimeMachine.Helpers.FrequencyHoleChecker.CheckFrequencyHole(this.content))
                    {
                        CustomControls.CustMessageBox.Show("This configuration needs to be serviced by PriteDex USA. " + Environment.NewLine + "Please request your samples through www.vendor.example or through our CRM system.", "Configuration not supported", CustomControls.CustMessageBoxImage.Error);
                        if (this.content != null)
                        {
                            this.LastError = "Configuration not supported";
                        }
                        return;
                    }
                    else
                    {
                        // OK is set only when validation passes; a failed validation changes
                        // neither OK nor LastError.
                        if (Content.ValidateContent())
                        {
                            this.OK = "OK";
                            LastError = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the hole check or from validation are shown here and not
                    // passed on.
                    CustomControls.CustMessageBox.Show(ex.Message, "Error", CustomControls.CustMessageBoxImage.Error);
                }
            }
            else
            {
                CustomControls.CustMessageBox.Show("You haven't selected any family!", "Warning", CustomControls.CustMessageBoxImage.Warning);
                return;
            }
        }
        private void CancelClick(object obj)
        {
            Cancel = "Cancel";
        }
        private void RefreshClick(object obj)
        {
            // Content stays null until a family is selected.
            if (Content != null)
            {
                Content.Refresh();
            }
        }
        #endregion
        #region public methods
        /// <summary>
        /// Resources are cleared before the content is rebuilt. If parsing throws on a hole, they
        /// stay empty and SelectedFamily keeps its old value. On any failure the content is reset
        /// to the "Oscillators" default and the exception is thrown on to the caller.
        /// </summary>
        public void GenerateContent(string inputValue, InvokeType type,bool isSettingsDisable)
        {
            try
            {
                // This initial value is always overwritten by the drive-strength test below.
                bool isOneDriveStrength = true;

                this._resources.Clear();
                // The new content goes into the field, not through the Content setter, so nothing
                // is notified until the end of the method.
                content = CommonHelper.CreateContent(inputValue, type);
                // Throws when a frequency hole is found, which sends control to the catch below
                // before the family or resources change.
                ParseOnPartnumberChange();
                // Only the first seven characters name the family: a value ABCDEFGXYZ selects
                // ABCDEFG, and a shorter value is used whole.
                _selectedFamily = inputValue.Length > 7 ? inputValue.Substring(0, 7) : inputValue;
                // More than one drive strength means a list of choices, so isOneDriveStrength is
                // passed as false.
                if (content.DriveStrengthCount > 1)
                {
                    isOneDriveStrength = false;
                }
                else
                {
                    isOneDriveStrength = true;
                }
                // A null FixedFrequency counts the same as an empty one and gives false as the
                // last FillResources argument.
                if (this.Content.FixedFrequency != null && this.Content.FixedFrequency.Count > 0)
                {
                    ResourceHelper.FillResources(SelectedFamily, ref _resources, channel, isOneDriveStrength, true);
                }
                else
                {
                    ResourceHelper.FillResources(SelectedFamily, ref _resources, channel, isOneDriveStrength, false);
                }
                NotifyPropertyChanged("Content");
                NotifyPropertyChanged("SelectedFamily");
                NotifyPropertyChanged("Resources");
                // Busy is cleared only on success; after an exception, SettingsViewIsBusy keeps
                // its value.
                if (isSettingsDisable)
                {
                    this.SettingsViewIsBusy = false;
                }

            }
            catch (Exception)
            {
                // The fallback content is stored without notification or new resources; if
                // creating it throws, that exception replaces the original one.
                content = CommonHelper.CreateContent("Oscillators", InvokeType.CreateContent);
                throw;
            }
        }
        /// <summary>
        /// Collects content parsing errors and checks the configuration for frequency holes.
        /// </summary>
        public void ParseOnPartnumberChange()
        {
            // Without content there are no errors to collect, and the hole check is skipped.
            if (Content == null)
            {
                return;
            }
            if (content.ContentErrors.Count > 0)
            {
                // The getter turns this empty string into null, and += treats null as empty, so
                // the first message is appended cleanly.
                ParsingErrors = string.Empty;
                //If we select family with no part number and choose it from combobox reset error message
                foreach (var item in content.ContentErrors)
                {
                    // A message is skipped when its text already appears anywhere in the collected
                    // errors, so duplicates are listed once. The match is by substring, so a
                    // message contained in a longer earlier one is skipped too.
                    if (string.IsNullOrEmpty(ParsingErrors) || !ParsingErrors.Contains(item.Message))
                    {
                        //Added new line for next error message
                        ParsingErrors += item.Message + Environment.NewLine;
                    }
                }
            }
            else
            {
                //Clears parser Errors
                ParsingErrors = string.Empty;
            }
            if (TimeMachine.Helpers.FrequencyHoleChecker.CheckFrequencyHole(this.content))
            {
                CustomControls.CustMessageBox.Show("This configuration needs to be serviced by PriteDex USA. " + Environment.NewLine + "Please request your samples through www.vendor.example or through our CRM system.", "Configuration not supported", CustomControls.CustMessageBoxImage.Error);
                if (this.content != null)
                {
                    this.LastError = "Configuration not supported";
                    // This plain exception aborts GenerateContent, whose catch replaces the
                    // content and rethrows.
                    throw new Exception();
                }
            }
            else
            {
                LastError = "";
            }
        }
        /// <summary>
        /// Calls parse() method of Content class(IBehaviour).
        /// </summary>
        public void CallContentParse(string partnumber)
        {
            // Content must be non-null. Unlike GenerateContent, this neither refreshes
            // ParsingErrors nor repeats the frequency-hole check.
            Content.Parse(partnumber);
            NotifyPropertyChanged("Content");
        }

        /// <summary>
        /// Filtering the Families ComboBox after autodetection
        /// </summary>
        /// <param name="partnumber"></param>
        public void AutodetectionFamilyFiltering(string partnumber)
        {
            // The family is the first seven characters of the part number, as in GenerateContent.
            var family = partnumber.Length > 7 ? partnumber.Substring(0, 7) : partnumber;
            _families = Families.Where(f => f == family).ToList();
            // First throws InvalidOperationException when no family matches. The field is set
            // directly, so no content is generated.
            _selectedFamily = _families.First();
            NotifyPropertyChanged("Families");
            NotifyPropertyChanged("SelectedFamily");
        }

        public void ClearSelectedFamily()
        {
            // Bypasses the SelectedFamily setter, so content and resources stay as they are.
            _selectedFamily = null;
            NotifyPropertyChanged("SelectedFamily");
        }

        /// <summary>
        /// Clears resources.
        /// </summary>
        public void ClearContentAndResources()
        {
            // Only Resources is cleared; Content keeps its value.
            this.Resources.Clear();
        }

        /// <summary>
        /// Notifies Families changes.
        /// </summary>
        public void UpdateFamilies()
        {
            // Listeners that re-read Families get Constants.Families from the getter.
            NotifyPropertyChanged("Families");
        }
        #endregion
    }
}
