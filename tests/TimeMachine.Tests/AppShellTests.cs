/*
 * Checks app-shell behaviour that persists through the registry. It covers which families
 * Constants.Families offers for the attached device type and each category's show switch, whether
 * a category switch survives a fresh instance, and the part-number history's order and duplicate
 * handling. Each test saves the shared static or registry values it changes and writes them back
 * in finally, so later tests see the state they started with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TimeMachine.Helpers;
using TimeMachine.ViewModels;
using TimeMachineHelper;
using Xunit;

namespace TimeMachine.Tests
{
    public class AppShellTests
    {
        [Fact]
        public void Families_DropSwitchedOffCategoryAndFamiliesDeviceType2CannotProgram()
        {
            // These three values are saved first so that finally can restore them; a null device
            // type is written back as an empty string.
            string oldDeviceType = RegistryHelper.LastDeviceTypeAttached;
            bool oldVCXO = Constants.VCXOCollection.IfShowInPNGenerator;
            bool oldUltraLowJitter = Constants.UltraLowJitterDifferentialCollection.IfShowInPNGenerator;
            try
            {
                Constants.UltraLowJitterDifferentialCollection.IfShowInPNGenerator = true;
                RegistryHelper.LastDeviceTypeAttached = "4";
                Constants.VCXOCollection.IfShowInPNGenerator = false;

                // With device type "4", VCXO hidden and ultra-low-jitter shown, the list should
                // lack SiT3807 but hold SiT8008 and SiT9365.
                List<string> families = Constants.Families;
                Assert.DoesNotContain("SiT3807", families);
                Assert.Contains("SiT8008", families);
                Assert.Contains("SiT9365", families);

                // Switching VCXO back on brings SiT3807 back into a freshly read list.
                Constants.VCXOCollection.IfShowInPNGenerator = true;
                Assert.Contains("SiT3807", Constants.Families);

                // Under device type "2", SiT9365 should vanish while SiT9386 stays, even with
                // ultra-low-jitter still on.
                RegistryHelper.LastDeviceTypeAttached = "2";
                families = Constants.Families;
                Assert.DoesNotContain("SiT9365", families);
                Assert.Contains("SiT9386", families);
            }
            finally
            {
                RegistryHelper.LastDeviceTypeAttached = oldDeviceType ?? string.Empty;
                Constants.VCXOCollection.IfShowInPNGenerator = oldVCXO;
                Constants.UltraLowJitterDifferentialCollection.IfShowInPNGenerator = oldUltraLowJitter;
            }
        }

        [Fact]
        public void CategorySwitch_KeptInRegistryAndUnsetCategoryShown()
        {
            bool old = Constants.DCXOCollection.IfShowInPNGenerator;
            try
            {
                Constants.DCXOCollection.IfShowInPNGenerator = false;

                // A category read afresh under the same registry name, as after a restart
                Assert.False(new ProductCategory { RegistryName = Constants.DCXOCollection.RegistryName }.IfShowInPNGenerator);
                // A registry name never written, made unique by a GUID, should read as shown, so a
                // category with no stored switch is visible.
                Assert.True(new ProductCategory { RegistryName = "NeverStored_" + Guid.NewGuid().ToString("N") }.IfShowInPNGenerator);
            }
            finally
            {
                Constants.DCXOCollection.IfShowInPNGenerator = old;
            }
        }

        [Fact]
        public void PartNumberHistory_AddsSkipsDuplicateAndKeepsListForNewInstance()
        {
            object old = RegistryHelper.GetValue(Constants.PartNumberHistory);
            try
            {
                // The history starts empty. The third Add repeats the first part number and should
                // be skipped, so the original order is kept.
                RegistryHelper.SetValue(Constants.PartNumberHistory, string.Empty);
                PartNumberHistoryViewModel history = new PartNumberHistoryViewModel();
                history.Add("SiT8008AI-12-18E-25.000000");
                history.Add("SiT1602BI-12-33E-50.000000");
                history.Add("SiT8008AI-12-18E-25.000000");

                string[] expected = { "SiT8008AI-12-18E-25.000000", "SiT1602BI-12-33E-50.000000" };
                Assert.Equal(expected, history.TagPartNumbers.ToArray());
                // A new view model reads back the same two entries, so Add stores the list under
                // Constants.PartNumberHistory.
                Assert.Equal(expected, new PartNumberHistoryViewModel().TagPartNumbers.ToArray());
            }
            finally
            {
                RegistryHelper.SetValue(Constants.PartNumberHistory, old ?? string.Empty);
            }
        }
    }
}
