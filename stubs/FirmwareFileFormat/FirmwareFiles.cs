// Stand-in for the firmware container library's file types (FirmwareFileFormat): what a container
// holds once read. The container format itself is described in Deserializer.cs.
namespace FirmwareFileFormat
{
	public enum FileVersion
	{
		V1,
		V2
	}

	/// <summary>
	/// A read container; FileVersion tells which type it is.
	/// </summary>
	public abstract class BaseFWFile
	{
		public FileVersion FileVersion { get; set; }
	}

	/// <summary>
	/// Container for device type "2", version 1: an MCU and an FPGA image.
	/// </summary>
	public class FirmwareFile : BaseFWFile
	{
		public double VersionMCU { get; set; }
		public double VersionFPGA { get; set; }
	}

	/// <summary>
	/// Container for device type "2", version 2: as version 1, and whether the update is critical.
	/// </summary>
	public class TMC_version_2 : FirmwareFile
	{
		public bool CriticalUpdate { get; set; }
	}

	/// <summary>
	/// Container for device type "4", version 1: an MCU image, and whether the update is critical.
	/// </summary>
	public class TM_version_1 : BaseFWFile
	{
		public double VersionMCU { get; set; }
		public bool CriticalUpdate { get; set; }
	}
}
