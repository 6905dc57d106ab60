/*
 * Tests the update path piece by piece: parsing the update info XML, downloading over HTTP with
 * progress and cancel, reading a local firmware container, and choosing which firmware containers
 * to fetch. An in-process HttpListener serves fixed bytes and records each requested path, so
 * tests can check what was asked for. Tests that touch the registry or the shared update folder
 * save the old values first and put them back in finally blocks, because that state outlives the
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using FirmwareFileFormat;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Update;
using TimeMachineHelper;
using Xunit;

namespace TimeMachine.Tests
{
    public class UpdateTests
    {
        // Serves every request with its body until disposed, recording the decoded request paths.
        private sealed class LocalServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public readonly List<string> Requested = new List<string>();
            public readonly string Url;

            /// <summary>
            /// HttpListener needs a concrete port in its prefix. A TcpListener on port 0 borrows a
            /// free port from the OS and releases it just before the HttpListener takes it.
            /// </summary>
            public LocalServer(Func<string, byte[]> body)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = _listener.GetContext();
                            // Strips the leading slash and unescapes, so a request for
                            // "TimeMachine%20Update%20Info.xml" is recorded as "TimeMachine Update
                            // Info.xml".
                            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
                            lock (Requested) Requested.Add(path);
                            byte[] data = body(path);
                            // The content length is sent so the client knows the body size before
                            // reading it.
                            context.Response.ContentLength64 = data.Length;
                            // Write and Close failures are ignored, since a client that cancels
                            // mid-download drops the connection.
                            try { context.Response.OutputStream.Write(data, 0, data.Length); } catch { }
                            try { context.Response.Close(); } catch { }
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                _listener.Close();
            }
        }

        private static string TempFolder()
        {
            // A fresh uniquely named folder with a trailing separator, so file names can be
            // appended with +.
            string folder = Path.Combine(Path.GetTempPath(), "UpdateTests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void UpdateInfoFile_DeserializesSoftwareAndFirmwareParts()
        {
            string folder = TempFolder();
            try
            {
                string file = folder + Constants.UpdateInfoFileName;
                File.WriteAllText(file,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                    "<TimeMachineUpdateInfo>\n" +
                    "  <Firmware><File>TMC_3.fwc</File><FileTM>TM_2.fwc</FileTM></Firmware>\n" +
                    "  <Software><MinorVersion>0.1</MinorVersion><Version>2.33</Version><File>TimeMachineSetup.exe</File></Software>\n" +
                    "</TimeMachineUpdateInfo>");

                // As UpdateHelper.CheckUpdateOnServer reads it
                TimeMachineUpdateInfo info = new TimeMachineUpdateInfo();
                // The XML element names map onto the info class's Software and Firmware parts, and
                // Version reads as the number 2.33.
                XmlSerializer serializer = new XmlSerializer(info.GetType());
                using (StreamReader reader = new StreamReader(file))
                {
                    info = (TimeMachineUpdateInfo)serializer.Deserialize(reader);
                }

                Assert.Equal(2.33, info.Software.Version);
                Assert.Equal("TimeMachineSetup.exe", info.Software.File);
                Assert.Equal("TMC_3.fwc", info.Firmware.File);
                Assert.Equal("TM_2.fwc", info.Firmware.FileTM);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FileDownloader_SavesUnderUrlNameAndReportsProgressTo100()
        {
            byte[] content = new byte[50000];
            // Seed 1 gives fixed pseudo-random bytes, so the saved file can be compared exactly.
            new Random(1).NextBytes(content);
            string folder = TempFolder();
            try
            {
                using (LocalServer server = new LocalServer(path => content))
                {
                    int lastPercent = -1;
                    FileDownloader downloader = new FileDownloader();
                    downloader.ProgressChanged += (s, e) => lastPercent = e.PercentDone;

                    // Only a folder is passed; the saved file takes its name from the URL's last
                    // segment, unescaped, as the assertions below show.
                    downloader.Download(server.Url + Constants.UpdateInfoFileName, folder);

                    Assert.Equal(new[] { "TimeMachine Update Info.xml" }, server.Requested.ToArray());
                    Assert.Equal(content, File.ReadAllBytes(folder + "TimeMachine Update Info.xml"));
                    // The last progress event reports 100 once the whole body has been read.
                    Assert.Equal(100, lastPercent);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FileDownloader_CancelStopsDownloadInProgress()
        {
            // 4 MiB gives enough progress events for the first one to cancel well before the end.
            byte[] content = new byte[4 * 1024 * 1024];
            string folder = TempFolder();
            try
            {
                using (LocalServer server = new LocalServer(path => content))
                {
                    int lastPercent = 0;
                    FileDownloader downloader = new FileDownloader();
                    // Cancelling from inside the first progress handler stops the transfer while
                    // it is still running.
                    downloader.ProgressChanged += (s, e) =>
                    {
                        lastPercent = e.PercentDone;
                        downloader.Cancel();
                    };

                    // A cancelled download surfaces as a WebException or a subclass of it, and
                    // progress never reaches 100.
                    Assert.ThrowsAny<WebException>(() => downloader.Download(server.Url + "big.bin", folder));
                    Assert.True(lastPercent < 100);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PrepareUpdateFiles_ReturnsContainerVersions()
        {
            // Saves the registry value so the finally block can restore the machine's setting.
            object old = RegistryHelper.GetValue(Constants.CurrentFirmwareUpdateContainer);
            string folder = TempFolder();
            try
            {
                // A text container made of header lines, then image sections. The test reads back
                // MCU version 1.06, FPGA version 3 and the critical flag from these lines.
                File.WriteAllLines(folder + "TMC.fwc", new[] { "TMC 2", "CRITICAL 1", "IMAGE TMC_MCU 2", "MCU 1.06", ":00000001FF", "IMAGE TMC_FPGA 1", "FPGA 3" });
                RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainer, folder + "TMC.fwc");

                // The container is found through the registry value name passed in, and its
                // version-2 header yields a TMC_version_2 object.
                TMC_version_2 file = Assert.IsType<TMC_version_2>(UpdateHelper.PrepareUpdateFiles(Constants.CurrentFirmwareUpdateContainer));

                Assert.Equal(FileVersion.V2, file.FileVersion);
                Assert.Equal(1.06, file.VersionMCU);
                Assert.Equal(3, file.VersionFPGA);
                Assert.True(file.CriticalUpdate);
            }
            finally
            {
                RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainer, old);
                Directory.Delete(folder, true);
                // Removes whatever the run left at the MCU and FPGA firmware image paths.
                File.Delete(Constants.TMC_MCU_FW_FilePath);
                File.Delete(Constants.TMC_FPGA_FW_FilePath);
            }
        }

        [Fact]
        public void CheckFirmwareUpdate_DownloadsOnlyContainerRegistryDoesNotHold()
        {
            string oldUrl = RegistryHelper.UpdateURL;
            object oldTMC = RegistryHelper.GetValue(Constants.CurrentFirmwareUpdateContainer);
            object oldTM = RegistryHelper.GetValue(Constants.CurrentFirmwareUpdateContainerTM);
            // A GUID in the name ensures the registry cannot already point at this file, so it
            // must be downloaded.
            string newTMC = "TMC_test_" + Guid.NewGuid().ToString("N") + ".fwc";
            // The TM container the registry already holds matches FileTM below, so it must not be
            // fetched.
            string heldTM = Constants.UpdateFilesFolder + "TM_held.fwc";
            byte[] content = { 1, 2, 3, 4 };
            try
            {
                using (LocalServer server = new LocalServer(path => content))
                {
                    RegistryHelper.UpdateURL = server.Url;
                    RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainer, Constants.UpdateFilesFolder + "TMC_old.fwc");
                    RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainerTM, heldTM);

                    // Only the TMC file name differs from what the registry holds. So only that
                    // file is requested, saved in the update folder and recorded in the registry,
                    // while the TM entry stays as it was.
                    new FirmwareUpdateInfo { File = newTMC, FileTM = "TM_held.fwc" }.CheckFirmwareUpdate(false);

                    Assert.Equal(new[] { newTMC }, server.Requested.ToArray());
                    Assert.Equal(content, File.ReadAllBytes(Constants.UpdateFilesFolder + newTMC));
                    Assert.Equal(Constants.UpdateFilesFolder + newTMC, RegistryHelper.GetValue(Constants.CurrentFirmwareUpdateContainer));
                    Assert.Equal(heldTM, RegistryHelper.GetValue(Constants.CurrentFirmwareUpdateContainerTM));
                }
            }
            finally
            {
                RegistryHelper.UpdateURL = oldUrl;
                RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainer, oldTMC);
                RegistryHelper.SetValue(Constants.CurrentFirmwareUpdateContainerTM, oldTM);
                // Deletes the downloaded container from the shared update folder.
                File.Delete(Constants.UpdateFilesFolder + newTMC);
            }
        }
    }
}
