/*
 * Frequency-hole checker that keeps a separate list of frequency ranges for each spread option
 * key. It returns the list for the option the content has selected, and inherits everything else
 * from SimpleFrequencyHolesChecker.
 */
using System.Collections.Generic;
using LibraryCore;
using TimeMachine.Base.Interfaces;


namespace TimeMachine.Helpers.FrequencyHoles
{
	public class ComplexSpreadFrequencyHolesContainerForSiT9002 : SimpleFrequencyHolesChecker
    {
        public Dictionary<string, List<KeyValuePair<double, double>>> FrequencyHoles;

        /// <summary>
        /// Picks the list of the selected spread option.
        /// </summary>
        public override List<KeyValuePair<double, double>> GetFrequencyHolesList(IBehaviour content)
        {
            // FrequencyHoles must be filled before this is called; a selected option key missing
            // from it throws KeyNotFoundException.
            return FrequencyHoles[content.SelectedSpreadOption.Key];
        }

    }
}
