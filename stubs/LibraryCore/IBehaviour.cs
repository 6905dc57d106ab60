// Stand-in for the part-number engine's contract (LibraryCore). The engine itself ships with the
// vendor's tools and is not served by any registry.
using System;
using System.Collections.Generic;

namespace LibraryCore
{
	/// <summary>
	/// One product family's part-number model: its option lists, the selections and the frequency.
	/// </summary>
	public interface IBehaviour
	{
		/// <summary>Last message the engine produced, empty when none.</summary>
		string LastError { get; }

		/// <summary>Problems found in the current selections and frequency.</summary>
		List<Exception> ContentErrors { get; }

		int DriveStrengthCount { get; }

		/// <summary>Frequencies a fixed-frequency family offers; empty for others.</summary>
		List<string> FixedFrequency { get; }

		/// <summary>Product family, the part number's first 7 characters (or "Oscillators").</summary>
		string Family { get; }

		/// <summary>The frequency text as a number; NaN when it is empty or not a number.</summary>
		double Frequency { get; }

		/// <summary>Selected spread option: Key = the code in the part number, Value = its text.</summary>
		KeyValuePair<string, string> SelectedSpreadOption { get; }

		/// <summary>Selected temperature range: Key = the code in the part number, Value = its text.</summary>
		KeyValuePair<string, string> SelectedTemperatureRange { get; }

		/// <summary>Fills the selections and the frequency from a part number.</summary>
		void Parse(string partnumber);

		/// <summary>Builds the part number from the selections and the frequency.</summary>
		string Generate();

		string GetProgramParameters();

		string GetVerifyParameters();

		bool ValidateContent();

		/// <summary>Resets the selections and the frequency to the family's defaults.</summary>
		void Refresh();
	}
}
