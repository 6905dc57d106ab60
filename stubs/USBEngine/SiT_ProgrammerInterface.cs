// Stand-in for the programmer driver library's entry points (SiT_ProgrammerInterface and
// SiT_ProgrammerHelper). No device is rebuilt here: the attached programmer is a small text file.
//
// Where the file is: the path in the environment variable TM_PROGRAMMER_FILE; when that variable
// is not set, "programmer.txt" beside the executable. No file means no programmer is attached.
//
// The file holds one "key=value" per line (unknown keys are skipped):
//   info=2 1.05 3          device info string: [0] device type ("2" or "4"), [2..5] MCU version,
//                          [7] FPGA version digit (type "4" has no FPGA: "4 1.02")
//   serial=TM2-000123      serial number
//   boot=1                 optional: the programmer waits in boot (DFU) mode for its firmware
//   board=M_SOCKET_MASTER  socket board (an M_socket_board_type_t name); absent: no socket board
//   socket1=am_Part_Inserted SiT8008AI-12-18E-25.000000
//                          socket 1..3: insertion state (an M_part_insertion_status_t name) and the
//                          part number; an absent socket line reads as am_Part_Removed
//   result=00              result code (hex byte) program and verify return as the first reply byte
//
// The file is read on every call, so editing it plugs parts in and out. Once InitDeviceCommunication
// has run, a timer looks at the file twice a second: when a running programmer's file appears (at
// its first look too, and when boot mode ends) it raises the attached then the arrived callback;
// when the file goes (or the programmer drops into boot mode) it raises the detached one. Commands
// (AutoDetect, Program, Verify, WriteFirmwareImage) throw SiT_ProgrammerException when no programmer
// runs (none, or in boot mode).
// Firmware written to the programmer (UpdateAllDFU, WriteFirmwareImage) is stored back into the
// file's info line and ends boot mode. A firmware image is a text file whose first line is
// "MCU <version>" or "FPGA <version>" (the container format is in FirmwareFileFormat/Deserializer.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SiT_ProgrammerHandler.Delegates;
using SiT_ProgrammerHandler.InitDevice;
using USBEngine.Enums;
using USBEngine.Exceptions;

namespace USBEngine
{
	public static class SiT_ProgrammerInterface
	{
		/// <summary>Time one auto-detect scan of the sockets takes.</summary>
		private const int ScanPeriodMilliseconds = 250;

		private static VoidDelegate _attached;
		private static VoidDelegate _detached;
		private static VoidDelegate _arrived;
		private static VoidDelegate _busyStyle;
		private static VoidDelegate _progressStyle;

		/// <summary>Time between two looks of the watcher at the programmer file.</summary>
		private const int WatchPeriodMilliseconds = 500;

		/// <summary>Started by InitDeviceCommunication; raises attach and detach.</summary>
		private static Timer _watcher;

		/// <summary>Whether the watcher's last look found a running programmer.</summary>
		private static bool _running;

		/// <summary>What auto-detect last reported per socket, so a part still in place is reported as such.</summary>
		private static readonly Dictionary<int, M_channel_status_t> _lastReported = new Dictionary<int, M_channel_status_t>();

		internal static string ProgrammerFile
		{
			get
			{
				return Environment.GetEnvironmentVariable("TM_PROGRAMMER_FILE")
					?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "programmer.txt");
			}
		}

		/// <summary>The programmer file's values, or null when no programmer is attached.</summary>
		internal static Dictionary<string, string> ReadDevice()
		{
			if (!File.Exists(ProgrammerFile))
			{
				return null;
			}
			var device = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(ProgrammerFile))
			{
				int split = line.IndexOf('=');
				if (split > 0)
				{
					device[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
				}
			}
			return device;
		}

		/// <summary>The attached programmer running its firmware; throws when there is none.</summary>
		private static Dictionary<string, string> RunningDevice()
		{
			var device = ReadDevice();
			if (device == null)
			{
				throw new SiT_ProgrammerException("No programmer is attached.");
			}
			if (InBoot(device))
			{
				throw new SiT_ProgrammerException("The programmer is in boot mode.");
			}
			return device;
		}

		internal static bool InBoot(Dictionary<string, string> device)
		{
			return Value(device, "boot") == "1";
		}

