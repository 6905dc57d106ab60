/*
 * Supplies frequency-hole ranges per spread option by replacing the base checker's list lookup
 * with a dictionary keyed by spread-option key.
 */
using System.Collections.Generic;
using LibraryCore;

namespace TimeMachine.Helpers.FrequencyHoles
{
    public class ComplexSpreadFrequencyHolesContainerForSiT9367 : SimpleFrequencyHolesChecker
    {
        public Dictionary<string, List<KeyValuePair<double, double>>> FrequencyHoles;

        /// <summary>
        /// Picks the list of the selected spread option.
        /// </summary>
        public override List<KeyValuePair<double, double>> GetFrequencyHolesList(IBehaviour content)
        {
            // Throws KeyNotFoundException when the selected option's key has no entry, and throws
            // NullReferenceException while FrequencyHoles is unassigned.
            return FrequencyHoles[content.SelectedSpreadOption.Key];
        }
    }
}
