/*
 * Holds fixed tables of numeric ranges. Each table is a public static List of KeyValuePair<double,
 * double>, and in every pair the Key is the smaller number and the Value the larger, so each pair
 * reads as a lower and an upper end. The field initializers build every list once, before the
 * class's static members are first used. Nothing here reads or tests them: callers pick a list by
 * its field name and compare their own values against its pairs. Within each list the pairs run in
 * ascending order without overlapping. Several lists hold the same pairs as another list, or
 * another list's bounds multiplied by a fixed factor.
 */
using System.Collections.Generic;

namespace TimeMachine.Helpers.FrequencyHoles
{
    /// <summary>
    /// The class declares only static fields, with no methods or constructors, so instances of it
    /// carry no state. The fields are public and not readonly, so every caller shares the same list
    /// objects. Reassigning a field, or calling Add or Remove on a list, changes what every other
    /// reader of that list sees for the rest of the process.
    /// </summary>
    public class FrequencyHolesDefinition
    {
        /// <summary>
        /// Four ranges whose bounds sit one millionth inside whole numbers. For example, 209.000001
        /// to 210.999999 means a test that includes both ends still leaves 209 and 211 themselves
        /// outside. The ranges leave wide gaps between them, such as 210.999999 to 251.000001, and
        /// the widest pair, 314.000001 to 422.999999, spans almost 109.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type1FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(209.000001,210.999999),
            new KeyValuePair<double, double>(251.000001,263.999999),
            new KeyValuePair<double, double>(314.000001,422.999999),
            new KeyValuePair<double, double>(502.000001,527.999999)
        };

