/*
 * Extends the simple checker with hole lists per temperature range, keyed by the range key string,
 * and answers lookups from the content's selected range.
 */
using System.Collections.Generic;
using LibraryCore;
using USBEngine.Enums;

namespace TimeMachine.Helpers.FrequencyHoles
{
    public class ComplexTemperatureFrequencyHolesChecker : SimpleFrequencyHolesChecker
    {
        public Dictionary<string, List<KeyValuePair<double, double>>> FrequencyHoles;

        /// <summary>
        /// Picks the list of the selected temperature range.
        /// </summary>
        public override List<KeyValuePair<double, double>> GetFrequencyHolesList(IBehaviour content)
        {
            // The indexer throws KeyNotFoundException when the selected range key has no entry.
            return FrequencyHoles[content.SelectedTemperatureRange.Key];
        }
    }
}
