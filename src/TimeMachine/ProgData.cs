/*
 * Process-wide static store of programming state. It keeps a run counter per part number, and the
 * last part number and FP flag for each programmer channel. Through RegistryHelper it also keeps
 * the last successfully programmed part number per channel. The static constructor creates the
 * dictionaries empty, and they live for the whole process. Unknown keys are turned into an empty
 * string, false or a reset counter by catching the lookup exception.
 */
using System;
using System.Collections.Generic;
using USBEngine;
using TimeMachine.Helpers;
using TimeMachineCore;
using TimeMachine.ViewModels;

namespace TimeMachine
{
    public class ProgData
    {
        #region private members
        /// <summary>
        /// Run counter keyed by part number; CheckPartnumber clears it whenever an unseen part
        /// number arrives.
        /// </summary>
        private static Dictionary<string, int> PartnumberInfo { get; set; }
        private static Dictionary<M_SiT_ProgrammerChannels, string> ChannelPartnumbers { get; set; }
        private static Dictionary<M_SiT_ProgrammerChannels, bool> FPChannelPartnumbers { get; set; }
        #endregion
        #region constructors
        static ProgData()
        {
            PartnumberInfo = new Dictionary<string, int>();
            ChannelPartnumbers = new Dictionary<M_SiT_ProgrammerChannels, string>();
            FPChannelPartnumbers = new Dictionary<M_SiT_ProgrammerChannels, bool>();
        }
        #endregion
        #region public methods
        /// <summary>
        /// Returns the new count for the part number. A seen key is incremented. For an unseen key
        /// the lookup throws, and the catch clears every other count and starts this one at 1.
        /// Example: A, A, B, A returns 1, 2, 1, 1. A null part number makes the Add in the catch
        /// throw as well, so that exception reaches the caller.
        /// </summary>
        public static int CheckPartnumber(string partnumber)
        {
            int result;
            try
            {
                int count = ProgData.PartnumberInfo[partnumber];
                result = ProgData.PartnumberInfo[partnumber] = count + 1;
            }
            catch (Exception)
            {
                ProgData.PartnumberInfo.Clear();
                ProgData.PartnumberInfo.Add(partnumber, 1);
                result = 1;
            }
            return result;
        }
        public static void RefreshCounter(string partnumber)
        {
            try
            {
                // The indexer adds a missing key, so the count becomes 0 without clearing other
                // part numbers; the next CheckPartnumber for it returns 1.
                ProgData.PartnumberInfo[partnumber] = 0;
            }
            catch (Exception)
            {
                ProgData.PartnumberInfo.Clear();
                ProgData.PartnumberInfo.Add(partnumber, 0);
            }
        }

        public static void SetLastPartnumber(ChannelViewModel model)
        {
            try
            {
                // Adds or replaces the part number stored for the model's channel.
                ProgData.ChannelPartnumbers[model.ChannelDetails.Channel] = model.PartNumber;
            }
            catch (Exception)
            {
                ProgData.ChannelPartnumbers.Add(model.ChannelDetails.Channel, model.PartNumber);
            }
        }

        public static string GetLastPartnumber(M_SiT_ProgrammerChannels channel, string fpPartnumber)
        {
            try
            {
                // The stored part number is returned only when its first seven characters match
                // those of fpPartnumber. For example, stored ABCDEFG12 with fpPartnumber ABCDEFG34
                // returns ABCDEFG12. An unknown channel, or either string shorter than seven
                // characters, throws and yields an empty string.
                return (ProgData.ChannelPartnumbers[channel].Substring(0, 7).Equals(fpPartnumber.Substring(0, 7)) ? ProgData.ChannelPartnumbers[channel] : string.Empty);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        public static string GetLastPartnumber(M_SiT_ProgrammerChannels channel)
        {
            try
            {
                return (ProgData.ChannelPartnumbers[channel]);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string GetLastSuccessfullyProgrammedPartnumber(M_SiT_ProgrammerChannels channel)
        {
            try
            {
                // The channel's ShortName is the value name, the same one
                // SetSuccessfullyProgrammedPartnumber writes; any exception gives an empty string.
                return (string)RegistryHelper.GetValue(ChannelCollectionViewModel.ChannelToString(channel).ShortName);

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static void SetSuccessfullyProgrammedPartnumber(M_SiT_ProgrammerChannels channel, string value)
        {
            try
            {
                // Failures are swallowed, so a caller cannot tell whether the value was stored.
                RegistryHelper.SetValue(ChannelCollectionViewModel.ChannelToString(channel).ShortName, value);

            }
            catch
            {
            }
        }

        public static void SetIfChannelFP(M_SiT_ProgrammerChannels channel, bool value)
        {
            try
            {
                ProgData.FPChannelPartnumbers[channel] = value;
            }
            catch (Exception)
            {
                ProgData.FPChannelPartnumbers.Add(channel, value);
            }
        }

        public static bool GetIfChannelFP(M_SiT_ProgrammerChannels channel)
        {
            try
            {
                // A channel that was never set reads as false.
                return (ProgData.FPChannelPartnumbers[channel]);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