        /// <summary>
        /// Nineteen ranges whose bounds carry no millionth offset, so 1.046 and 1.068 are
        /// themselves the ends of the first range. Widths grow along the list, from 0.022 in the
        /// first pair to 129 in the last (610.01 to 739.01). Each pair lies inside the pair at the
        /// same position in _HType1DependingOnSpread, which also has nineteen entries.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type2FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.046, 1.068),
            new KeyValuePair<double, double>(1.196, 1.22),
            new KeyValuePair<double, double>(1.394, 1.424),
            new KeyValuePair<double, double>(2.09, 2.138),
            new KeyValuePair<double, double>(4.18, 4.27),
            new KeyValuePair<double, double>(8.37, 8.55),
            new KeyValuePair<double, double>(16.73, 17.09),
            new KeyValuePair<double, double>(33.45, 34.2),
            new KeyValuePair<double, double>(66.91, 68.41),
            new KeyValuePair<double, double>(133.91, 136.81),
            new KeyValuePair<double, double>(160.71, 164.11),
            new KeyValuePair<double, double>(200.91, 205.21),
            new KeyValuePair<double, double>(229.61, 234.51),
            new KeyValuePair<double, double>(267.91, 273.61),
            new KeyValuePair<double, double>(321.41, 328.31),
            new KeyValuePair<double, double>(401.81, 410.41),
            new KeyValuePair<double, double>(457.51, 492.61),
            new KeyValuePair<double, double>(535.81, 547.31),
            new KeyValuePair<double, double>(610.01, 739.01)
        };

        /// <summary>
        /// Eight ranges between 61.223 and 98.679. Each lies inside one range of
        /// _Military_AutomotiveFrequecnyHoles; for example, 69.796 to 70.485 sits inside 69.24 to
        /// 70.827. Three of them (91.834 to 92.155, 94.249 to 94.43 and 94.875 to 94.994) all fall
        /// within the single military range 91.834 to 95.474. _Type6FrequencyHoles holds the same
        /// eight pairs in a separate list object, so editing one list leaves the other unchanged.
        /// </summary>
        public static List<KeyValuePair<double, double>> _ExtendedIndustrial_AutomotiveFrequecnyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(61.223,61.674),
            new KeyValuePair<double, double>(69.796,70.485),
            new KeyValuePair<double, double>(79.063,79.162),
            new KeyValuePair<double, double>(81.428,82.232),
            new KeyValuePair<double, double>(91.834,92.155),
            new KeyValuePair<double, double>(94.249,94.43),
            new KeyValuePair<double, double>(94.875,94.994),
            new KeyValuePair<double, double>(97.714,98.679),
        };
        /// <summary>
        /// Eight ranges covering those of _ExtendedIndustrial_AutomotiveFrequecnyHoles more widely.
        /// Two very narrow ranges appear here but have no counterpart in that list: 80.16 to 80.174
        /// (0.014 wide) and 96.192 to 96.209 (0.017 wide). _Type8FrequencyHoles repeats these eight
        /// pairs in its own list object, so the two must be edited together to stay equal.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Military_AutomotiveFrequecnyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(61.223,61.974),
            new KeyValuePair<double, double>(69.24,70.827),
            new KeyValuePair<double, double>(78.715,79.561),
            new KeyValuePair<double, double>(80.16,80.174),
            new KeyValuePair<double, double>(80.78,82.632),
            new KeyValuePair<double, double>(91.834,95.474),
            new KeyValuePair<double, double>(96.192,96.209),
            new KeyValuePair<double, double>(96.936,99.158),
        };



        /// <summary>
        /// Four short ranges between 117.811 and 123.348, written with three decimals and no
        /// millionth offset. The widest is 122.142 to 122.705 at 0.563, and values between
        /// neighbours, such as 118.038 to 118.594, fall in none of them.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type5FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(117.811,118.038),
            new KeyValuePair<double, double>(118.594,118.743),
            new KeyValuePair<double, double>(122.142,122.705),
            new KeyValuePair<double, double>(123.022,123.348)
        };

        /// <summary>
        /// The same eight pairs, in the same order, as
        /// _ExtendedIndustrial_AutomotiveFrequecnyHoles. The trailing comma after the last pair is
        /// allowed in a C# collection initializer and adds no entry.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type6FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(61.223,61.674),
            new KeyValuePair<double, double>(69.796,70.485),
            new KeyValuePair<double, double>(79.063,79.162),
            new KeyValuePair<double, double>(81.428,82.232),
            new KeyValuePair<double, double>(91.834,92.155),
            new KeyValuePair<double, double>(94.249,94.43),
            new KeyValuePair<double, double>(94.875,94.994),
            new KeyValuePair<double, double>(97.714,98.679),
        };

        /// <summary>
        /// Three ranges near 120 to 124. The first, 120.239 to 120.262, is only 0.023 wide, while
        /// the last spans 121.601 to 123.948. The same three pairs close _Type9FrequencyHoles.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type7FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.239, 120.262),
            new KeyValuePair<double, double>(121.17, 121.243),
            new KeyValuePair<double, double>(121.601, 123.948)
        };

        /// <summary>
        /// The same eight pairs as _Military_AutomotiveFrequecnyHoles, kept in a separate list
        /// object, so a change to either list is not seen through the other.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type8FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(61.223,61.974),
            new KeyValuePair<double, double>(69.24,70.827),
            new KeyValuePair<double, double>(78.715,79.561),
            new KeyValuePair<double, double>(80.16,80.174),
            new KeyValuePair<double, double>(80.78,82.632),
            new KeyValuePair<double, double>(91.834,95.474),
            new KeyValuePair<double, double>(96.192,96.209),
            new KeyValuePair<double, double>(96.936,99.158),
        };

        /// <summary>
        /// Opens with 115.194001 to 119.342 and then repeats the three pairs of
        /// _Type7FrequencyHoles. Only the lower end of the first range carries the millionth
        /// offset. Under a test that includes both ends, exactly 115.194 is therefore outside while
        /// exactly 119.342 is inside.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type9FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(115.194001, 119.342),
            new KeyValuePair<double, double>(120.239,120.262),
            new KeyValuePair<double, double>(121.17,121.243),
            new KeyValuePair<double, double>(121.601,123.948)
        };

        /// <summary>
        /// A single range, 189.000001 to 199.999999. Like _Type1FrequencyHoles it stops one
        /// millionth short of the whole numbers 189 and 200, so those two values fall outside under
        /// an inclusive comparison.
        /// </summary>
        public static List<KeyValuePair<double, double>> _Type10FrequencyHoles = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(189.000001,199.999999)
        };









        /// <summary>
        /// Thirty-six ranges from 1.036 up to an exact 220. _NType4DependingOnSpread is this list
        /// with every bound multiplied by 1.01; for example, 1.036 × 1.01 = 1.04636 and 220 × 1.01
        /// = 222.2. The blank line before 56.81 only separates entries. Narrow ranges such as 1.656
        /// to 1.658, 3.314 to 3.318, 13.25 to 13.27 and 53.01 to 53.11 appear here but not in
        /// _NType2DependingOnSpread or _NType3DependingOnSpread.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType1DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.036,1.106),
            new KeyValuePair<double, double>(1.242,1.29),
            new KeyValuePair<double, double>(1.38,1.452),
            new KeyValuePair<double, double>(1.656,1.658),
            new KeyValuePair<double, double>(1.776,1.936),
            new KeyValuePair<double, double>(2.07,2.21),
            new KeyValuePair<double, double>(2.486,2.582),
            new KeyValuePair<double, double>(2.762,2.902),
            new KeyValuePair<double, double>(3.314,3.318),
            new KeyValuePair<double, double>(3.55,3.87),
            new KeyValuePair<double, double>(4.14,4.42),
            new KeyValuePair<double, double>(4.97,5.16),
            new KeyValuePair<double, double>(5.52,5.8),
            new KeyValuePair<double, double>(7.1,7.74),
            new KeyValuePair<double, double>(8.28,8.85),
            new KeyValuePair<double, double>(9.94,10.31),
            new KeyValuePair<double, double>(11.05,11.61),
            new KeyValuePair<double, double>(13.25,13.27),
            new KeyValuePair<double, double>(14.21,15.49),
            new KeyValuePair<double, double>(16.57,17.69),
            new KeyValuePair<double, double>(19.89,20.65),
            new KeyValuePair<double, double>(22.1,23.2),
            new KeyValuePair<double, double>(26.5,26.55),
            new KeyValuePair<double, double>(28.4,30.95),
            new KeyValuePair<double, double>(33.15,35.4),
            new KeyValuePair<double, double>(39.75,41.3),
            new KeyValuePair<double, double>(44.2,46.45),
            new KeyValuePair<double, double>(53.01,53.11),
            
            new KeyValuePair<double, double>(56.81,61.91),
            new KeyValuePair<double, double>(66.31,74.31),
            new KeyValuePair<double, double>(79.51,92.91),
            new KeyValuePair<double, double>(99.41,106.21),
            new KeyValuePair<double, double>(113.61,123.91),
            new KeyValuePair<double, double>(132.61,148.71),
            new KeyValuePair<double, double>(159.11,185.91),
            new KeyValuePair<double, double>(198.91,220)
        };

        /// <summary>
        /// Thirty-one ranges up to an exact 220. They are narrower than the matching ones in
        /// _NType1DependingOnSpread; for example, 1.042 to 1.098 sits inside 1.036 to 1.106, and
        /// 10.0 to 10.25 inside 9.94 to 10.31. _NType5DependingOnSpread is this list scaled by
        /// 1.005: 1.042 × 1.005 = 1.04721 and 220 × 1.005 = 221.1.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType2DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.042,1.098),
            new KeyValuePair<double, double>(1.252,1.28),
            new KeyValuePair<double, double>(1.39,1.44),
            new KeyValuePair<double, double>(1.788,1.92),
            new KeyValuePair<double, double>(2.086,2.194),
            new KeyValuePair<double, double>(2.502,2.562),
            new KeyValuePair<double, double>(2.782,2.882),
            new KeyValuePair<double, double>(3.578,3.842),
            new KeyValuePair<double, double>(4.17,4.39),
            new KeyValuePair<double, double>(5.01,5.12),
            new KeyValuePair<double, double>(5.56,5.76),
            new KeyValuePair<double, double>(7.15,7.68),
            new KeyValuePair<double, double>(8.35,8.78),
            new KeyValuePair<double, double>(10.0,10.25),
            new KeyValuePair<double, double>(11.13,11.53),
            new KeyValuePair<double, double>(14.31,15.37),
            new KeyValuePair<double, double>(16.69,17.57),
            new KeyValuePair<double, double>(19.99,20.5),
            new KeyValuePair<double, double>(22.25,23.05),
            new KeyValuePair<double, double>(28.6,30.75),
            new KeyValuePair<double, double>(33.4,35.1),
            new KeyValuePair<double, double>(40.05,41.0),
            new KeyValuePair<double, double>(44.5,46.1),
            new KeyValuePair<double, double>(57.21,61.41),
            new KeyValuePair<double, double>(66.81,73.71),
            new KeyValuePair<double, double>(80.11,92.21),
            new KeyValuePair<double, double>(100.21,105.41),
            new KeyValuePair<double, double>(114.51,122.91),
            new KeyValuePair<double, double>(133.61,147.51),
            new KeyValuePair<double, double>(160.31,184.41),
            new KeyValuePair<double, double>(200.41,220)
        };

        /// <summary>
        /// Thirty-one ranges up to 220, with the same count and order as _NType2DependingOnSpread.
        /// The sample bounds fall between those of the first two N lists; for example, 1.04 to 1.10
        /// lies between 1.036 to 1.106 and 1.042 to 1.098. _NType6DependingOnSpread is this list
        /// scaled by 1.0025: 1.04 × 1.0025 = 1.0426 and 220 × 1.0025 = 220.55.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType3DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04,1.10),
            new KeyValuePair<double, double>(1.248,1.284),
            new KeyValuePair<double, double>(1.388,1.444),
            new KeyValuePair<double, double>(1.784,1.926),
            new KeyValuePair<double, double>(2.082,2.202),
            new KeyValuePair<double, double>(2.498,2.566),
            new KeyValuePair<double, double>(2.774,2.89),
            new KeyValuePair<double, double>(3.57,3.85),
            new KeyValuePair<double, double>(4.16,4.40),
            new KeyValuePair<double, double>(4.99,5.13),
            new KeyValuePair<double, double>(5.55,5.78),
            new KeyValuePair<double, double>(7.14,7.7),
            new KeyValuePair<double, double>(8.33,8.8),
            new KeyValuePair<double, double>(9.99,10.27),
            new KeyValuePair<double, double>(11.09,11.55),
            new KeyValuePair<double, double>(14.27,15.41),
            new KeyValuePair<double, double>(16.65,17.61),
            new KeyValuePair<double, double>(19.99,20.55),
            new KeyValuePair<double, double>(22.20,23.10),
            new KeyValuePair<double, double>(28.55,30.80),
            new KeyValuePair<double, double>(33.30,35.20),
            new KeyValuePair<double, double>(39.95,41.10),
            new KeyValuePair<double, double>(44.40,46.20),
            new KeyValuePair<double, double>(57.11,61.61),
            new KeyValuePair<double, double>(66.61,73.91),
            new KeyValuePair<double, double>(79.91,92.41),
            new KeyValuePair<double, double>(99.91,105.61),
            new KeyValuePair<double, double>(114.21,123.31),
            new KeyValuePair<double, double>(133.21,147.91),
            new KeyValuePair<double, double>(159.91,184.91),
            new KeyValuePair<double, double>(199.91,220)
        };
        /// <summary>
        /// Every bound equals the bound at the same position in _NType1DependingOnSpread multiplied
        /// by 1.01. For example, 53.01 × 1.01 = 53.5401 and 53.11 × 1.01 = 53.6411. The products
        /// are written out as literals rather than computed, so a change to either list must be
        /// repeated in the other to keep the factor. Both lists hold thirty-six pairs.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType4DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04636,1.11706),
            new KeyValuePair<double, double>(1.25442,1.3029),
            new KeyValuePair<double, double>(1.3938,1.46652),
            new KeyValuePair<double, double>(1.67256,1.67458),
            new KeyValuePair<double, double>(1.79376,1.95536),
            new KeyValuePair<double, double>(2.0907,2.2321),
            new KeyValuePair<double, double>(2.51086,2.60782),
            new KeyValuePair<double, double>(2.78962,2.93102),
            new KeyValuePair<double, double>(3.34714,3.35118),
            new KeyValuePair<double, double>(3.5855,3.9087),
            new KeyValuePair<double, double>(4.1814,4.4642),
            new KeyValuePair<double, double>(5.0197,5.2116),
            new KeyValuePair<double, double>(5.5752,5.858),
            new KeyValuePair<double, double>(7.171,7.8174),
            new KeyValuePair<double, double>(8.3628,8.9385),
            new KeyValuePair<double, double>(10.0394,10.4131),
            new KeyValuePair<double, double>(11.1605,11.7261),
            new KeyValuePair<double, double>(13.3825,13.4027),
            new KeyValuePair<double, double>(14.3521,15.6449),
            new KeyValuePair<double, double>(16.7357,17.8669),
            new KeyValuePair<double, double>(20.0889,20.8565),
            new KeyValuePair<double, double>(22.321,23.432),
            new KeyValuePair<double, double>(26.765,26.8155),
            new KeyValuePair<double, double>(28.684,31.2595),
            new KeyValuePair<double, double>(33.4815,35.754),
            new KeyValuePair<double, double>(40.1475,41.713),
            new KeyValuePair<double, double>(44.642,46.9145),
            new KeyValuePair<double, double>(53.5401,53.6411),
            new KeyValuePair<double, double>(57.3781,62.5291),
            new KeyValuePair<double, double>(66.9731,75.0531),
            new KeyValuePair<double, double>(80.3051,93.8391),
            new KeyValuePair<double, double>(100.4041,107.2721),
            new KeyValuePair<double, double>(114.7461,125.1491),
            new KeyValuePair<double, double>(133.9361,150.1971),
            new KeyValuePair<double, double>(160.7011,187.7691),
            new KeyValuePair<double, double>(200.8991,222.2)
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _NType2DependingOnSpread multiplied
        /// by 1.005, written as a literal. For example, 10.0 becomes 10.05, 10.25 becomes 10.30125,
        /// and the last upper end, 220, becomes 221.1. Both lists hold thirty-one pairs.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType5DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04721,1.10349),
            new KeyValuePair<double, double>(1.25826,1.2864),
            new KeyValuePair<double, double>(1.39695,1.4472),
            new KeyValuePair<double, double>(1.79694,1.9296),
            new KeyValuePair<double, double>(2.09643,2.20497),
            new KeyValuePair<double, double>(2.51451,2.57481),
            new KeyValuePair<double, double>(2.79591,2.89641),
            new KeyValuePair<double, double>(3.59589,3.86121),
            new KeyValuePair<double, double>(4.19085,4.41195),
            new KeyValuePair<double, double>(5.03505,5.1456),
            new KeyValuePair<double, double>(5.5878,5.7888),
            new KeyValuePair<double, double>(7.18575,7.7184),
            new KeyValuePair<double, double>(8.39175,8.8239),
            new KeyValuePair<double, double>(10.05,10.30125),
            new KeyValuePair<double, double>(11.18565,11.58765),
            new KeyValuePair<double, double>(14.38155,15.44685),
            new KeyValuePair<double, double>(16.77345,17.65785),
            new KeyValuePair<double, double>(20.08995,20.6025),
            new KeyValuePair<double, double>(22.36125,23.16525),
            new KeyValuePair<double, double>(28.743,30.90375),
            new KeyValuePair<double, double>(33.567,35.2755),
            new KeyValuePair<double, double>(40.25025,41.205),
            new KeyValuePair<double, double>(44.7225,46.3305),
            new KeyValuePair<double, double>(57.49605,61.71705),
            new KeyValuePair<double, double>(67.14405,74.07855),
            new KeyValuePair<double, double>(80.51055,92.67105),
            new KeyValuePair<double, double>(100.71105,105.93705),
            new KeyValuePair<double, double>(115.08255,123.52455),
            new KeyValuePair<double, double>(134.27805,148.24755),
            new KeyValuePair<double, double>(161.11155,185.33205),
            new KeyValuePair<double, double>(201.41205,221.1)
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _NType3DependingOnSpread multiplied
        /// by 1.0025, written out to as many as six decimals. For example, 99.91 becomes 100.159775
        /// and 105.61 becomes 105.874025. The spaces after some commas in the later pairs do not
        /// affect the values.
        /// </summary>
        public static List<KeyValuePair<double, double>> _NType6DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.0426,1.10275),
            new KeyValuePair<double, double>(1.25112,1.28721),
            new KeyValuePair<double, double>(1.39147,1.44761),
            new KeyValuePair<double, double>(1.78846,1.930815),
            new KeyValuePair<double, double>(2.087205,2.207505),
            new KeyValuePair<double, double>(2.504245,2.572415),
            new KeyValuePair<double, double>(2.780935,2.897225),
            new KeyValuePair<double, double>(3.578925,3.859625),
            new KeyValuePair<double, double>(4.1704,4.411),
            new KeyValuePair<double, double>(5.002475,5.142825),
            new KeyValuePair<double, double>(5.563875,5.79445),
            new KeyValuePair<double, double>(7.15785,7.71925),
            new KeyValuePair<double, double>(8.350825,8.822),
            new KeyValuePair<double, double>(10.014975,10.295675),
            new KeyValuePair<double, double>(11.117725,11.578875),
            new KeyValuePair<double, double>(14.305675,15.448525),
            new KeyValuePair<double, double>(16.691625,17.654025),
            new KeyValuePair<double, double>(20.039975,20.601375),
            new KeyValuePair<double, double>(22.2555,23.15775),
            new KeyValuePair<double, double>(28.621375,30.877),
            new KeyValuePair<double, double>(33.38325,35.288),
            new KeyValuePair<double, double>(40.049875,41.20275),
            new KeyValuePair<double, double>(44.511,46.3155),
            new KeyValuePair<double, double>(57.252775,61.764025),
            new KeyValuePair<double, double>(66.776525,74.094775),
            new KeyValuePair<double, double>(80.109775,92.641025),
            new KeyValuePair<double, double>(100.159775, 105.874025),
            new KeyValuePair<double, double>(114.495525, 123.618275),
            new KeyValuePair<double, double>(133.543025, 148.279775),
            new KeyValuePair<double, double>(160.309775, 185.372275),
            new KeyValuePair<double, double>(200.409775, 220.55)
        };

        /// <summary>
        /// Nineteen ranges, one per pair of _Type2FrequencyHoles, each enclosing that pair. For
        /// example, 1.042 to 1.07 encloses 1.046 to 1.068, reaching 0.004 lower and 0.002 higher,
        /// and 608.51 to 740.91 encloses 610.01 to 739.01 by 1.5 below and 1.9 above.
        /// _HType5DependingOnSpread is this list scaled by 1.0025.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType1DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.042,1.07),
            new KeyValuePair<double, double>(1.192,1.224),
            new KeyValuePair<double, double>(1.39,1.428),
            new KeyValuePair<double, double>(2.086,2.142),
            new KeyValuePair<double, double>(4.17,4.28),
            new KeyValuePair<double, double>(8.35,8.57),
            new KeyValuePair<double, double>(16.69,17.13),
            new KeyValuePair<double, double>(33.4,34.25),
            new KeyValuePair<double, double>(66.81,68.51),
            new KeyValuePair<double, double>(133.61,137.11),
            new KeyValuePair<double, double>(160.31,164.61),
            new KeyValuePair<double, double>(200.41,205.71),
            new KeyValuePair<double, double>(229.01,235.11),
            new KeyValuePair<double, double>(267.21,274.31),
            new KeyValuePair<double, double>(320.61,329.21),
            new KeyValuePair<double, double>(400.81,411.51),
            new KeyValuePair<double, double>(456.41,493.91),
            new KeyValuePair<double, double>(534.41,548.71),
            new KeyValuePair<double, double>(608.51,740.91)
        };
        /// <summary>
        /// Forty-one ranges ending with 799.71 to an exact 800. Beside wider versions of the
        /// _HType1DependingOnSpread ranges (1.04 to 1.074 against 1.042 to 1.07), it adds clusters
        /// of short pieces. Near 45 these are 45.5 to 45.55, 45.6 to 45.65 and 45.7 to 45.8, so
        /// 45.55 to 45.6 and 45.65 to 45.7 stay uncovered. Similar clusters sit near 91, 182 to 185
        /// and 364 to 370. The blank lines after the last pair add no entries.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType2DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04,1.074),
            new KeyValuePair<double, double>(1.19,1.226),
            new KeyValuePair<double, double>(1.388,1.432),
            new KeyValuePair<double, double>(2.082,2.146),
            new KeyValuePair<double, double>(2.842,2.846),
            new KeyValuePair<double, double>(2.85,2.862),
            new KeyValuePair<double, double>(4.16,4.29),
            new KeyValuePair<double, double>(5.7,5.73),
            new KeyValuePair<double, double>(8.33,8.59),
            new KeyValuePair<double, double>(11.37,11.45),
            new KeyValuePair<double, double>(16.65,17.19),
            new KeyValuePair<double, double>(22.85,22.9),
            new KeyValuePair<double, double>(33.3,34.35),
            new KeyValuePair<double, double>(45.5,45.55),
            new KeyValuePair<double, double>(45.6,45.65),
            new KeyValuePair<double, double>(45.7,45.8),
            new KeyValuePair<double, double>(66.61,68.71),
            new KeyValuePair<double, double>(91.01,91.11),
            new KeyValuePair<double, double>(91.21,91.31),
            new KeyValuePair<double, double>(91.41,91.61),
            new KeyValuePair<double, double>(133.21,137.51),
            new KeyValuePair<double, double>(159.91,165.01),
            new KeyValuePair<double, double>(182.11,182.21),
            new KeyValuePair<double, double>(182.41,182.71),
            new KeyValuePair<double, double>(182.81,183.71),
            new KeyValuePair<double, double>(184.01,184.21),
            new KeyValuePair<double, double>(185.11,185.21),
            new KeyValuePair<double, double>(199.91,206.21),
            new KeyValuePair<double, double>(228.41,235.71),
            new KeyValuePair<double, double>(266.51,275.01),
            new KeyValuePair<double, double>(319.81,330.01),
            new KeyValuePair<double, double>(364.21,364.51),
            new KeyValuePair<double, double>(364.91,365.51),
            new KeyValuePair<double, double>(365.71,367.51),
            new KeyValuePair<double, double>(368.01,368.41),
            new KeyValuePair<double, double>(370.31,370.41),
            new KeyValuePair<double, double>(399.81,412.51),
            new KeyValuePair<double, double>(455.21,495.11),
            new KeyValuePair<double, double>(533.11,550.01),
            new KeyValuePair<double, double>(607.01,742.71),
            new KeyValuePair<double, double>(799.71,800)
           
            
        };

        /// <summary>
        /// Twenty-nine ranges up to 800. Where _HType2DependingOnSpread splits the values near 45
        /// into three pieces, this list covers them with the single range 45.3 to 46.05. It does
        /// the same with 90.51 to 92.11, 181.21 to 186.61 and 362.41 to 373.21.
        /// _HType7DependingOnSpread is this list scaled by 1.01.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType3DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.036,1.078),
            new KeyValuePair<double, double>(1.184,1.234),
            new KeyValuePair<double, double>(1.38,1.438),
            new KeyValuePair<double, double>(1.656,1.666),
            new KeyValuePair<double, double>(2.07,2.158),
            new KeyValuePair<double, double>(2.83,2.878),
            new KeyValuePair<double, double>(4.14,4.31),
            new KeyValuePair<double, double>(5.66,5.75),
            new KeyValuePair<double, double>(8.28,8.63),
            new KeyValuePair<double, double>(11.31,11.51),
            new KeyValuePair<double, double>(16.57,17.27),
            new KeyValuePair<double, double>(22.65,23.0),
            new KeyValuePair<double, double>(33.15,34.55),
            new KeyValuePair<double, double>(45.3,46.05),
            new KeyValuePair<double, double>(66.31,69.11),
            new KeyValuePair<double, double>(90.51,92.11),
            new KeyValuePair<double, double>(132.61,138.21),
            new KeyValuePair<double, double>(159.11,165.81),
            new KeyValuePair<double, double>(181.21,186.61),
            new KeyValuePair<double, double>(198.91,207.31),
            new KeyValuePair<double, double>(227.31,236.91),
            new KeyValuePair<double, double>(265.21,276.41),
            new KeyValuePair<double, double>(318.31,331.71),
            new KeyValuePair<double, double>(362.41,373.21),
            new KeyValuePair<double, double>(397.91,414.61),
            new KeyValuePair<double, double>(453.01,497.61),
            new KeyValuePair<double, double>(530.51,552.81),
            new KeyValuePair<double, double>(604.01,746.51),
            new KeyValuePair<double, double>(795.81,800)
            
        };

        /// <summary>
        /// Thirty-seven ranges up to 800, the widest of the first four H lists. For example, its
        /// first pair, 1.026 to 1.09, contains the first pairs 1.042 to 1.07, 1.04 to 1.074 and
        /// 1.036 to 1.078 of the other three. It adds short ranges such as 1.868 to 1.87 and 7.47
        /// to 7.48. _HType8DependingOnSpread is this list scaled by 1.02.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType4DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.026,1.09),
            new KeyValuePair<double, double>(1.172,1.246),
            new KeyValuePair<double, double>(1.368,1.454),
            new KeyValuePair<double, double>(1.64,1.682),
            new KeyValuePair<double, double>(1.868,1.87),
            new KeyValuePair<double, double>(2.05,2.178),
            new KeyValuePair<double, double>(2.462,2.49),
            new KeyValuePair<double, double>(2.802,2.906),
            new KeyValuePair<double, double>(4.1,4.36),
            new KeyValuePair<double, double>(4.92,4.98),
            new KeyValuePair<double, double>(5.6,5.81),
            new KeyValuePair<double, double>(7.47,7.48),
            new KeyValuePair<double, double>(8.2,8.72),
            new KeyValuePair<double, double>(9.85,9.97),
            new KeyValuePair<double, double>(11.21,11.63),
            new KeyValuePair<double, double>(16.41,17.45),
            new KeyValuePair<double, double>(19.69,19.93),
            new KeyValuePair<double, double>(22.4,23.25),
            new KeyValuePair<double, double>(32.8,34.9),
            new KeyValuePair<double, double>(39.4,39.85),
            new KeyValuePair<double, double>(44.85,46.5),
            new KeyValuePair<double, double>(65.61,69.81),
            new KeyValuePair<double, double>(78.71,79.71),
            new KeyValuePair<double, double>(89.71,93.01),
            new KeyValuePair<double, double>(131.31,139.61),
            new KeyValuePair<double, double>(157.61,167.51),
            new KeyValuePair<double, double>(179.41,188.51),
            new KeyValuePair<double, double>(197.01,209.41),
            new KeyValuePair<double, double>(225.11,239.31),
            new KeyValuePair<double, double>(262.61,279.21),
            new KeyValuePair<double, double>(315.21,335.11),
            new KeyValuePair<double, double>(358.81,377.01),
            new KeyValuePair<double, double>(394.01,418.91),
            new KeyValuePair<double, double>(448.61,502.81),
            new KeyValuePair<double, double>(525.31,558.51),
            new KeyValuePair<double, double>(598.11,754.21),
            new KeyValuePair<double, double>(788.01,800)
            
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _HType1DependingOnSpread multiplied
        /// by 1.0025. For example, 1.042 becomes 1.044605, and the last pair, 608.51 to 740.91,
        /// becomes 610.031275 to 742.762275. Both lists hold nineteen pairs, and the two must be
        /// changed together to keep the factor.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType5DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.044605,1.072675),
            new KeyValuePair<double, double>(1.19498,1.22706),
            new KeyValuePair<double, double>(1.393475,1.43157),
            new KeyValuePair<double, double>(2.091215,2.147355),
            new KeyValuePair<double, double>(4.180425,4.2907),
            new KeyValuePair<double, double>(8.370875,8.591425),
            new KeyValuePair<double, double>(16.731725,17.172825),
            new KeyValuePair<double, double>(33.4835,34.335625),
            new KeyValuePair<double, double>(66.977025,68.681275),
            new KeyValuePair<double, double>(133.944025,137.452775),
            new KeyValuePair<double, double>(160.710775,165.021525),
            new KeyValuePair<double, double>(200.911025,206.224275),
            new KeyValuePair<double, double>(229.582525,235.697775),
            new KeyValuePair<double, double>(267.878025,274.995775),
            new KeyValuePair<double, double>(321.411525,330.033025),
            new KeyValuePair<double, double>(401.812025,412.538775),
            new KeyValuePair<double, double>(457.551025,495.144775),
            new KeyValuePair<double, double>(535.746025,550.081775),
            new KeyValuePair<double, double>(610.031275,742.762275)
           
            
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _HType2DependingOnSpread multiplied
        /// by 1.005, so the short clusters reappear shifted. For example, 45.5 to 45.55 becomes
        /// 45.7275 to 45.77775, and the final exact 800 becomes 804. Both lists hold forty-one
        /// pairs.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType6DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.0452,1.07937),
            new KeyValuePair<double, double>(1.19595,1.23213),
            new KeyValuePair<double, double>(1.39494,1.43916),
            new KeyValuePair<double, double>(2.09241,2.15673),
            new KeyValuePair<double, double>(2.85621,2.86023),
            new KeyValuePair<double, double>(2.86425, 2.87631),
            new KeyValuePair<double, double>(4.1808,4.31145),
            new KeyValuePair<double, double>(5.7285,5.75865),
            new KeyValuePair<double, double>(8.37165,8.63295),
            new KeyValuePair<double, double>(11.42685,11.50725),
            new KeyValuePair<double, double>(16.73325,17.27595),
            new KeyValuePair<double, double>(22.96425,23.0145),
            new KeyValuePair<double, double>(33.4665,34.52175),
            new KeyValuePair<double, double>(45.7275,45.77775),
            new KeyValuePair<double, double>(45.828,45.87825),
            new KeyValuePair<double, double>(45.9285,46.029),
            new KeyValuePair<double, double>(66.94305,69.05355),
            new KeyValuePair<double, double>(91.46505,91.56555),
            new KeyValuePair<double, double>(91.66605,91.76655),
            new KeyValuePair<double, double>(91.86705,92.06805),
            new KeyValuePair<double, double>(133.87605,138.19755),
            new KeyValuePair<double, double>(160.70955,165.83505),
            new KeyValuePair<double, double>(183.02055,183.12105),
            new KeyValuePair<double, double>(183.32205,183.62355),
            new KeyValuePair<double, double>(183.72405,184.62855),
            new KeyValuePair<double, double>(184.93005,185.13105),
            new KeyValuePair<double, double>(186.03555,186.13605),
            new KeyValuePair<double, double>(200.90955,207.24105),
            new KeyValuePair<double, double>(229.55205,236.88855),
            new KeyValuePair<double, double>(267.84255,276.38505),
            new KeyValuePair<double, double>(321.40905,331.66005),
            new KeyValuePair<double, double>(366.03105,366.33255),
            new KeyValuePair<double, double>(366.73455,367.33755),
            new KeyValuePair<double, double>(367.53855,369.34755),
            new KeyValuePair<double, double>(369.85005,370.25205),
            new KeyValuePair<double, double>(372.16155,372.26205),
            new KeyValuePair<double, double>(401.80905,414.57255),
            new KeyValuePair<double, double>(457.48605,497.58555),
            new KeyValuePair<double, double>(535.77555,552.76005),
            new KeyValuePair<double, double>(610.04505,746.42355),
            new KeyValuePair<double, double>(803.70855,804)
           
            
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _HType3DependingOnSpread multiplied
        /// by 1.01. For example, 45.3 to 46.05 becomes 45.753 to 46.5105, and the last pair, 795.81
        /// to 800, becomes 803.7681 to 808. Both lists hold twenty-nine pairs.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType7DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04636,1.08878),
            new KeyValuePair<double, double>(1.19584,1.24634),
            new KeyValuePair<double, double>(1.3938,1.45238),
            new KeyValuePair<double, double>(1.67256,1.68266),
            new KeyValuePair<double, double>(2.0907,2.17958),
            new KeyValuePair<double, double>(2.8583,2.90678),
            new KeyValuePair<double, double>(4.1814,4.3531),
            new KeyValuePair<double, double>(5.7166,5.8075),
            new KeyValuePair<double, double>(8.3628,8.7163),
            new KeyValuePair<double, double>(11.4231,11.6251),
            new KeyValuePair<double, double>(16.7357,17.4427),
            new KeyValuePair<double, double>(22.8765,23.23),
            new KeyValuePair<double, double>(33.4815,34.8955),
            new KeyValuePair<double, double>(45.753,46.5105),
            new KeyValuePair<double, double>(66.9731,69.8011),
            new KeyValuePair<double, double>(91.4151,93.0311),
            new KeyValuePair<double, double>(133.9361,139.5921),
            new KeyValuePair<double, double>(160.7011,167.4681),
            new KeyValuePair<double, double>(183.0221,188.4761),
            new KeyValuePair<double, double>(200.8991,209.3831),
            new KeyValuePair<double, double>(229.5831,239.2791),
            new KeyValuePair<double, double>(267.8621,279.1741),
            new KeyValuePair<double, double>(321.4931,335.0271),
            new KeyValuePair<double, double>(366.0341,376.9421),
            new KeyValuePair<double, double>(401.8891,418.7561),
            new KeyValuePair<double, double>(457.5401,502.5861),
            new KeyValuePair<double, double>(535.8151,558.3381),
            new KeyValuePair<double, double>(610.0501,753.9751),
            new KeyValuePair<double, double>(803.7681,808)
           
            
        };

        /// <summary>
        /// Each bound equals the bound at the same position in _HType4DependingOnSpread multiplied
        /// by 1.02. For example, 1.868 to 1.87 becomes 1.90536 to 1.9074, and 788.01 to 800 becomes
        /// 803.7702 to 816. Both lists hold thirty-seven pairs.
        /// </summary>
        public static List<KeyValuePair<double, double>> _HType8DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(1.04652,1.1118),
            new KeyValuePair<double, double>(1.19544,1.27092),
            new KeyValuePair<double, double>(1.39536,1.48308),
            new KeyValuePair<double, double>(1.6728,1.71564),
            new KeyValuePair<double, double>(1.90536,1.9074),
            new KeyValuePair<double, double>(2.091,2.22156),
            new KeyValuePair<double, double>(2.51124,2.5398),
            new KeyValuePair<double, double>(2.85804,2.96412),
            new KeyValuePair<double, double>(4.182,4.4472),
            new KeyValuePair<double, double>(5.0184,5.0796),
            new KeyValuePair<double, double>(5.712,5.9262),
            new KeyValuePair<double, double>(7.6194,7.6296),
            new KeyValuePair<double, double>(8.364,8.8944),
            new KeyValuePair<double, double>(10.047,10.1694),
            new KeyValuePair<double, double>(11.4342,11.8626),
            new KeyValuePair<double, double>(16.7382,17.799),
            new KeyValuePair<double, double>(20.0838,20.3286),
            new KeyValuePair<double, double>(22.848,23.715),
            new KeyValuePair<double, double>(33.456,35.598),
            new KeyValuePair<double, double>(40.188,40.647),
            new KeyValuePair<double, double>(45.747,47.43),
            new KeyValuePair<double, double>(66.9222,71.2062),
            new KeyValuePair<double, double>(80.2842,81.3042),
            new KeyValuePair<double, double>(91.5042,94.8702),
            new KeyValuePair<double, double>(133.9362,142.4022),
            new KeyValuePair<double, double>(160.7622,170.8602),
            new KeyValuePair<double, double>(182.9982,192.2802),
            new KeyValuePair<double, double>(200.9502,213.5982),
            new KeyValuePair<double, double>(229.6122,244.0962),
            new KeyValuePair<double, double>(267.8622,284.7942),
            new KeyValuePair<double, double>(321.5142,341.8122),
            new KeyValuePair<double, double>(365.9862,384.5502),
            new KeyValuePair<double, double>(401.8902,427.2882),
            new KeyValuePair<double, double>(457.5822,512.8662),
            new KeyValuePair<double, double>(535.8162,569.6802),
            new KeyValuePair<double, double>(610.0722,769.2942),
            new KeyValuePair<double, double>(803.7702,816)
           
            
        };

        /// <summary>
        /// Four ranges between 120.1 and 125.2, written with one decimal and no millionth offset,
        /// so 120.1 is itself an end of the first range. The gaps 122.3 to 122.9, 123.1 to 123.5
        /// and 124.0 to 124.9 lie in none of them.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType1DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.1,122.3),
            new KeyValuePair<double, double>(122.9,123.1),
            new KeyValuePair<double, double>(123.5,124.0),
            new KeyValuePair<double, double>(124.9,125.2)
        };

        /// <summary>
        /// A single range, 120.1 to 121.1, lying wholly inside the first range (120.1 to 122.3) of
        /// _DownType1DependingOnSpread and sharing its lower end.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType1DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.1,121.1)
        };

        /// <summary>
        /// A single range, 121.0 to 121.3, 0.3 wide. It also lies inside the first range of
        /// _DownType1DependingOnSpread and overlaps the end of _CenterType1DependingOnSpread from
        /// 121.0 to 121.1.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType2DependingOnSpread = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(121.0,121.3)
        };

        /// <summary>
        /// Both bounds sit one millionth above a one-decimal value, 120.100001 to 123.200001. Under
        /// a test that includes both ends, 120.1 is therefore outside and 123.2 inside. The same
        /// offset pattern recurs in the temperature lists that follow.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType1DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.100001,123.200001)
        };

        /// <summary>
        /// Two ranges. The one at 120.100001 runs on to 127.000001, further than in
        /// _DownType1DependingOnSpreadTemperature, and a second range, 100.100001 to 101.600001, is
        /// added below it. The odd indentation of the entries has no effect on the values.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType2DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
           {
               new KeyValuePair<double, double>(100.100001,101.600001),
             new KeyValuePair<double, double>(120.100001,127.000001)
           };





        /// <summary>
        /// Five ranges from 85.800001 to 131.100001. The values near 102.7 and 128.4 are left out
        /// between neighbouring pieces: 102.400001 to 102.900001 and 128.100001 to 128.600001 fall
        /// in no range. The blank lines before the closing brace add nothing.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType3DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(85.800001,87.400001 ),
            new KeyValuePair<double, double>(100.100001,102.400001),
            new KeyValuePair<double, double>(102.900001,104.800001),
            new KeyValuePair<double, double>(120.100001,128.100001),
            new KeyValuePair<double, double>(128.600001, 131.100001)

            
        };

        /// <summary>
        /// A single range, 120.100001 to 123.400001, whose upper end lies 0.2 beyond the 123.200001
        /// of _DownType1DependingOnSpreadTemperature.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType4DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.100001,123.400001)
            
        };

        /// <summary>
        /// Has the same two lower ends as _DownType2DependingOnSpreadTemperature, with upper ends
        /// raised to 101.800001 (from 101.600001) and 127.300001 (from 127.000001).
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType5DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(100.100001,101.800001),
            new KeyValuePair<double, double>(120.100001,127.300001)
            
        };

        /// <summary>
        /// Keeps the five-range layout of _DownType3DependingOnSpreadTemperature but narrows the
        /// uncovered gaps. The gap 102.600001 to 102.800001 is now 0.2 instead of 0.5, and
        /// 128.200001 to 128.500001 is 0.3. The upper ends are also raised, for example 87.500001
        /// against 87.400001.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType6DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(85.800001,87.500001),
            new KeyValuePair<double, double>(100.100001,102.600001),
            new KeyValuePair<double, double>(102.800001,105.000001),
            new KeyValuePair<double, double>(120.100001,128.200001),
            new KeyValuePair<double, double>(128.500001,131.300001)
            
        };

        /// <summary>
        /// Four ranges. The pieces that _DownType6DependingOnSpreadTemperature keeps apart near
        /// 102.7 and 128.4 are merged here into 100.100001 to 105.800001 and 120.100001 to
        /// 132.300001. A new short range, 75.100001 to 75.600001, is added at the low end.
        /// </summary>
        public static List<KeyValuePair<double, double>> _DownType7DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(75.100001,75.600001),
            new KeyValuePair<double, double>(85.800001, 88.200001),
            new KeyValuePair<double, double>(100.100001,105.800001),
            new KeyValuePair<double, double>(120.100001,132.300001)
        };




        /// <summary>
        /// A single range, 149.900001 to 150.0, 0.099999 wide. The upper end is an exact 150.0 with
        /// no offset, so under an inclusive test 150.0 is inside while 149.9 is outside. Every
        /// Center temperature list ends with a range whose upper end is 150.0.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType1DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(149.900001,150.0)
        

        };

         /// <summary>
         /// Adds 120.100001 to 120.700001 and starts the range below 150 at 149.800001, 0.1 lower
         /// than in _CenterType1DependingOnSpreadTemperature.
         /// </summary>
         public static List<KeyValuePair<double, double>> _CenterType2DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.100001,120.700001),
          new KeyValuePair<double, double>(149.800001,150.0)
        

        };
  
      
         /// <summary>
         /// The first range starts at 119.900001, below the 120.100001 start used by the Down
         /// temperature lists and by _CenterType2DependingOnSpreadTemperature, and runs to
         /// 124.500001. The last range starts at 149.600001.
         /// </summary>
         public static List<KeyValuePair<double, double>> _CenterType3DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(119.900001,124.500001),
          new KeyValuePair<double, double>(149.600001,150.0)
        

        };
     
    
         /// <summary>
         /// Three ranges. Across Center lists 1 to 4, the start of the range ending at 150.0 moves
         /// down: 149.9, then 149.8, 149.6, and here 149.3. This list also adds 100.100001 to
         /// 102.700001.
         /// </summary>
         public static List<KeyValuePair<double, double>> _CenterType4DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(100.100001,102.700001),
          new KeyValuePair<double, double>(119.600001,128.400001),
            new KeyValuePair<double, double>(149.300001,150.0)
        

        };
        
      
         /// <summary>
         /// Four ranges. It adds the short 85.800001 to 86.100001 (0.3 wide), and its last range
         /// starts lower still, at 149.100001.
         /// </summary>
         public static List<KeyValuePair<double, double>> _CenterType5DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(85.800001,86.100001),
            new KeyValuePair<double, double>(100.100001,103.400001),
            new KeyValuePair<double, double>(119.400001,129.200001),
             new KeyValuePair<double, double>(149.100001,150.0)

        };
        

      
        /// <summary>
        /// Five ranges, each starting below the matching start in
        /// _CenterType5DependingOnSpreadTemperature. The starts move from 85.8 to 85.4, from 100.1
        /// to 99.3, from 119.4 to 119.2 and from 149.1 to 148.9, and a new range, 74.500001 to
        /// 75.800001, is added. The irregular indentation has no effect.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType6DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
           {
               new KeyValuePair<double, double>(74.500001,75.800001),
             new KeyValuePair<double, double>(85.400001,88.500001),
               new KeyValuePair<double, double>(99.300001,106.200001),
             new KeyValuePair<double, double>(119.200001,132.700001),
               new KeyValuePair<double, double>(148.900001,150.0)
           };
          



   

        /// <summary>
        /// Same shape as _CenterType2DependingOnSpreadTemperature, but the first range ends at
        /// 120.900001 instead of 120.700001, and the last starts at 149.900001 instead of
        /// 149.800001. Center lists 7 to 11 have the same number of ranges as Center lists 2 to 6,
        /// in order.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType7DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.100001,120.900001),
            new KeyValuePair<double, double>(149.900001,150.0)

        };

        /// <summary>
        /// Same two-range shape as _CenterType3DependingOnSpreadTemperature, but both ends of the
        /// first range are 0.2 higher (120.100001 to 124.700001 against 119.900001 to 124.500001).
        /// The last range starts at 149.800001 rather than 149.600001.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType8DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(120.100001,124.700001),
            new KeyValuePair<double, double>(149.800001,150.0)

        };

        /// <summary>
        /// Three ranges like _CenterType4DependingOnSpreadTemperature. The middle one, 119.800001
        /// to 128.600001, sits 0.2 higher at each end than 119.600001 to 128.400001, and the last
        /// starts at 149.600001 instead of 149.300001.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType9DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(100.100001,102.900001),
             new KeyValuePair<double, double>(119.800001,128.600001),
            new KeyValuePair<double, double>(149.600001,150.0)

        };

        /// <summary>
        /// Four ranges like _CenterType5DependingOnSpreadTemperature. The short first range,
        /// 85.800001 to 86.300001, is 0.5 wide against 0.3 there, and 100.100001 to 103.500001 ends
        /// 0.1 later than 103.400001.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType10DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(85.800001,86.300001),
            new KeyValuePair<double, double>(100.100001,103.500001),
            new KeyValuePair<double, double>(119.600001,129.400001),
             new KeyValuePair<double, double>(149.300001,150.0)

        };

    

        /// <summary>
        /// Five ranges like _CenterType6DependingOnSpreadTemperature, with each bound 0.1 to 0.2
        /// higher. For example, 74.600001 to 75.900001 replaces 74.500001 to 75.800001, and
        /// 85.600001 replaces 85.400001 as a lower end.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType11DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(74.600001,75.900001),
            new KeyValuePair<double, double>(85.600001,88.600001),
            new KeyValuePair<double, double>(99.500001,106.300001),
            new KeyValuePair<double, double>(119.400001,132.900001),
            new KeyValuePair<double, double>(149.100001,150.0)

        };

        /// <summary>
        /// Seven ranges, the most of any Center temperature list. 60.100001 to 60.200001 and
        /// 66.500001 to 66.700001 reach below 74.5, lower than any other temperature list. Its
        /// 119.100001 to 135.500001 range, 16.4 wide, is the widest of the ranges near 120 in these
        /// lists.
        /// </summary>
        public static List<KeyValuePair<double, double>> _CenterType12DependingOnSpreadTemperature = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(60.100001,60.200001),
            new KeyValuePair<double, double>(66.500001,66.700001),
            new KeyValuePair<double, double>(74.500001,77.400001),
            new KeyValuePair<double, double>(85.400001,90.300001),
            new KeyValuePair<double, double>(99.300001,108.400001),
            new KeyValuePair<double, double>(119.100001,135.500001),
            new KeyValuePair<double, double>(148.900001,150.0)

        };



        /// <summary>
        /// A single range with an offset lower end and an exact upper end, 500.000001 to 700.0.
        /// Under a test that includes both ends, 500 is outside and 700 inside.
        /// </summary>
        public static List<KeyValuePair<double, double>> _4Type1DependingOnSignallingType = new List<KeyValuePair<double, double>>() 
        {
            new KeyValuePair<double, double>(500.000001,700.0)
        };
    }

}
