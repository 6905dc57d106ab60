// Stand-in for the programmer driver library's auto-detect packet types.
namespace USBEngine
{
	/// <summary>
	/// What the programmer reports for one socket.
	/// </summary>
	public class M_channel_status_t
	{
		public M_part_insertion_status_t PartInsertionStatus { get; set; }
		public string PartNumber { get; set; }
	}

	public class M_AutodetectStatus
	{
		public M_channel_status_t[] ChannelStatus { get; set; }
		public M_socket_insertion_staus_t SocketInsertionStatus { get; set; }
		public M_socket_board_type_t SocketBoardType { get; set; }
	}

	public class M_ProgCom_AutoDetect_Params
	{
		public M_autodetect_state_t AutodetectState { get; set; }
	}

	public class M_ProgCom_AutoDetect_Response
	{
		public M_AutodetectStatus AutodetectStatus { get; set; }
	}
}

namespace USBEngine.Exceptions
{
	/// <summary>
	/// Thrown when the programmer does not answer a command.
	/// </summary>
	public class SiT_ProgrammerException : System.Exception
	{
		public SiT_ProgrammerException(string message) : base(message) { }
	}
}