		private static string Value(Dictionary<string, string> device, string key)
		{
			string value;
			return device.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static bool IsPresent()
		{
			return ReadDevice() != null;
		}

		/// <summary>
		/// A programmer in boot mode is reported (type "2" as InTmiiDfuMode, which the library cannot
		/// flash; type "4" as NewDeviceWasFound, for UpdateAllDFU). Starts the watcher, which
		/// announces a running programmer through the attached and arrived callbacks.
		/// </summary>
		public static M_InitDeviceResult InitDeviceCommunication()
		{
			if (_watcher == null)
			{
				_watcher = new Timer(Watch, null, WatchPeriodMilliseconds, Timeout.Infinite);
			}
			var device = ReadDevice();
			if (device == null)
			{
				return M_InitDeviceResult.NoTMDevicesWereFound;
			}
			if (InBoot(device))
			{
				return Value(device, "info").StartsWith("2") ? M_InitDeviceResult.InTmiiDfuMode : M_InitDeviceResult.NewDeviceWasFound;
			}
			return M_InitDeviceResult.AllDevicesWereInitialized;
		}

		/// <summary>One look at the programmer file; raises the callbacks when a running programmer came or went.</summary>
		private static void Watch(object state)
		{
			try
			{
				var device = ReadDevice();
				bool running = device != null && !InBoot(device);
				if (running != _running)
				{
					_running = running;
					if (running)
					{
						_attached?.Invoke();
						_arrived?.Invoke();
					}
					else
					{
						_detached?.Invoke();
					}
				}
			}
			catch (IOException)
			{
				// The file is being written; the next look reads it.
			}
			finally
			{
				_watcher.Change(WatchPeriodMilliseconds, Timeout.Infinite);
			}
		}

		public static void SetDeviceAttachedEvent(VoidDelegate callback) { _attached = callback; }
		public static void SetDeviceDetachedEvent(VoidDelegate callback) { _detached = callback; }
		public static void SetDeviceArrivedEvent(VoidDelegate callback) { _arrived = callback; }
		public static void SetBusyStyleEvent(VoidDelegate callback) { _busyStyle = callback; }
		public static void SetProgressStyleEvent(VoidDelegate callback) { _progressStyle = callback; }

		/// <summary>Device info string: [0] device type ("2" or "4"), [2..5] MCU version ("1.05"), [7] FPGA version digit; "*" when no device.</summary>
		public static string GetDeviceInfo()
		{
			var device = ReadDevice();
			return device == null ? "*" : Value(device, "info");
		}

		/// <summary>Empty when no device.</summary>
		public static string GetSerialNumber()
		{
			var device = ReadDevice();
			return device == null ? string.Empty : Value(device, "serial");
		}

		/// <summary>Type "2" is Tia2, type "4" Tia3; each has its Boot state in boot mode.</summary>
		public static M_DeviceState GetDeviceState()
		{
			var device = ReadDevice();
			if (device == null)
			{
				throw new SiT_ProgrammerException("No programmer is attached.");
			}
			bool boot = InBoot(device);
			if (Value(device, "info").StartsWith("2"))
			{
				return boot ? M_DeviceState.Tia2Boot : M_DeviceState.Tia2;
			}
			return boot ? M_DeviceState.Tia3Boot : M_DeviceState.Tia3;
		}

		/// <summary>
		/// Scans the sockets. A part reported as am_Part_Inserted is reported as am_Part_Is_No_Inserted
		/// (still in) on later scans until am_ADS_Restart starts the report afresh.
		/// </summary>
		public static M_ProgCom_AutoDetect_Response AutoDetect(M_ProgCom_AutoDetect_Params parameters)
		{
			Thread.Sleep(ScanPeriodMilliseconds);
			var device = RunningDevice();
			if (parameters.AutodetectState == M_autodetect_state_t.am_ADS_Restart)
			{
				_lastReported.Clear();
			}

			var channels = new M_channel_status_t[3];
			for (int socket = 1; socket <= 3; socket++)
			{
				string[] line = Value(device, "socket" + socket).Split(new[] { ' ' }, 2);
				var status = new M_channel_status_t
				{
					PartInsertionStatus = line[0] == string.Empty ? M_part_insertion_status_t.am_Part_Removed : (M_part_insertion_status_t)Enum.Parse(typeof(M_part_insertion_status_t), line[0]),
					PartNumber = line.Length > 1 ? line[1] : string.Empty
				};
				M_channel_status_t last;
				if (status.PartInsertionStatus == M_part_insertion_status_t.am_Part_Inserted && _lastReported.TryGetValue(socket, out last)
					&& (last.PartInsertionStatus == M_part_insertion_status_t.am_Part_Inserted || last.PartInsertionStatus == M_part_insertion_status_t.am_Part_Is_No_Inserted)
					&& last.PartNumber == status.PartNumber)
				{
					status.PartInsertionStatus = M_part_insertion_status_t.am_Part_Is_No_Inserted;
				}
				_lastReported[socket] = status;
				channels[socket - 1] = status;
			}

			string board = Value(device, "board");
			var boardType = board == string.Empty ? M_socket_board_type_t.M_SOCKET_INVALID : (M_socket_board_type_t)Enum.Parse(typeof(M_socket_board_type_t), board);
			return new M_ProgCom_AutoDetect_Response
			{
				AutodetectStatus = new M_AutodetectStatus
				{
					ChannelStatus = channels,
					SocketBoardType = boardType,
					SocketInsertionStatus = boardType == M_socket_board_type_t.M_SOCKET_INVALID ? M_socket_insertion_staus_t.am_Socket_Not_Inserted : M_socket_insertion_staus_t.am_Socket_Inserted
				}
			};
		}

		/// <summary>Programs the part in the channel's socket. Reply: the result code, then the program string's ASCII.</summary>
		public static byte[] Program(M_SiT_ProgrammerChannels channel, string programString)
		{
			return Reply(RunningDevice(), programString);
		}

		/// <summary>Verifies the part in the channel's socket. Reply: the result code, then the verify string's ASCII.</summary>
		public static byte[] Verify(M_SiT_ProgrammerChannels channel, string verifyString)
		{
			return Reply(RunningDevice(), verifyString);
		}

		private static byte[] Reply(Dictionary<string, string> device, string command)
		{
			var reply = new List<byte> { byte.Parse(Value(device, "result"), NumberStyles.HexNumber) };
			reply.AddRange(Encoding.ASCII.GetBytes(command));
			return reply.ToArray();
		}

		/// <summary>Writes one firmware image into the running programmer.</summary>
		public static void WriteFirmwareImage(string imagePath)
		{
			WriteImages(RunningDevice(), imagePath);
		}

		/// <summary>
		/// Takes each image's version ("MCU 1.06" or "FPGA 3" on its first line) into the info line,
		/// ends boot mode and saves the programmer file.
		/// </summary>
		internal static void WriteImages(Dictionary<string, string> device, params string[] imagePaths)
		{
			List<string> info = Value(device, "info").Split(' ').ToList();
			foreach (string imagePath in imagePaths)
			{
				string[] version = File.ReadLines(imagePath).First().Split(' ');
				int index = version[0] == "MCU" ? 1 : 2;
				while (info.Count <= index)
				{
					info.Add(string.Empty);
				}
				info[index] = version[1];
			}
			device["info"] = string.Join(" ", info);
			device.Remove("boot");
			File.WriteAllLines(ProgrammerFile, device.Select(pair => pair.Key + "=" + pair.Value));
		}

		internal static void FlashingStarted()
		{
			_progressStyle?.Invoke();
		}

		internal static void FlashingFinished()
		{
			_busyStyle?.Invoke();
		}
	}

