using System.Collections.Generic;

namespace TimeMachine.Helpers.FrequencyHoles
{
    public class ComplexSpreadFrequencyHolesContainerForSiT9367 : SimpleFrequencyHolesChecker
    {
        public Dictionary<string, List<KeyValuePair<double, double>>> FrequencyHoles;
    }
}
