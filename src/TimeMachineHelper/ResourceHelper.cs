/*
 * Builds WPF controls for a device family's settings panel and places them into a
 * SettingsRecourceDictionary. Every binding is a path under "Content.", so it resolves against
 * whatever DataContext the control inherits once it is placed. FillResources is the entry point.
 * It records the channel and sets the frequency label, then either a fixed-frequency combo box or
 * a free-entry text box. Next it appends the family's option list boxes in a set order and finally
 * assigns the drive-strength label and combo box. Each call creates new control instances; the
 * only shared state is the static CurrentChannel.
 */
using CustomControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using USBEngine;

namespace TimeMachineHelper
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Static and overwritten by every FillResources call, so it holds the channel of the most
        /// recent fill for all readers of this class.
        /// </summary>
        public static M_SiT_ProgrammerChannels CurrentChannel;

        #region TextBoxResource

        /// <summary>
        /// Text updates its source on each keystroke instead of on focus loss, so the source sees
        /// partial input such as "12." while typing. MaxLength caps entry at 10 characters, and
        /// Background follows a separate source property.
        /// </summary>
        private static TextBox GetTextBoxResource(string source, string backgroundSource)
        {
            TextBox textboxCtrl = new TextBox()
            {
                FontSize = 14.0,
                HorizontalAlignment = HorizontalAlignment.Right,
                TextAlignment = TextAlignment.Right,
                Height = 26.0,
                MaxLength = 10,
                Width = 140.0
            };
            textboxCtrl.SetBinding(TextBox.TextProperty, new Binding(source) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            textboxCtrl.SetBinding(TextBox.BackgroundProperty, new Binding(backgroundSource));

            return textboxCtrl;
        }

        #endregion

        #region ComboBoxResource

        /// <summary>
        /// Items are shown by their Key member, and the selection is written back to the source
        /// property named by selectedItem.
        /// </summary>
        private static ComboBox GetComboBoxResource(string resourceName, string itemsSource, string selectedItem)
        {
            ComboBox comboboxCtrl = new ComboBox()
            {
                FontSize = 14.0,
                HorizontalAlignment = HorizontalAlignment.Right,
                Height = 26.0,
                Width = 140.0,
                DisplayMemberPath = "Key"
            };
            comboboxCtrl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsSource));
            comboboxCtrl.SetBinding(ComboBox.SelectedItemProperty, new Binding(selectedItem) { Mode = BindingMode.TwoWay });

            return comboboxCtrl;
        }

        /// <summary>
        /// Sets no DisplayMemberPath, so each item is shown as its own string form; the selection
        /// is bound to whatever property selectedItem names.
        /// </summary>
        private static ComboBox GetComboBoxForFixedFrequencyResource(string resourceName, string itemsSource, string selectedItem)
        {
            ComboBox comboboxCtrl = new ComboBox()
            {
                FontSize = 14.0,
                HorizontalAlignment = HorizontalAlignment.Right,
                Height = 26.0,
                Width = 140.0
            };
            comboboxCtrl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsSource));
            comboboxCtrl.SetBinding(ComboBox.SelectedItemProperty, new Binding(selectedItem));

            return comboboxCtrl;
        }

        #endregion

        #region TextBlockResource

        /// <summary>
        /// The argument becomes the literal label text, not a binding path.
        /// </summary>
        private static TextBlock GetTextBlockResource(string itemsSource)
        {
            TextBlock textBlockCtrl = new TextBlock()
            {
                Text = itemsSource
            };

            return textBlockCtrl;
        }

        #endregion

        /// <summary>
        /// The header comes from resourceName, and items are shown by their Value member, unlike
        /// the combo boxes above, which show Key. The selection is bound through the shared
        /// SelectedItem dependency property identifier.
        /// </summary>
        private static CheckGroupListBox GetResource(string resourceName, string itemsSource, string selectedItem)
        {
            CheckGroupListBox resource = new CheckGroupListBox()
            {
                Header = resourceName,
                DisplayMemberPath = "Value"
            };
            resource.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsSource));
            resource.SetBinding(ComboBox.SelectedItemProperty, new Binding(selectedItem));

            return resource;
        }

        /// <summary>
        /// The combo box is always created and bound; with a single drive strength it is only
        /// hidden, and Hidden still keeps its layout space, unlike Collapsed.
        /// </summary>
        public static ComboBox GetDriveStrengthResource(bool IsOneDriveStrength)
        {
            ComboBox driveStrength = GetComboBoxResource("Drive Strength", "Content.DriveStrength", "Content.SelectedDriveStrength");
            
            if (IsOneDriveStrength)
            {
                driveStrength.Visibility = Visibility.Hidden;
            }
            
            return driveStrength;
        }

        public static CheckGroupListBox GetFeaturePinResource()
        {
            return GetResource("Feature Pin", "Content.FeaturePin", "Content.SelectedFeaturePin");
        }

        /// <summary>
        /// The header says Pull Range, while both binding paths use the VCMO property names.
        /// </summary>
        public static CheckGroupListBox GetVCMOResource()
        {
            return GetResource("Pull Range", "Content.VCMO", "Content.SelectedVCMO");
        }

        public static CheckGroupListBox GetFrequencyStabilityResource()
        {
            return GetResource("Frequency Stability", "Content.FrequencyStability", "Content.SelectedFrequencyStability");
        }

        public static CheckGroupListBox GetTemperatureRangeResource()
        {
            return GetResource("Temperature Range", "Content.TemperatureRange", "Content.SelectedTemperatureRange");
        }

        public static CheckGroupListBox GetSupplyVoltageResource()
        {
            return GetResource("Supply Voltage", "Content.SupplyVoltage", "Content.SelectedSupplyVoltage");
        }

        public static CheckGroupListBox GetPackageSizeResource()
        {
            return GetResource("Package Size", "Content.PackageSize", "Content.SelectedPackageSize");
        }

        public static CheckGroupListBox GetSignalingTypeResource()
        {
            // Binding paths must match the source property names exactly, which here use the
            // double-l spelling, not the header's.
            return GetResource("Signaling Type", "Content.SignallingType", "Content.SelectedSignallingType");
        }

        public static CheckGroupListBox GetSpreadOptionResource()
        {
            return GetResource("Spread Percentage", "Content.SpreadOption", "Content.SelectedSpreadOption");
        }

        public static CheckGroupListBox GetSpreadTypeResource()
        {
            return GetResource("Spread Type", "Content.SpreadType", "Content.SelectedSpreadType");
        }

        public static CheckGroupListBox GetRevisionLetterOptionResource()
        {
            return GetResource("Revision Letter", "Content.RevisionLetter", "Content.SelectedRevisionLetter");
        }

        public static CheckGroupListBox GetSwingResource()
        {
            return GetResource("Swing Select", "Content.Swing", "Content.SelectedSwing");
        }

        public static CheckGroupListBox GetFrequencySelectOptionResource()
        {
            return GetResource("Frequency Option", "Content.FrequencySelect", "Content.SelectedFrequencySelect");
        }

        public static CheckGroupListBox GetDeviceAddressResource()
        {
            return GetResource("Device Address", "Content.DeviceAddress", "Content.SelectedDeviceAddress");
        }

        public static CheckGroupListBox GetSpecialFeatureResource()
        {
            return GetResource("Special Feature", "Content.SpecialFeature", "Content.SelectedSpecialFeature");
        }

        public static CheckGroupListBox GetDriveTypeResource()
        {
            return GetResource("Output Drive Type", "Content.DriveType", "Content.SelectedDriveType");
        }

        /// <summary>
        /// Used when the family has no fixed-frequency list; the typed text goes straight into
        /// FrequencyStr.
        /// </summary>
        public static TextBox GetFrequencyResource()
        {
            return GetTextBoxResource("Content.FrequencyStr", "Content.FrequencyBackground");
        }

        public static ComboBox GetFixedFrequencyComboBoxResource()
        {
            // The selection is bound to the same FrequencyStr property as the free-entry text box,
            // so picking a fixed frequency sets that string.
            return GetComboBoxForFixedFrequencyResource("FixedFrequency", "Content.FixedFrequency", "Content.FrequencyStr");
        }

        /// <summary>
        /// Only these four names get a Hz label; every other name, including unknown families, gets
        /// MHz.
        /// </summary>
        public static TextBlock GetFrequencyTextBlockResource(string family)
        {
            if (family == "SiT1569" ||
                family == "SiT1576" ||
                family == "SiT1579" ||
                family == "SiT1581")
            {
                return GetTextBlockResource("Frequency (Hz)");
            }
            else
            {
                return GetTextBlockResource("Frequency (MHz)");
            }
        }

        /// <summary>
        /// Hidden under the same condition as GetDriveStrengthResource, so the label and its combo
        /// box show or hide together.
        /// </summary>
        public static TextBlock GetDriveStrengthTextBlockResource(bool IsOneDriveStrength)
        {
            TextBlock driveStrength = GetTextBlockResource("Drive Strength");

            if (IsOneDriveStrength)
            {
                driveStrength.Visibility = Visibility.Hidden;
            }
            
            return driveStrength;
        }

        /// <summary>
        /// Appends the four list boxes that every listed family shares, always in this order:
        /// stability, temperature range, supply voltage, package size. Where they sit among a
        /// family's other list boxes depends on whether a case calls this before or after its own
        /// additions.
        /// </summary>
        private static void FillBaseResources(ref SettingsRecourceDictionary resources)
        {
            resources.LocalResources.Add(GetFrequencyStabilityResource());
            resources.LocalResources.Add(GetTemperatureRangeResource());
            resources.LocalResources.Add(GetSupplyVoltageResource());
            resources.LocalResources.Add(GetPackageSizeResource());
        }

        /// <summary>
        /// The frequency label and input are set before the switch and the drive-strength pair
        /// after it, so every call assigns them. The switch only appends to LocalResources, and
        /// nothing here empties it first, so list order is exactly the order of the Add calls in
        /// the chosen case.
        /// </summary>
        public static void FillResources(string family, ref SettingsRecourceDictionary resources, M_SiT_ProgrammerChannels channel, bool IsOneDriveStrength, bool isFixedFrequency)
        {
            CurrentChannel = channel;

            // All families
            resources.FrequencyTextBlockResource = GetFrequencyTextBlockResource(family);

            // Only one of FixedFrequencyResource and FrequencyResource is assigned per call; the
            // other is left as it was.
            if (isFixedFrequency)
            {
                resources.FixedFrequencyResource = GetFixedFrequencyComboBoxResource();
            }
            else
            {
                resources.FrequencyResource = GetFrequencyResource();
            }

            // The string switch is exact and case-sensitive; for example, "sit9120" falls through
            // to default.
            switch (family)
            {
                #region SiT_Programmer_External
                // Trace for SiT9120: signaling type, stability, temperature range, supply voltage,
                // package size, feature pin, giving six list boxes.
                case "SiT9120":
                case "SiT9121":
                case "SiT9122":
                case "SiT9156":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());

                        break;
                    }

                // Same shape as the group above, but output drive type takes the first slot
                // instead of signaling type.
                case "SiT5701":
                case "SiT5702":
                case "SiT5711":
                case "SiT5712":
                    {
                        resources.LocalResources.Add(GetDriveTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());

                        break;
                    }
                #endregion
                #region SiT_Programmer_New
                // The base four come first here, followed by drive type, feature pin, pull range,
                // device address and special feature, giving nine list boxes.
                case "SiT5146":
                case "SiT5147":
                case "SiT5346":
                case "SiT5347":
                case "SiT5348":
                case "SiT5349":
                    {
                        FillBaseResources(ref resources);
                        resources.LocalResources.Add(GetDriveTypeResource());
                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        resources.LocalResources.Add(GetDeviceAddressResource());
                        resources.LocalResources.Add(GetSpecialFeatureResource());

                        break;
                    }

                // Same order as the previous group without special feature, giving eight list
                // boxes.
                case "SiT5155":
                case "SiT5156":
                case "SiT5157":
                case "SiT5356":
                case "SiT5357":
                case "SiT5358":
                case "SiT5359":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetDriveTypeResource());
                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        resources.LocalResources.Add(GetDeviceAddressResource());

                        break;
                    }
                #endregion
                #region SiT_Programmer_Clock
                // Like the external group's signaling-type layout, with special feature appended
                // after feature pin.
                case "SiT9346":
                case "SiT9347":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpecialFeatureResource());

                        break;
                    }

                case "SiT9365":
                case "SiT9366":
                case "SiT9367":
                case "SiT9386":
                case "SiT9387":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        break;
                    }

                // Signaling type first, then the base four, then feature pin, pull range and
                // special feature, giving eight list boxes.
                case "SiT3342":
                case "SiT3343":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        resources.LocalResources.Add(GetSpecialFeatureResource());

                        break;
                    }

                // Same as the group above without special feature.
                case "SiT3372":
                case "SiT3373":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());

                        break;
                    }
                #endregion
                #region SiT_Programmer_TCXO
                // Revision letter takes the first slot, ahead of the base four, and feature pin
                // comes last, giving six list boxes.
                case "SiT1408":
                case "SiT1409":
                case "SiT1418":
                case "SiT1419":
                case "SiT1420":
                case "SiT1421":
                case "SiT1424":
                case "SiT1425":
                case "SiT1602":
                case "SiT1603":
                case "SiT1604":
                case "SiT1618":
                case "SiT2001":
                case "SiT2002":
                case "SiT2018":
                case "SiT2019":
                case "SiT2020":
                case "SiT2021":
                case "SiT2024":
                case "SiT2025":
                case "SiT8008":
                case "SiT8009":
                case "SiT8918":
                case "SiT8919":
                case "SiT8920":
                case "SiT8921":
                case "SiT8924":
                case "SiT8925":
                case "SiT9201":
                case "SiT8021":
                    {
                        resources.LocalResources.Add(GetRevisionLetterOptionResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        break;
                    }

                // The same six as the group above plus special feature at the end.
                case "SiT2041":
                case "SiT2044":
                case "SiT8944":
                case "SiT8945":
                    {
                        resources.LocalResources.Add(GetRevisionLetterOptionResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpecialFeatureResource());
                        break;
                    }

                // These are the four Hz families from GetFrequencyTextBlockResource; they get
                // revision letter and the base four, but no feature pin.
                case "SiT1569":
                case "SiT1576":
                case "SiT1579":
                case "SiT1581":
                    {
                        resources.LocalResources.Add(GetRevisionLetterOptionResource());

                        FillBaseResources(ref resources);

                        break;
                    }

                // No family-specific list box comes before the base four; only feature pin
                // follows, giving five.
                case "SiT8002":
                case "SiT8003":
                case "SiT8004":
                case "SiT8102":
                case "SiT8103":
                case "SiT8208":
                case "SiT8209":
                case "SiT8225":
                case "SiT8256":
                case "SiT8503":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        break;
                    }

                // Pull range follows the base four, with no feature pin.
                case "SiT3700":
                case "SiT3701":
                case "SiT3800":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetVCMOResource());
                        break;
                    }

                // Feature pin, then pull range, after the base four.
                case "SiT3807":
                case "SiT3808":
                case "SiT3809":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        break;
                    }

                // Signaling type is added first, followed by the base four, then feature pin and
                // pull range.
                case "SiT3821":
                case "SiT3822":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        break;
                    }
                #endregion
                #region SiT_Programmer_Osc
                // Spread option follows feature pin, with no spread type list.
                case "SiT9001":
                case "SiT9003":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpreadOptionResource());
                        break;
                    }

                // Spread type is placed before spread option, so the list shows type and then
                // percentage.
                case "SiT9005":
                case "SiT9025":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpreadTypeResource());
                        resources.LocalResources.Add(GetSpreadOptionResource());
                        break;
                    }

                // The same as the group above with special feature appended, giving eight list
                // boxes.
                case "SiT9045":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpreadTypeResource());
                        resources.LocalResources.Add(GetSpreadOptionResource());
                        resources.LocalResources.Add(GetSpecialFeatureResource());
                        break;
                    }

                // Swing and pull range follow the base four, with no feature pin.
                case "SiT3702":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetSwingResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        break;
                    }

                // Signaling type first, with swing after feature pin.
                case "SiT9102":
                case "SiT9107":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSwingResource());
                        break;
                    }

                // Both spread option and swing follow feature pin, giving eight list boxes.
                case "SiT9002":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());

                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetSpreadOptionResource());
                        resources.LocalResources.Add(GetSwingResource());
                        break;
                    }

                // Only the frequency option follows the base four, with no feature pin.
                case "SiT8033":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFrequencySelectOptionResource());
                        break;
                    }

                // Feature pin, pull range and device address follow the base four.
                case "SiT3907":
                    {
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        resources.LocalResources.Add(GetDeviceAddressResource());
                        break;
                    }

                // The same as SiT3907 with signaling type placed first.
                case "SiT3921":
                case "SiT3922":
                    {
                        resources.LocalResources.Add(GetSignalingTypeResource());
                        FillBaseResources(ref resources);

                        resources.LocalResources.Add(GetFeaturePinResource());
                        resources.LocalResources.Add(GetVCMOResource());
                        resources.LocalResources.Add(GetDeviceAddressResource());
                        break;
                    }
                #endregion
                // For an unlisted name nothing is appended and Clear runs after the frequency
                // label and input have already been assigned; the drive-strength pair below is
                // still assigned afterwards.
                default:
                    resources.Clear();
                    break;
            }

            // Both drive-strength controls take the same IsOneDriveStrength flag, so they are
            // always hidden or shown as a pair.
            resources.DriveStrengthTextBlockResource = GetDriveStrengthTextBlockResource(IsOneDriveStrength);
            resources.DriveStrengthResource = GetDriveStrengthResource(IsOneDriveStrength);
        }
    }
}