	public static class SiT_ProgrammerHelper
	{
		private static string _tmcMcuPath;
		private static string _tmcFpgaPath;
		private static string _tmMcuPath;

		/// <summary>Oldest MCU firmware this library can talk to.</summary>
		public static double SupportedMCU_Version { get { return 1.00; } }

		public static void SetFirmwareFiles(string tmcMcuPath, string tmcFpgaPath, string tmMcuPath)
		{
			_tmcMcuPath = tmcMcuPath;
			_tmcFpgaPath = tmcFpgaPath;
			_tmMcuPath = tmMcuPath;
		}

		/// <summary>
		/// Flashes a programmer waiting in boot mode with the stored images for its type (type "2":
		/// MCU and FPGA, type "4": MCU); the watcher then announces it as attached and arrived.
		/// </summary>
		public static void UpdateAllDFU()
		{
			var device = SiT_ProgrammerInterface.ReadDevice();
			if (device == null || !SiT_ProgrammerInterface.InBoot(device))
			{
				return;
			}
			SiT_ProgrammerInterface.FlashingStarted();
			if (device["info"].StartsWith("2"))
			{
				SiT_ProgrammerInterface.WriteImages(device, _tmcMcuPath, _tmcFpgaPath);
			}
			else
			{
				SiT_ProgrammerInterface.WriteImages(device, _tmMcuPath);
			}
			SiT_ProgrammerInterface.FlashingFinished();
		}
	}
}
