/*
 * Checks FrequencyHoleChecker.CheckFrequencyHole on PartNumberBehaviour contents. It covers
 * inclusive range bounds, a family without a hole table, and tables chosen by spread option or by
 * the temperature grade in the part number.
 */
using LibraryCore;
using TimeMachine.Helpers;
using Xunit;

namespace TimeMachine.Tests
{
    public class FrequencyHoleTests
    {
        private static bool IsInHole(string partnumber)
        {
            return FrequencyHoleChecker.CheckFrequencyHole(new PartNumberBehaviour(partnumber));
        }

        [Fact]
        public void SimpleChecker_HoleIncludesItsBounds()
        {
            // SiT9120 uses _Type1FrequencyHoles, first range 209.000001–210.999999
            Assert.True(IsInHole("SiT9120AI-L2-33E-210.500000"));
            // 209.000001 is the range's lower bound and counts as a hole, while 209.000000 and
            // 211.000000 fall just outside.
            Assert.True(IsInHole("SiT9120AI-L2-33E-209.000001"));
            Assert.False(IsInHole("SiT9120AI-L2-33E-209.000000"));
            Assert.False(IsInHole("SiT9120AI-L2-33E-211.000000"));
        }

        [Fact]
        public void FamilyWithoutChecker_HasNoHoles()
        {
            Assert.False(IsInHole("SiT8008AI-L2-33E-210.500000"));
        }

        [Fact]
        public void SpreadChecker_PicksTheTableOfTheSelectedSpread()
        {
            // 26.79 MHz is a hole of SiT9002 at 1 % spread (_NType4) but not at 0.25 % (_NType6)
            PartNumberBehaviour content = new PartNumberBehaviour("SiT9002") { FrequencyStr = "26.79" };
            Assert.False(FrequencyHoleChecker.CheckFrequencyHole(content));

            // The option at index 2 is taken as the 1 % spread, which switches to the table that
            // holds 26.79 MHz.
            content.SelectedSpreadOption = content.SpreadOption[2];
            Assert.True(FrequencyHoleChecker.CheckFrequencyHole(content));
        }

        [Fact]
        public void TemperatureChecker_PicksTheTableOfTheSelectedRange()
        {
            // 61.8 MHz lies only in the military table (61.223–61.974), not the extended-industrial one
            Assert.False(IsInHole("SiT8924AI-12-33E-61.800000"));
            Assert.False(IsInHole("SiT8924AE-12-33E-61.800000"));
            Assert.True(IsInHole("SiT8924AM-12-33E-61.800000"));
        }
    }
}
