/*
 * Covers the per-channel helpers. These are ProgData's repeat counter and remembered part numbers,
 * BinaryStructParser's decoding of programmer replies into family records, and two SettingsModel
 * paths. The tests set static state directly, such as the parser family and the stored channel
 * part numbers. ProgData's counter is shared, so part numbers with GUID suffixes keep counts from
 * other tests out.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using TimeMachine.Helpers;
using TimeMachine.ViewModels;
using TimeMachineHelper;
using USBEngine;
using Xunit;

namespace TimeMachine.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void ProgData_CountsRepeatedPartnumbersAndRestartsOnAnother()
        {
            string a = "A" + Guid.NewGuid().ToString("N");
            string b = "B" + Guid.NewGuid().ToString("N");

            // The count rises on consecutive checks of the same part number and falls back to 1
            // after a different one. Checking a, a, b, a, a gives 1, 2, 1, 1, 2, and
            // RefreshCounter also resets it to 1.
            Assert.Equal(1, ProgData.CheckPartnumber(a));
            Assert.Equal(2, ProgData.CheckPartnumber(a));
            Assert.Equal(1, ProgData.CheckPartnumber(b));
            Assert.Equal(1, ProgData.CheckPartnumber(a));
            Assert.Equal(2, ProgData.CheckPartnumber(a));

            ProgData.RefreshCounter(a);
            Assert.Equal(1, ProgData.CheckPartnumber(a));
        }

        [Fact]
        public void ProgData_LastPartnumberIsGivenOnlyForTheSameFamily()
        {
            // What the channel settings' OK records through SetLastPartnumber.
            var stored = (Dictionary<M_SiT_ProgrammerChannels, string>)typeof(ProgData).GetProperty("ChannelPartnumbers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The stored part number comes back only when the queried part number shares its
            // family. A SiT8008 query gets it, while SiT1602 and a bare "SiT" get empty.
            stored[M_SiT_ProgrammerChannels.CHANNEL_2] = "SiT8008AI-11-33E-25.000000";

            Assert.Equal("SiT8008AI-11-33E-25.000000", ProgData.GetLastPartnumber(M_SiT_ProgrammerChannels.CHANNEL_2, "SiT8008BI-12-18E-10.000000"));
            Assert.Equal(string.Empty, ProgData.GetLastPartnumber(M_SiT_ProgrammerChannels.CHANNEL_2, "SiT1602BI-12-18E-10.000000"));
            Assert.Equal(string.Empty, ProgData.GetLastPartnumber(M_SiT_ProgrammerChannels.CHANNEL_2, "SiT"));
            // Removing CHANNEL_3 guarantees a channel with nothing stored, which should give empty
            // rather than throw.
            stored.Remove(M_SiT_ProgrammerChannels.CHANNEL_3);
            Assert.Equal(string.Empty, ProgData.GetLastPartnumber(M_SiT_ProgrammerChannels.CHANNEL_3, "SiT8008BI-12-18E-10.000000"));
        }

        [Fact]
        public void BinaryStructParser_FillsTheRecordAndRefusesAShortReply()
        {
            // Kobe's measurement record: six 32-bit values and one status byte after the result code.
            byte[] reply = new byte[26];
            // Byte 0 stays zero as the result code, and bytes 1 to 25 hold the values 1 to 25. The
            // first little-endian 32-bit value is therefore 0x04030201, the sixth (bytes 21 to 24)
            // is 0x18171615, and byte 25 is the status.
            for (int i = 1; i < reply.Length; i++)
                reply[i] = (byte)i;
            BinaryStructParser.Family = Constants.CmosFamily.Kobe;
            BinaryStructParser.FinalParamKobe = null;

            Assert.True(BinaryStructParser.ParserVerifyVCOMap(reply));

            Assert.Equal(0x04030201u, BinaryStructParser.FinalParamKobe.FreqDigLow);
            Assert.Equal(0x18171615u, BinaryStructParser.FinalParamKobe.CurrHigh);
            Assert.Equal((byte)25, BinaryStructParser.FinalParamKobe.CurrMeasStat);

            // A 25-byte reply is one byte short. It should be refused and leave the record from
            // the earlier parse untouched, as the next assertion shows.
            Assert.False(BinaryStructParser.ParserVerifyVCOMap(new byte[25]));

            Assert.Equal(0x04030201u, BinaryStructParser.FinalParamKobe.FreqDigLow);
        }

        [Theory]
        [InlineData(Constants.CmosFamily.Nome)]
        [InlineData(Constants.CmosFamily.Hydra)]
        public void BinaryStructParser_ReversesTheGroupsOfFourInA16FloatCalibrationMap(Constants.CmosFamily family)
        {
            BinaryStructParser.Family = family;
            Func<float[]> map = () => family == Constants.CmosFamily.Nome ? BinaryStructParser.DebugDataNome.DbgVCOMap : BinaryStructParser.DebugDataHydra.DbgVCOMap;
            // The map is the record's first field: floats 0 to 15 after the result code.
            byte[] reply = new byte[1 + Marshal.SizeOf(family == Constants.CmosFamily.Nome ? (object)BinaryStructParser.DebugDataNome : BinaryStructParser.DebugDataHydra)];
            // Float i is written at byte 1+4i, so the map starts right after the result code; the
            // rest of the reply stays zero.
            for (int i = 0; i < 16; i++)
                BitConverter.GetBytes((float)i).CopyTo(reply, 1 + 4 * i);

            Assert.True(BinaryStructParser.ParserProgramVCOMap(reply));

            // The four groups of four come back in reverse group order while each group keeps its
            // inner order, so 12–15 come first and 0–3 last.
            Assert.Equal(new float[] { 12, 13, 14, 15, 8, 9, 10, 11, 4, 5, 6, 7, 0, 1, 2, 3 }, map());
        }

        [Fact]
        public void ChannelSettings_RefreshWaitsForAFamilyAndAutodetectionSelectsTheDetectedOne()
        {
            // The constructor builds WPF controls, which Mono lacks; these paths use none of them.
            SettingsModel settings = (SettingsModel)FormatterServices.GetUninitializedObject(typeof(SettingsModel));

            // On an uninitialized object with no family selected, Refresh should return without
            // throwing.
            settings.RefreshCommand.Execute(null);

            // Filtering on a full part number should select its family prefix, here SiT1602.
            settings.AutodetectionFamilyFiltering("SiT1602BI-12-18E-10.000000");
            Assert.Equal("SiT1602", settings.SelectedFamily);
        }
    }
}
