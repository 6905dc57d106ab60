/*
 * Contract for frequency-hole checks: a yes/no check on an IBehaviour and the list of frequency
 * ranges it uses.
 */
using System.Collections.Generic;
using LibraryCore;

namespace TimeMachine.Base.Interfaces
{
    public interface IFrequencyHolesChecker
    {
        bool CheckHoles(IBehaviour content);
        List<KeyValuePair<double, double>> GetFrequencyHolesList(IBehaviour content);
    }
}
