/*
 * Checks that program and verify log entities each append one comma-separated line to the log
 * file. A program run also writes a binary file, and LogEntityFactory maps run types to entities.
 * OnlyLine asserts a single line, so each test relies on TempLogFolder giving it an empty log.
 */
using System;
using System.IO;
using TimeMachine.Abstractions.Factories;
using TimeMachine.Helpers;
using TimeMachine.Log;
using TimeMachineHelper;
using USBEngine;
using Xunit;

namespace TimeMachine.Tests
{
    public class LogTests : TempLogFolder
    {
        private static readonly DateTime Start = new DateTime(2022, 5, 23, 14, 1, 2);
        private static readonly DateTime Finish = new DateTime(2022, 5, 23, 14, 1, 9);

        // The fields ViewLogsViewModel.ReadAllLogs reads: [0] type, [1] start, [2] part number,
        // [3] tracking ID, [5] result hex, [6] binary path, [7] finish.
        private static string[] OnlyLine()
        {
            // Each entry must have exactly eight fields. The shared start time, part number and
            // finish time are checked here, so each test checks only what differs.
            string[] lines = File.ReadAllLines(Constants.LogFileFullPath);
            Assert.Single(lines);
            string[] fields = lines[0].Split(',');
            Assert.Equal(8, fields.Length);
            Assert.Equal(Start, Convert.ToDateTime(fields[1]));
            Assert.Equal("SiT8008AI-11-33E-25.000000", fields[2]);
            Assert.Equal(Finish, Convert.ToDateTime(fields[7]));
            return fields;
        }

        [Fact]
        public void ProgramRun_WritesItsLineAndBinaryFile()
        {
            ProgramLogEntity log = new ProgramLogEntity(new BaseLog { StartDateTime = Start, Partnumber = "SiT8008AI-11-33E-25.000000", TrackingID = "lot 7,tray 2", ProgramString = "P1", Channel = M_SiT_ProgrammerChannels.CHANNEL_1 });
            log.ProgramResult = 0x1E;
            log.BinaryOutput = new byte[] { 0x1E, 0x42 };
            log.FinishDateTime = Finish;

            log.Log();

            string[] fields = OnlyLine();
            Assert.Equal("Program", fields[0]);
            // The comma in the tracking ID becomes a space, so it cannot split the line into extra
            // fields.
            Assert.Equal("lot 7 tray 2", fields[3]);
            // Result 0x1E should be logged as its converted error text rather than Pass; field 5
            // holds the same code as hex.
            Assert.Equal(CommonHelper.ConvertErrorCode(0x1E, false), fields[4]);
            Assert.NotEqual("Pass", fields[4]);
            Assert.Equal(new byte[] { 0x1E }, CommonHelper.StringToByteArray(fields[5]));
            Assert.Equal(log.PathToBinary, fields[6]);
            byte[] binary = File.ReadAllBytes(Constants.BinaryLogsPath + fields[6]);
            // The binary file holds the program string, then the reply bytes as ASCII (0x1E and
            // 0x42, "B"), each followed by a newline.
            Assert.Equal("P1" + Environment.NewLine + "\u001EB" + Environment.NewLine, System.Text.Encoding.ASCII.GetString(binary));
        }

        [Fact]
        public void VerifyRun_WritesItsLineWithoutBinaryPath()
        {
            VerifyLogEntity log = new VerifyLogEntity(new BaseLog { StartDateTime = Start, Partnumber = "SiT8008AI-11-33E-25.000000", TrackingID = "lot 7", ProgramString = "V1" });
            log.VerifyResult = 0x00;
            log.FinishDateTime = Finish;

            log.Log();

            string[] fields = OnlyLine();
            Assert.Equal("Verify", fields[0]);
            Assert.Equal("lot 7", fields[3]);
            Assert.Equal("Pass", fields[4]);
            Assert.Equal(new byte[] { 0x00 }, CommonHelper.StringToByteArray(fields[5]));
            // A verify run writes no binary file, so field 6 is empty, and result 0x00 reads as
            // Pass.
            Assert.Equal(string.Empty, fields[6]);
        }

        [Fact]
        public void LogEntityFactory_GivesAnEntityPerRunTypeOnly()
        {
            Assert.IsType<ProgramLogEntity>(LogEntityFactory.Get(LogType.Program));
            Assert.IsType<VerifyLogEntity>(LogEntityFactory.Get(LogType.Verify));
            // LogType.All has no entity of its own and gives null.
            Assert.Null(LogEntityFactory.Get(LogType.All));
        }
    }
}
