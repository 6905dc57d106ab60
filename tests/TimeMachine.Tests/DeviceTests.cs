/*
 * Exercises DeviceHelper's program and verify calls against the file-based programmer in
 * SiT_ProgrammerInterface, and the auto-detect worker's thread property. WithProgrammer points
 * TM_PROGRAMMER_FILE at a fresh temporary file for one action and restores the variable
 * afterwards, so each test decides what is attached.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using LibraryCore;
using TimeMachine.Helpers;
using USBEngine;
using Xunit;

namespace TimeMachine.Tests
{
    public class DeviceTests
    {
        // Points the programmer stand-in at a programmer file (null: none attached) for the action.
        private static void WithProgrammer(string description, Action action)
        {
            string old = Environment.GetEnvironmentVariable("TM_PROGRAMMER_FILE");
            // A GUID-named file keeps runs from sharing a programmer. With a null description no
            // file is written, which SiT_ProgrammerInterface reads as no programmer attached.
            string file = Path.Combine(Path.GetTempPath(), "programmer_" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                if (description != null)
                {
                    File.WriteAllText(file, description);
                }
                Environment.SetEnvironmentVariable("TM_PROGRAMMER_FILE", file);
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("TM_PROGRAMMER_FILE", old);
                // File.Delete does nothing for a path that was never created, so the null case
                // cleans up without error.
                File.Delete(file);
            }
        }

        [Fact]
        public void ProgramAndVerify_ReturnTheProgrammersReply_ResultCodeFirst()
        {
            // With result=1D, the reply begins with byte 0x1D and continues with the ASCII of the
            // sent string, as built by Reply.
            WithProgrammer("info=2 1.05 3\nserial=TM2-000123\nsocket1=am_Part_Inserted SiT8008AI-12-18E-25.000000\nresult=1D\n", () =>
            {
                byte[] programmed = DeviceHelper.Program(M_SiT_ProgrammerChannels.CHANNEL_1, "0A1B2C");
                Assert.Equal(0x1D, programmed[0]);
                Assert.Equal("0A1B2C", Encoding.ASCII.GetString(programmed, 1, programmed.Length - 1));

                IBehaviour content = new PartNumberBehaviour("SiT8008");
                byte[] verified = DeviceHelper.Verify(M_SiT_ProgrammerChannels.CHANNEL_1, content);
                Assert.Equal(0x1D, verified[0]);
                // The verify parameters of the content are what reaches the programmer
                Assert.Equal(content.GetVerifyParameters(), Encoding.ASCII.GetString(verified, 1, verified.Length - 1));
            });
        }

        [Fact]
        public void AutoDetect_StartAfterStopGetsANewThreadWhileTheAbortedOneFinishes()
        {
            // What Stop or Pause leaves behind: a thread told to abort that has not stopped yet.
            PropertyInfo autoDetectThread = typeof(DeviceHelper).Assembly.GetType("TimeMachine.Helpers.AutoDetectWorker").GetProperty("AutoDetectThread");
            ManualResetEventSlim running = new ManualResetEventSlim();
            // The finally block sleeps 500 ms, so after Abort the thread stays alive for a while,
            // like a worker that has not yet stopped.
            Thread aborted = new Thread(() => { try { running.Set(); Thread.Sleep(Timeout.Infinite); } finally { Thread.Sleep(500); } }) { IsBackground = true };
            aborted.Start();
            running.Wait();
            aborted.Abort();
            autoDetectThread.SetValue(null, aborted);
            try
            {
                // Reading the property while the stored thread is still aborting should give a
                // new, unstarted thread instead of the old one.
                Thread next = (Thread)autoDetectThread.GetValue(null);

                Assert.NotSame(aborted, next);
                Assert.True((next.ThreadState & ThreadState.Unstarted) != 0);
            }
            finally
            {
                // Clearing the static property keeps the fabricated thread away from later tests.
                autoDetectThread.SetValue(null, null);
            }
        }

        [Fact]
        public void ProgramAndVerify_WithoutProgrammer_ReturnNull()
        {
            WithProgrammer(null, () =>
            {
                // With no programmer file the interface throws SiT_ProgrammerException, and
                // DeviceHelper should return null instead.
                Assert.Null(DeviceHelper.Program(M_SiT_ProgrammerChannels.CHANNEL_2, "0A1B2C"));
                Assert.Null(DeviceHelper.Verify(M_SiT_ProgrammerChannels.CHANNEL_2, new PartNumberBehaviour("SiT8008")));
            });
        }
    }
}
