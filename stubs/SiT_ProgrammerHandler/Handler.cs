// Stand-in for the programmer driver library's SiT_ProgrammerHandler namespaces.
namespace SiT_ProgrammerHandler.Delegates
{
	/// <summary>
	/// Callback the driver invokes on attach, detach, arrival and busy/progress style changes.
	/// </summary>
	public delegate void VoidDelegate();
}

namespace SiT_ProgrammerHandler.InitDevice
{
	public enum M_InitDeviceResult
	{
		NoTMDevicesWereFound,
		NewDeviceWasFound,
		InTmiiDfuMode,
		SomeTMDevicesWereNotInitialized,
		AllDevicesWereInitialized
	}
}
