using System.Collections.Generic;
using System.Linq;
using LibraryCore;
using TimeMachine.Base.Interfaces;

namespace TimeMachine.Helpers.FrequencyHoles
{
    /// <summary>
    /// Checks the frequency against one list of FrequencyHolesDefinition. Both bounds of a range
    /// belong to the hole, as the table comments read.
    /// </summary>
    public class SimpleFrequencyHolesChecker : IFrequencyHolesChecker
    {
        private readonly List<KeyValuePair<double, double>> _frequencyHoles;

        /// <summary>
        /// For the complex checkers, which pick their list in GetFrequencyHolesList.
        /// </summary>
        public SimpleFrequencyHolesChecker()
        {
        }

        public SimpleFrequencyHolesChecker(List<KeyValuePair<double, double>> frequencyHoles)
        {
            _frequencyHoles = frequencyHoles;
        }

        public bool CheckHoles(IBehaviour content)
        {
            return GetFrequencyHolesList(content).Any(hole => content.Frequency >= hole.Key && content.Frequency <= hole.Value);
        }

        public virtual List<KeyValuePair<double, double>> GetFrequencyHolesList(IBehaviour content)
        {
            return _frequencyHoles;
        }
    }
}
