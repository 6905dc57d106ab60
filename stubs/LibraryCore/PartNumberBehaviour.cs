// Stand-in for the part-number engine (LibraryCore), which ships with the vendor's tools and is not
// served by any registry. One plain model serves every family: a few options per list, read from a
// part number, written back to one, and turned into the strings sent to the programmer.
//
// Part-number layout (positions count from 0), e.g. SiT8008AI-12-33E-25.000000:
//   [0..6]   family; the generic default "Oscillators" is longer, so a family is read as the first
//            segment less its last two characters
//   [7]      revision letter     A, B
//   [8]      temperature range   I -40 to 85 °C, E -40 to 105 °C, M -55 to 125 °C
//   [9]      '-'
//   [10]     signalling type     1 LVCMOS, L LVPECL, D LVDS, H HCSL
//   [11]     package size        1 2.0 x 1.6 mm, 2 2.5 x 2.0 mm, 3 3.2 x 2.5 mm
//   [12]     '-'
//   [13..14] supply voltage      33, 25, 18
//   [15]     feature pin         E output enable, S standby, N no connect
//   [16]     '-'
//   then, only when one of them differs from its default (the first option), ten option codes and
//            a '-', in this order: frequency stability, spread option, spread type, swing, pull
//            range, frequency option, device address, special feature, drive type, drive strength
//   last     the frequency, six decimals (MHz; Hz where the frequency box says so)
// A string with a '-' is read as a part number; any other string is a family name with defaults.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace LibraryCore
{
	/// <summary>
	/// Part-number model of one family. Option lists hold Key = code in the part number, Value = text.
	/// </summary>
	public class PartNumberBehaviour : IBehaviour, INotifyPropertyChanged
	{
		/// <summary>
		/// Lists in part-number order; the first six sit at fixed positions, the rest form the
		/// option segment.
		/// </summary>
		private static readonly string[] ListNames =
		{
			"RevisionLetter", "TemperatureRange", "SignallingType", "PackageSize", "SupplyVoltage", "FeaturePin",
			"FrequencyStability", "SpreadOption", "SpreadType", "Swing", "VCMO", "FrequencySelect", "DeviceAddress", "SpecialFeature", "DriveType", "DriveStrength"
		};

		private const int FixedListCount = 6;

		private const string DefaultFrequency = "25.000000";

		private static readonly Dictionary<string, List<KeyValuePair<string, string>>> Options = new Dictionary<string, List<KeyValuePair<string, string>>>
		{
			{ "RevisionLetter", Pairs("A", "Rev. A", "B", "Rev. B") },
			{ "TemperatureRange", Pairs("I", "-40 to 85 °C", "E", "-40 to 105 °C", "M", "-55 to 125 °C") },
			{ "SignallingType", Pairs("1", "LVCMOS", "L", "LVPECL", "D", "LVDS", "H", "HCSL") },
			{ "PackageSize", Pairs("1", "2.0 x 1.6 mm", "2", "2.5 x 2.0 mm", "3", "3.2 x 2.5 mm") },
			{ "SupplyVoltage", Pairs("33", "3.3 V", "25", "2.5 V", "18", "1.8 V") },
			{ "FeaturePin", Pairs("E", "Output enable", "S", "Standby", "N", "No connect") },
			{ "FrequencyStability", Pairs("1", "±20 ppm", "2", "±25 ppm", "3", "±50 ppm") },
			{ "SpreadOption", Pairs("1", "0.25 %", "2", "0.5 %", "3", "1 %") },
			{ "SpreadType", Pairs("C", "Center", "D", "Down") },
			{ "Swing", Pairs("F", "Full swing", "R", "Reduced swing") },
			{ "VCMO", Pairs("1", "±50 ppm", "2", "±100 ppm", "3", "±200 ppm") },
			{ "FrequencySelect", Pairs("S", "Single frequency", "D", "Two frequencies") },
			{ "DeviceAddress", Pairs("0", "0x60", "1", "0x62") },
			{ "SpecialFeature", Pairs("0", "None", "1", "Enabled") },
			{ "DriveType", Pairs("C", "LVCMOS", "S", "Clipped sine") },
			{ "DriveStrength", Pairs("1", "Low", "2", "Standard", "3", "High") }
		};

		private static readonly string DefaultOptionCodes = string.Concat(ListNames.Skip(FixedListCount).Select(name => Options[name][0].Key));

		private readonly Dictionary<string, KeyValuePair<string, string>> _selected = new Dictionary<string, KeyValuePair<string, string>>();
		private readonly List<Exception> _parseErrors = new List<Exception>();
		private string _frequencyStr;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A string with a '-' is parsed as a part number; any other is a family name, given defaults.
		/// </summary>
		public PartNumberBehaviour(string familyOrPartnumber)
		{
			if (familyOrPartnumber.Contains("-"))
			{
				Parse(familyOrPartnumber);
			}
			else
			{
				Family = familyOrPartnumber;
				Refresh();
			}
		}

		#region IBehaviour
		public string LastError { get; private set; } = string.Empty;

		/// <summary>Codes the last Parse could not read, then an empty or non-numeric frequency.</summary>
		public List<Exception> ContentErrors
		{
			get
			{
				List<Exception> errors = new List<Exception>(_parseErrors);
				if (double.IsNaN(Frequency))
				{
					errors.Add(new FormatException(string.IsNullOrEmpty(FrequencyStr) ? "Frequency is empty." : "Frequency '" + FrequencyStr + "' is not a number."));
				}
				return errors;
			}
		}

		public int DriveStrengthCount { get { return DriveStrength.Count; } }

		/// <summary>No family here offers fixed frequencies.</summary>
		public List<string> FixedFrequency { get; } = new List<string>();

		public string Family { get; private set; }

		public double Frequency
		{
			get
			{
				double frequency;
				return double.TryParse(FrequencyStr, NumberStyles.Float, CultureInfo.InvariantCulture, out frequency) ? frequency : double.NaN;
			}
		}

		public void Parse(string partnumber)
		{
			SetDefaults();
			string[] segments = partnumber.Split('-');
			if ((segments.Length != 4 && segments.Length != 5) || segments[0].Length < 3 || segments[1].Length != 2 || segments[2].Length != 3
				|| (segments.Length == 5 && segments[3].Length != DefaultOptionCodes.Length))
			{
				Family = partnumber.Length > 7 ? partnumber.Substring(0, 7) : partnumber;
				_parseErrors.Add(new FormatException("'" + partnumber + "' is not a part number like SiT8008AI-12-33E-25.000000."));
			}
			else
			{
				Family = segments[0].Substring(0, segments[0].Length - 2);
				string codes = segments[0].Substring(Family.Length) + segments[1] + segments[2] + (segments.Length == 5 ? segments[3] : DefaultOptionCodes);
				int position = 0;
				foreach (string name in ListNames)
				{
					string code = codes.Substring(position, Options[name][0].Key.Length);
					position += code.Length;
					KeyValuePair<string, string> option = Options[name].FirstOrDefault(o => o.Key == code);
					if (option.Key == null)
					{
						_parseErrors.Add(new FormatException("Unknown " + name + " code '" + code + "' in " + partnumber + "."));
					}
					else
					{
						_selected[name] = option;
					}
				}
				_frequencyStr = segments[segments.Length - 1];
			}
			LastError = _parseErrors.Count > 0 ? _parseErrors[0].Message : string.Empty;
			NotifyPropertyChanged(string.Empty);
		}

		public string Generate()
		{
			string optionCodes = Codes(FixedListCount, ListNames.Length - FixedListCount);
			return Family + Codes(0, 2) + "-" + Codes(2, 2) + "-" + Codes(4, 2) + "-" + (optionCodes == DefaultOptionCodes ? "" : optionCodes + "-") + FrequencyText;
		}

		public string GetProgramParameters()
		{
			return "Program;" + Parameters();
		}

		public string GetVerifyParameters()
		{
			return "Verify;" + Parameters();
		}

		/// <summary>Fails while ContentErrors holds any error; LastError tells the first.</summary>
		public bool ValidateContent()
		{
			List<Exception> errors = ContentErrors;
			LastError = errors.Count == 0 ? string.Empty : errors[0].Message;
			return errors.Count == 0;
		}

		public void Refresh()
		{
			SetDefaults();
			LastError = string.Empty;
			NotifyPropertyChanged(string.Empty);
		}
		#endregion

		#region Frequency
		/// <summary>The frequency box's text, as typed.</summary>
		public string FrequencyStr
		{
			get { return _frequencyStr; }
			set
			{
				_frequencyStr = value;
				NotifyPropertyChanged("FrequencyStr");
				NotifyPropertyChanged("FrequencyBackground");
			}
		}

		/// <summary>Pink while the frequency text is not a number.</summary>
		public Brush FrequencyBackground
		{
			get { return double.IsNaN(Frequency) ? Brushes.LightPink : Brushes.White; }
		}
		#endregion

		#region Option lists and selections
		public List<KeyValuePair<string, string>> RevisionLetter { get { return Options["RevisionLetter"]; } }
		public KeyValuePair<string, string> SelectedRevisionLetter { get { return _selected["RevisionLetter"]; } set { Select("RevisionLetter", value); } }
		public List<KeyValuePair<string, string>> TemperatureRange { get { return Options["TemperatureRange"]; } }
		public KeyValuePair<string, string> SelectedTemperatureRange { get { return _selected["TemperatureRange"]; } set { Select("TemperatureRange", value); } }
		public List<KeyValuePair<string, string>> SignallingType { get { return Options["SignallingType"]; } }
		public KeyValuePair<string, string> SelectedSignallingType { get { return _selected["SignallingType"]; } set { Select("SignallingType", value); } }
		public List<KeyValuePair<string, string>> PackageSize { get { return Options["PackageSize"]; } }
		public KeyValuePair<string, string> SelectedPackageSize { get { return _selected["PackageSize"]; } set { Select("PackageSize", value); } }
		public List<KeyValuePair<string, string>> SupplyVoltage { get { return Options["SupplyVoltage"]; } }
		public KeyValuePair<string, string> SelectedSupplyVoltage { get { return _selected["SupplyVoltage"]; } set { Select("SupplyVoltage", value); } }
		public List<KeyValuePair<string, string>> FeaturePin { get { return Options["FeaturePin"]; } }
		public KeyValuePair<string, string> SelectedFeaturePin { get { return _selected["FeaturePin"]; } set { Select("FeaturePin", value); } }
		public List<KeyValuePair<string, string>> FrequencyStability { get { return Options["FrequencyStability"]; } }
		public KeyValuePair<string, string> SelectedFrequencyStability { get { return _selected["FrequencyStability"]; } set { Select("FrequencyStability", value); } }
		public List<KeyValuePair<string, string>> SpreadOption { get { return Options["SpreadOption"]; } }
		public KeyValuePair<string, string> SelectedSpreadOption { get { return _selected["SpreadOption"]; } set { Select("SpreadOption", value); } }
		public List<KeyValuePair<string, string>> SpreadType { get { return Options["SpreadType"]; } }
		public KeyValuePair<string, string> SelectedSpreadType { get { return _selected["SpreadType"]; } set { Select("SpreadType", value); } }
		public List<KeyValuePair<string, string>> Swing { get { return Options["Swing"]; } }
		public KeyValuePair<string, string> SelectedSwing { get { return _selected["Swing"]; } set { Select("Swing", value); } }
		public List<KeyValuePair<string, string>> VCMO { get { return Options["VCMO"]; } }
		public KeyValuePair<string, string> SelectedVCMO { get { return _selected["VCMO"]; } set { Select("VCMO", value); } }
		public List<KeyValuePair<string, string>> FrequencySelect { get { return Options["FrequencySelect"]; } }
		public KeyValuePair<string, string> SelectedFrequencySelect { get { return _selected["FrequencySelect"]; } set { Select("FrequencySelect", value); } }
		public List<KeyValuePair<string, string>> DeviceAddress { get { return Options["DeviceAddress"]; } }
		public KeyValuePair<string, string> SelectedDeviceAddress { get { return _selected["DeviceAddress"]; } set { Select("DeviceAddress", value); } }
		public List<KeyValuePair<string, string>> SpecialFeature { get { return Options["SpecialFeature"]; } }
		public KeyValuePair<string, string> SelectedSpecialFeature { get { return _selected["SpecialFeature"]; } set { Select("SpecialFeature", value); } }
		public List<KeyValuePair<string, string>> DriveType { get { return Options["DriveType"]; } }
		public KeyValuePair<string, string> SelectedDriveType { get { return _selected["DriveType"]; } set { Select("DriveType", value); } }
		/// <summary>Shown by Key in a combo box.</summary>
		public List<KeyValuePair<string, string>> DriveStrength { get { return Options["DriveStrength"]; } }
		public KeyValuePair<string, string> SelectedDriveStrength { get { return _selected["DriveStrength"]; } set { Select("DriveStrength", value); } }
		#endregion

		#region private methods
		private static List<KeyValuePair<string, string>> Pairs(params string[] codesAndTexts)
		{
			List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < codesAndTexts.Length; i += 2)
			{
				pairs.Add(new KeyValuePair<string, string>(codesAndTexts[i], codesAndTexts[i + 1]));
			}
			return pairs;
		}

		private void SetDefaults()
		{
			_parseErrors.Clear();
			foreach (string name in ListNames)
			{
				_selected[name] = Options[name][0];
			}
			_frequencyStr = DefaultFrequency;
		}

		private void Select(string name, KeyValuePair<string, string> option)
		{
			_selected[name] = option;
			NotifyPropertyChanged("Selected" + name);
		}

		private string Codes(int first, int count)
		{
			return string.Concat(ListNames.Skip(first).Take(count).Select(name => _selected[name].Key));
		}

		/// <summary>Six decimals when the text is a number, else the text as typed.</summary>
		private string FrequencyText
		{
			get { return double.IsNaN(Frequency) ? FrequencyStr : Frequency.ToString("0.000000", CultureInfo.InvariantCulture); }
		}

		private string Parameters()
		{
			return "Family=" + Family + ";" + string.Join(";", ListNames.Select(name => name + "=" + _selected[name].Key)) + ";Frequency=" + FrequencyText;
		}

		private void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
