using System.Collections.Generic;
using LibraryCore;
using TimeMachine.Entities.FrequencyHoles;
using USBEngine.Enums;

namespace TimeMachine.Helpers.FrequencyHoles
{
    public class ComplexTemperatureFrequencyHolesChecker : SimpleFrequencyHolesChecker
    {
        /// <summary>
        /// Because this is a field rather than a property, replacing it raises no change
        /// notification.
        /// </summary>
        public Dictionary<string, List<KeyValuePair<double, double>>> FrequencyHoles;
    }
}
