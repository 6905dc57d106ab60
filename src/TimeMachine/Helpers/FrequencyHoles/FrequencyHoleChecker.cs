using System.Collections.Generic;
using LibraryCore;
using TimeMachine.Base.Interfaces;
using TimeMachine.Helpers.FrequencyHoles;

namespace TimeMachine.Helpers
{
    /// <summary>
    /// Tells whether a configuration falls in a frequency hole of its family. A family missing from
    /// the map has no holes.
    /// </summary>
    public static class FrequencyHoleChecker
    {
        /// <summary>
        /// Temperature codes: I (-40 to 85 °C) has no holes; E (-40 to 105 °C) and M (-55 to 125 °C)
        /// take the extended-industrial and the military automotive tables.
        /// </summary>
        private static readonly IFrequencyHolesChecker AutomotiveChecker = new ComplexTemperatureFrequencyHolesChecker
        {
            FrequencyHoles = new Dictionary<string, List<KeyValuePair<double, double>>>
            {
                { "I", new List<KeyValuePair<double, double>>() },
                { "E", FrequencyHolesDefinition._ExtendedIndustrial_AutomotiveFrequecnyHoles },
                { "M", FrequencyHolesDefinition._Military_AutomotiveFrequecnyHoles }
            }
        };

        /// <summary>
        /// Which family uses which checker. The differential SiT9120–SiT9122 take _Type1 (holes only
        /// above 200 MHz); the automotive SiT8924 and SiT8925 take the temperature checker above.
        /// Spread codes 1, 2, 3 are 0.25 %, 0.5 % and 1 %; each picks the table whose comment pairs
        /// it with that factor (× 1.0025, × 1.005, × 1.01): SiT9002 the scaled N tables, SiT9367 the
        /// scaled H tables, SiT9387 their H base tables.
        /// </summary>
        private static readonly Dictionary<string, IFrequencyHolesChecker> Checkers = new Dictionary<string, IFrequencyHolesChecker>
        {
            { "SiT9120", new SimpleFrequencyHolesChecker(FrequencyHolesDefinition._Type1FrequencyHoles) },
            { "SiT9121", new SimpleFrequencyHolesChecker(FrequencyHolesDefinition._Type1FrequencyHoles) },
            { "SiT9122", new SimpleFrequencyHolesChecker(FrequencyHolesDefinition._Type1FrequencyHoles) },
            { "SiT8924", AutomotiveChecker },
            { "SiT8925", AutomotiveChecker },
            {
                "SiT9002", new ComplexSpreadFrequencyHolesContainerForSiT9002
                {
                    FrequencyHoles = new Dictionary<string, List<KeyValuePair<double, double>>>
                    {
                        { "1", FrequencyHolesDefinition._NType6DependingOnSpread },
                        { "2", FrequencyHolesDefinition._NType5DependingOnSpread },
                        { "3", FrequencyHolesDefinition._NType4DependingOnSpread }
                    }
                }
            },
            {
                "SiT9367", new ComplexSpreadFrequencyHolesContainerForSiT9367
                {
                    FrequencyHoles = new Dictionary<string, List<KeyValuePair<double, double>>>
                    {
                        { "1", FrequencyHolesDefinition._HType5DependingOnSpread },
                        { "2", FrequencyHolesDefinition._HType6DependingOnSpread },
                        { "3", FrequencyHolesDefinition._HType7DependingOnSpread }
                    }
                }
            },
            {
                "SiT9387", new ComplexSpreadFrequencyHolesContainerForSiT9387
                {
                    FrequencyHoles = new Dictionary<string, List<KeyValuePair<double, double>>>
                    {
                        { "1", FrequencyHolesDefinition._HType1DependingOnSpread },
                        { "2", FrequencyHolesDefinition._HType2DependingOnSpread },
                        { "3", FrequencyHolesDefinition._HType3DependingOnSpread }
                    }
                }
            }
        };

        /// <summary>
        /// True when the content's frequency lies in a hole of its family's checker.
        /// </summary>
        public static bool CheckFrequencyHole(IBehaviour content)
        {
            IFrequencyHolesChecker checker;
            return Checkers.TryGetValue(content.Family, out checker) && checker.CheckHoles(content);
        }
    }
}
