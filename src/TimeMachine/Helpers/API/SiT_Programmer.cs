using USBEngine;

namespace TimeMachine.Helpers.API
{
	/// <summary>
	/// The program's calls of the programmer's own commands.
	/// </summary>
	public static class SiT_Programmer
	{
		/// <summary>
		/// Scans the sockets; throws SiT_ProgrammerException when no programmer answers.
		/// </summary>
		public static M_ProgCom_AutoDetect_Response AutoDetect(M_ProgCom_AutoDetect_Params parameters)
		{
			return SiT_ProgrammerInterface.AutoDetect(parameters);
		}
	}
}
