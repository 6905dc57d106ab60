// SKELETON (to be filled by the device stand-in work): stand-in for the programmer driver's entry points.
using System;
using SiT_ProgrammerHandler.Delegates;
using SiT_ProgrammerHandler.InitDevice;
using USBEngine.Enums;

namespace USBEngine
{
	public static class SiT_ProgrammerInterface
	{
		public static bool IsPresent() { throw new NotImplementedException(); }
		public static M_InitDeviceResult InitDeviceCommunication() { throw new NotImplementedException(); }
		public static void SetDeviceAttachedEvent(VoidDelegate callback) { throw new NotImplementedException(); }
		public static void SetDeviceDetachedEvent(VoidDelegate callback) { throw new NotImplementedException(); }
		public static void SetDeviceArrivedEvent(VoidDelegate callback) { throw new NotImplementedException(); }
		public static void SetBusyStyleEvent(VoidDelegate callback) { throw new NotImplementedException(); }
		public static void SetProgressStyleEvent(VoidDelegate callback) { throw new NotImplementedException(); }
		/// <summary>Device info string: [0] device type ("2" or "4"), [2..5] MCU version ("1.05"), [7] FPGA version digit; "*" when no device.</summary>
		public static string GetDeviceInfo() { throw new NotImplementedException(); }
		public static string GetSerialNumber() { throw new NotImplementedException(); }
		public static M_DeviceState GetDeviceState() { throw new NotImplementedException(); }
		public static M_ProgCom_AutoDetect_Response AutoDetect(M_ProgCom_AutoDetect_Params parameters) { throw new NotImplementedException(); }
	}

	public static class SiT_ProgrammerHelper
	{
		public static double SupportedMCU_Version { get { throw new NotImplementedException(); } }
		public static void SetFirmwareFiles(string tmcMcuPath, string tmcFpgaPath, string tmMcuPath) { throw new NotImplementedException(); }
		public static void UpdateAllDFU() { throw new NotImplementedException(); }
	}
}
