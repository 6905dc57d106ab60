/*
 * Holds the WPF controls the settings view shows for a family: drive-strength and fixed-frequency
 * combo boxes, a frequency text box, two text-block labels, and a collection of CheckGroupListBox
 * controls. SettingsModel passes it to ResourceHelper.FillResources and calls Clear before new
 * content is built. Each control setter raises a change notification only when the reference
 * changes.
 */
using System.Collections.ObjectModel;
using CustomControls;
using USBEngine;
using System.Windows.Controls;
using System.Windows;
using TimeMachineCore;
using TimeMachine.Helpers;

namespace TimeMachineHelper
{
    public class SettingsRecourceDictionary : BaseViewModel
    {

        private ComboBox _driveStrengthResource;
        private TextBox _frequencyResource;
        private ComboBox _fixedFrequencyResource;
        private TextBlock _frequencyTextBlockResource;
        private TextBlock _driveStrengthTextBlockResource;
        private ObservableCollection<CheckGroupListBox> _resources;

        public ComboBox DriveStrengthResource
        {
            get { return _driveStrengthResource; }
            set
            {
                if (value != _driveStrengthResource)
                {
                    _driveStrengthResource = value;
                    NotifyPropertyChanged("DriveStrengthResource");
                }
            }
        }
        public TextBox FrequencyResource
        {
            get { return _frequencyResource; }
            set
            {
                if (value != _frequencyResource)
                {
                    _frequencyResource = value;
                    NotifyPropertyChanged("FrequencyResource");
                }
            }
        }
        public ComboBox FixedFrequencyResource
        {
            get { return _fixedFrequencyResource; }
            set
            {
                if (value != _fixedFrequencyResource)
                {
                    _fixedFrequencyResource = value;
                    NotifyPropertyChanged("FixedFrequencyResource");
                }
            }
        }

        public TextBlock FrequencyTextBlockResource
        {
            get { return _frequencyTextBlockResource; }
            set
            {
                if (value != _frequencyTextBlockResource)
                {
                    _frequencyTextBlockResource = value;
                    NotifyPropertyChanged("FrequencyTextBlockResource");
                }
            }
        }
        public TextBlock DriveStrengthTextBlockResource
        {
            get { return _driveStrengthTextBlockResource; }
            set
            {
                if (value != _driveStrengthTextBlockResource)
                {
                    _driveStrengthTextBlockResource = value;
                    NotifyPropertyChanged("DriveStrengthTextBlockResource");
                }
            }
        }

        /// <summary>
        /// Created empty on first read, and the setter ignores null, so this property never returns
        /// null.
        /// </summary>
        public ObservableCollection<CheckGroupListBox> LocalResources { get { if (_resources == null) { _resources = new ObservableCollection<CheckGroupListBox>(); } return _resources; } set { if (value != null && value != _resources) { _resources = value; NotifyPropertyChanged("LocalResources"); } } }

        /// <summary>
        /// Cleares all ComboBox's or TextBox's
        /// </summary>
        public void Clear()
        {
            // The collection is emptied in place, so any reference to the same instance sees the
            // removal.
            LocalResources.Clear();
            // Each null assignment raises a notification only if a control was set before.
            DriveStrengthResource = null;
            DriveStrengthTextBlockResource = null;
            FrequencyResource = null;
            FrequencyTextBlockResource = null;
            FixedFrequencyResource = null;
        }
    }
}
