/*
 * Tests the log viewers, the checksum, cancel wiring and FTP log upload against files in a
 * per-test temp folder that the base class supplies. Most tests write Log.csv through the
 * program's own log entities, or write SearchableLog.csv directly. They then build a fresh view
 * model, which sees the file without further calls, and assert on its ordered and filtered lists.
 * Filter tests set one filter, check it, and reset it to "All" or empty before the next, so each
 * filter is judged alone. The upload test runs a loopback FTP server on a background thread and
 * inspects what it stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TimeMachine.Helpers;
using TimeMachine.Log;
using TimeMachine.ViewModels;
using TimeMachineHelper;
using Xunit;

namespace TimeMachine.Tests
{
    /// <summary>
    /// Inheriting the temp folder means each test's Log.csv and SearchableLog.csv start absent and
    /// are deleted afterwards.
    /// </summary>
    public class LogsViewerTests : TempLogFolder
    {
        /// <summary>
        /// Two fixed start times on different calendar days, so day-level date filters can split
        /// them. Day1 also carries a time of day, which shows that the From bound compares by date
        /// rather than by instant.
        /// </summary>
        private static readonly DateTime Day1 = new DateTime(2021, 3, 4, 10, 20, 30);
        private static readonly DateTime Day2 = new DateTime(2021, 3, 6, 11, 0, 0);

        // An older passing program run and a newer failing verify run, written by the program's own logger.
        private static void WriteTwoLogs()
        {
            // Result 0x00 is the run the "Pass" filter keeps and 0x01 is the failing one; each run
            // spans five seconds.
            new ProgramLogEntity { StartDateTime = Day1, FinishDateTime = Day1.AddSeconds(5), Partnumber = "SiT8008AI-11-33E-25.000000", TrackingID = "Lot123", ProgramResult = 0x00 }.Log();
            new VerifyLogEntity { StartDateTime = Day2, FinishDateTime = Day2.AddSeconds(5), Partnumber = "SiT1602BI-12-18E-10.000000", TrackingID = "Lot456", VerifyResult = 0x01 }.Log();
        }

        /// <summary>
        /// Writes two data-log rows: a start time formatted by DateTime's current-culture ToString,
        /// then ten fields in the column order the newest-first test maps to DataLogEntity
        /// properties. The operation types Program and ProgramVerify differ only by a suffix, which
        /// the operation filter check relies on.
        /// </summary>
        private static void WriteSearchableLog()
        {
            File.WriteAllLines(Constants.SearchableLogFileFullPath, new[]
            {
                string.Join(",", Day1, "Anna", "L1", "V1", "10", "Program", "Channel_1", "S1", "SiT8008AI-11-33E-25.000000", "FP1", "a.xlsx"),
                string.Join(",", Day2, "Boris", "L2", "V2", "20", "ProgramVerify", "Channel_2", "S2", "SiT1602BI-12-18E-10.000000", "FP2", "b.xlsx")
            });
        }

        [Fact]
        public void ViewLogs_ReadsLogCsvNewestFirst()
        {
            WriteTwoLogs();

            ViewLogsViewModel viewModel = new ViewLogsViewModel();

            // Day2's verify run was logged second yet must come first, because the list is sorted
            // newest first. AllLogs keeps the same order, as the last assertion shows.
            Assert.Equal(LogType.Verify, viewModel.LogsAccordingToSelectedType[0].LogType);
            BaseLog program = viewModel.LogsAccordingToSelectedType[1];
            Assert.Equal(LogType.Program, program.LogType);
            Assert.Equal(Day1, program.StartDateTime);
            Assert.Equal(Day1.AddSeconds(5), program.FinishDateTime);
            Assert.Equal("SiT8008AI-11-33E-25.000000", program.Partnumber);
            Assert.Equal("Lot123", program.TrackingID);
            Assert.Equal((byte)0x01, viewModel.AllLogs[0].Result);
        }

        [Fact]
        public void ViewLogs_FiltersByTypeTrackingIDPartNumberAndResult()
        {
            WriteTwoLogs();
            ViewLogsViewModel viewModel = new ViewLogsViewModel();

            // Each filter is set alone and then put back to its neutral value, so the next check
            // sees only its own effect.
            viewModel.SelectedLogType = LogType.Program;
            Assert.Equal("Lot123", viewModel.LogsAccordingToSelectedType.Single().TrackingID);
            viewModel.SelectedLogType = LogType.All;

            viewModel.SelectedTrackingID = "Lot456";
            Assert.Equal(LogType.Verify, viewModel.LogsAccordingToSelectedType.Single().LogType);
            viewModel.SelectedTrackingID = "All";

            // A leading fragment of one part number matches only that entry, so part number
            // matching is partial.
            viewModel.PartNumber = "SiT8008";
            Assert.Equal(LogType.Program, viewModel.LogsAccordingToSelectedType.Single().LogType);
            viewModel.PartNumber = "";

            // "Pass" keeps the result-0x00 program run and drops the 0x01 verify run.
            viewModel.SelectedOperationResult = "Pass";
            Assert.Equal(LogType.Program, viewModel.LogsAccordingToSelectedType.Single().LogType);
            viewModel.SelectedOperationResult = "All";

            // With every filter back at its neutral value, both entries return.
            Assert.Equal(2, viewModel.LogsAccordingToSelectedType.Count);
        }

        [Fact]
        public void ViewLogs_FiltersByDatesInclusiveAndEmptiesWhenToIsBeforeFrom()
        {
            WriteTwoLogs();
            ViewLogsViewModel viewModel = new ViewLogsViewModel();

            // From on Day1's date keeps the Day1 entry even though it started at 10:20:30, so From
            // compares by date and is inclusive.
            viewModel.SelectedDateTimeFrom = Day1.ToShortDateString();
            Assert.Equal(2, viewModel.LogsAccordingToSelectedType.Count);
            // To on the same day keeps Day1 and drops Day2, so To is inclusive too.
            viewModel.SelectedDateTimeTo = Day1.ToShortDateString();
            Assert.Equal(LogType.Program, viewModel.LogsAccordingToSelectedType.Single().LogType);

            // From on Day2 with To still on Day1 gives an empty list, so the bounds are not
            // swapped.
            viewModel.SelectedDateTimeFrom = Day2.ToShortDateString();
            Assert.Empty(viewModel.LogsAccordingToSelectedType);
        }

        [Fact]
        public void ViewLogs_SkipsLinesOfOtherTypes()
        {
            WriteTwoLogs();
            string[] lines = File.ReadAllLines(Constants.LogFileFullPath);
            // Puts a three-field line of an unknown type between the two real records; the reader
            // must skip it and keep both.
            File.WriteAllLines(Constants.LogFileFullPath, new[] { lines[0], "Type,Start,Partnumber", lines[1] });

            Assert.Equal(2, new ViewLogsViewModel().AllLogs.Count);
        }

        [Fact]
        public void LogViewers_SkipAnUnreadableLineAndKeepTheLinesAfterIt()
        {
            // Log.csv is closed all the same, so the next run is logged.
            WriteTwoLogs();
            string[] lines = File.ReadAllLines(Constants.LogFileFullPath);
            // The bad line copies a program record's field layout but has a start time that cannot
            // be parsed.
            File.WriteAllLines(Constants.LogFileFullPath, new[] { lines[0], "Program,not a date,PN,ID,Pass,00,,x", lines[1] });
            WriteSearchableLog();
            lines = File.ReadAllLines(Constants.SearchableLogFileFullPath);
            // The searchable log gets the same treatment: a line whose first field is not a date
            // sits between the two real rows.
            File.WriteAllLines(Constants.SearchableLogFileFullPath, new[] { lines[0], "not a date,Anna", lines[1] });

            Assert.Equal(2, new ViewLogsViewModel().AllLogs.Count);
            // Each viewer keeps the two good lines on either side of the bad one.
            Assert.Equal(2, new DataLogModeLogsViewModel().AllLogs.Count);

            new VerifyLogEntity { StartDateTime = Day2, FinishDateTime = Day2, Partnumber = "SiT9120AI-L1-33E-100.000000", TrackingID = "Next", VerifyResult = 0x00 }.Log();
            // The part number followed directly by the tracking ID identifies the newly appended
            // line.
            Assert.Contains(File.ReadAllLines(Constants.LogFileFullPath), line => line.Contains("SiT9120AI-L1-33E-100.000000,Next,"));
        }

        [Fact]
        public void DataLog_ReadsSearchableLogNewestFirst()
        {
            WriteSearchableLog();

            DataLogModeLogsViewModel viewModel = new DataLogModeLogsViewModel();

            // First() is the Day2 row written second, so rows come back newest first. The array
            // comparison pins each of the ten fields after the date to its property.
            DataLogEntity newest = viewModel.LogsAccordingToSelectedType.First();
            Assert.Equal(Day2, newest.StartDateTime);
            Assert.Equal(new[] { "Boris", "L2", "V2", "20", "ProgramVerify", "Channel_2", "S2", "SiT1602BI-12-18E-10.000000", "FP2", "b.xlsx" },
                new[] { newest.OperatorName, newest.LotID, newest.VAONumber, newest.ActualQuantity, newest.OperationType, newest.Channel, newest.SampleRequestNumber, newest.Partnumber, newest.CustomerFPPartnumber, newest.PathToExcelFile });
            Assert.Equal(Day1, viewModel.LogsAccordingToSelectedType.Last().StartDateTime);
        }

        [Fact]
        public void DataLog_FiltersNarrowEachOther()
        {
            WriteSearchableLog();
            DataLogModeLogsViewModel viewModel = new DataLogModeLogsViewModel();

            viewModel.SelectedChannel = "Channel_1";
            Assert.Equal("Anna", viewModel.LogsAccordingToSelectedType.Single().OperatorName);
            // Adding Boris while Channel_1 still holds leaves nothing, because the filters combine
            // and each narrows the other.
            viewModel.SelectedOperatorName = "Boris";
            Assert.Empty(viewModel.LogsAccordingToSelectedType);
            viewModel.SelectedChannel = "All";
            Assert.Equal("Boris", viewModel.LogsAccordingToSelectedType.Single().OperatorName);
            viewModel.SelectedOperatorName = "All";

            // Only the operation picked, not one whose name holds it.
            viewModel.SelectedOperationType = "Program";
            // Program is also a substring of ProgramVerify, so getting a single row proves the
            // match is exact.
            Assert.Equal("Anna", viewModel.LogsAccordingToSelectedType.Single().OperatorName);
            viewModel.SelectedOperationType = "All";

            // A From and a To on the same day select just that day's row.
            viewModel.SelectedDateTimeFrom = Day2.ToShortDateString();
            viewModel.SelectedDateTimeTo = Day2.ToShortDateString();
            Assert.Equal("Boris", viewModel.LogsAccordingToSelectedType.Single().OperatorName);
        }

        [Fact]
        public void Container_ShowFromEitherLogViewModelClosesTheViewer()
        {
            // Each child view model's CancelCommand must reach the container and set its Cancel
            // text. A fresh container is used per child, so the second check cannot pass on the
            // first one's leftover value.
            ViewLogsContainerViewModel viewer = new ViewLogsContainerViewModel();
            viewer.ViewLogsViewModel.CancelCommand.Execute(null);
            Assert.False(string.IsNullOrEmpty(viewer.Cancel));

            viewer = new ViewLogsContainerViewModel();
            viewer.DataLogModeLogsViewModel.CancelCommand.Execute(null);
            Assert.False(string.IsNullOrEmpty(viewer.Cancel));
        }

        [Fact]
        public void Crc32_OfCheckString()
        {
            // "123456789" is the usual CRC-32 check input and "cbf43926" is its standard result.
            // Matching it byte by byte in hex shows the hash bytes come out most significant
            // first.
            byte[] hash = new Crc32().ComputeHash(Encoding.ASCII.GetBytes("123456789"));

            Assert.Equal("cbf43926", string.Concat(hash.Select(b => b.ToString("x2"))));
        }

        // A loopback FTP server: it refuses APPE (the file is not there yet) and records each
        // stored file's path and content.
        private sealed class LocalFtpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free loopback port, which the constructor reads back to
            /// build Url.
            /// </summary>
            private readonly TcpListener _control = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Keyed by the absolute path built from the current folder, for example
            /// "/SN1_folder/Log.csv"; the value is the whole uploaded body.
            /// </summary>
            public readonly Dictionary<string, string> Stored = new Dictionary<string, string>();
            public readonly string Url;

            public LocalFtpServer()
            {
                _control.Start();
                Url = "ftp://127.0.0.1:" + ((IPEndPoint)_control.LocalEndpoint).Port;
                // One background thread serves control connections one at a time until Dispose
                // stops the listener. Stopping makes AcceptTcpClient throw, and the empty catch
                // ends the loop. IsBackground keeps the thread from holding the test process open.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = _control.AcceptTcpClient())
                                Serve(client.GetStream());
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
            }

            private void Serve(NetworkStream stream)
            {
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                // Set by PASV and used by the next STOR, so a STOR needs a PASV before it.
                TcpListener data = null;
                string folder = "/";
                // Relative names are joined to the current folder and absolute ones are kept. With
                // folder "/" and "Log.csv" the result is "/Log.csv"; after CWD SN1_folder it is
                // "/SN1_folder/Log.csv".
                Func<string, string> path = name => name.StartsWith("/") ? name : folder.TrimEnd('/') + "/" + name;
                // An FTP client waits for this 220 greeting before it sends any command.
                writer.WriteLine("220 ready");
                // Reads commands until the client closes the connection, at which point ReadLine
                // returns null.
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    // The argument is everything after the verb and one space, so "CWD SN1_folder"
                    // gives "SN1_folder" and a bare verb gives an empty string.
                    string argument = line.Length > verb.Length ? line.Substring(verb.Length + 1) : string.Empty;
                    switch (verb)
                    {
                        case "USER": writer.WriteLine("331 password"); break;
                        case "PASS": writer.WriteLine("230 in"); break;
                        case "PWD": writer.WriteLine("257 \"" + folder + "\""); break;
                        // CWD accepts any name without checking that the folder exists, so
                        // whatever folder the client picks becomes current.
                        case "CWD": folder = path(argument); writer.WriteLine("250 ok"); break;
                        case "PASV":
                            data = new TcpListener(IPAddress.Loopback, 0);
                            data.Start();
                            int port = ((IPEndPoint)data.LocalEndpoint).Port;
                            // The port goes out as two bytes, high then low. Port 50000 gives
                            // 195,80, since 195*256+80 = 50000.
                            writer.WriteLine("227 Entering Passive Mode (127,0,0,1," + (port / 256) + "," + (port % 256) + ")");
                            break;
                        // Refusing every APPE makes the client see the target file as not existing
                        // yet.
                        case "APPE": writer.WriteLine("550 no such file"); break;
                        case "STOR":
                            writer.WriteLine("150 send");
                            // Reads the data connection to its end, so the stored text is exactly
                            // what the client sent before closing it. The lock guards the
                            // dictionary against concurrent use.
                            using (TcpClient client = data.AcceptTcpClient())
                            using (StreamReader content = new StreamReader(client.GetStream()))
                                lock (Stored) Stored[path(argument)] = content.ReadToEnd();
                            // Each PASV listener serves a single transfer.
                            data.Stop();
                            writer.WriteLine("226 stored");
                            break;
                        case "QUIT": writer.WriteLine("221 bye"); return;
                        // Any other command gets a bare success reply.
                        default: writer.WriteLine("200 ok"); break;
                    }
                }
            }

            public void Dispose()
            {
                _control.Stop();
            }
        }

        [Fact]
        public void SendLogs_AppendToAMissingFileUploadsItIntoTheCustomerFolder()
        {
            // TempLogFolder does not redirect LogFilePath, so this test saves and restores it
            // itself.
            string logFilePath = Constants.LogFilePath;
            try
            {
                Constants.LogFilePath = _folder;
                // This local file's content is what the assertion expects to see uploaded.
                File.WriteAllText(_folder + "Log.csv", "Program,line\r\n");
                using (LocalFtpServer server = new LocalFtpServer())
                {
                    // Appending to a file the server reports as missing must still upload it into
                    // the given folder on the server.
                    LogHelper.AppendFile(server.Url, "user", "password", "Log.csv", new List<string> { "Program,line" }, "SN1_folder");

                    Assert.Equal("Program,line\r\n", server.Stored["/SN1_folder/Log.csv"]);
                }
            }
            finally
            {
                Constants.LogFilePath = logFilePath;
            }
        }
    }
}
