// Stand-in for the firmware container library's reader (FirmwareFileFormat.Deserializer).
//
// A container is a text file:
//   line 1              kind and version: "TMC 1" (FirmwareFile), "TMC 2" (TMC_version_2) or
//                       "TM 1" (TM_version_1)
//   "CRITICAL 1"        optional line after it (TMC 2 and TM 1): the update is critical
//   "IMAGE <name> <n>"  then n lines of that image; name TMC_MCU, TMC_FPGA (TMC) or TM_MCU (TM)
// An image's first line is "MCU <version>" or "FPGA <version>" (e.g. "MCU 1.06", "FPGA 3"); the
// container's versions are taken from there, and the programmer takes its new version from there
// when the image is written to it. The lines after it are the image's data (e.g. Intel HEX records).
// Example:
//   TMC 2
//   CRITICAL 0
//   IMAGE TMC_MCU 2
//   MCU 1.06
//   :00000001FF
//   IMAGE TMC_FPGA 1
//   FPGA 3
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FirmwareFileFormat
{
	public static class Deserializer
	{
		/// <summary>
		/// Reads the container and, when write is set, writes each image it holds to its path.
		/// Returns null for a container it cannot read (missing or garbled).
		/// </summary>
		public static BaseFWFile Deserialize(string container, string tmcMcuPath, string tmcFpgaPath, string tmMcuPath, bool write)
		{
			try
			{
				var paths = new Dictionary<string, string> { { "TMC_MCU", tmcMcuPath }, { "TMC_FPGA", tmcFpgaPath }, { "TM_MCU", tmMcuPath } };
				string[] lines = File.ReadAllLines(container);
				if (lines[0] != "TMC 1" && lines[0] != "TMC 2" && lines[0] != "TM 1")
				{
					return null;
				}
				int next = 1;
				bool critical = false;
				if (lines.Length > 1 && lines[1].StartsWith("CRITICAL "))
				{
					critical = lines[1] == "CRITICAL 1";
					next = 2;
				}

				double versionMCU = 0;
				double versionFPGA = 0;
				while (next < lines.Length)
				{
					string[] image = lines[next].Split(' ');
					int count = int.Parse(image[2]);
					string path = paths[image[1]];
					if (image[0] != "IMAGE" || count < 1 || next + count >= lines.Length)
					{
						return null;
					}
					string[] body = lines.Skip(next + 1).Take(count).ToArray();
					string[] version = body[0].Split(' ');
					if (version[0] == "MCU")
					{
						versionMCU = double.Parse(version[1], CultureInfo.InvariantCulture);
					}
					else if (version[0] == "FPGA")
					{
						versionFPGA = double.Parse(version[1], CultureInfo.InvariantCulture);
					}
					else
					{
						return null;
					}
					if (write)
					{
						File.WriteAllLines(path, body);
					}
					next += count + 1;
				}

				switch (lines[0])
				{
					case "TMC 1":
						return new FirmwareFile { FileVersion = FileVersion.V1, VersionMCU = versionMCU, VersionFPGA = versionFPGA };
					case "TMC 2":
						return new TMC_version_2 { FileVersion = FileVersion.V2, VersionMCU = versionMCU, VersionFPGA = versionFPGA, CriticalUpdate = critical };
					default:
						return new TM_version_1 { FileVersion = FileVersion.V1, VersionMCU = versionMCU, CriticalUpdate = critical };
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
