// Stand-in for the programmer driver library's USBEngine enums (the real library ships with the
// programmer and is not served by any registry). Members are the ones the program names.
namespace USBEngine
{
	/// <summary>
	/// Programmer sockets; AUTODETECT_NO_METHOD_SET sorts after them.
	/// </summary>
	public enum M_SiT_ProgrammerChannels
	{
		CHANNEL_1,
		CHANNEL_2,
		CHANNEL_3,
		AUTODETECT_NO_METHOD_SET
	}

	public enum M_socket_board_type_t
	{
		M_SOCKET_INVALID,
		M_SOCKET_DRAFT_1,
		M_SOCKET_DRAFT_2,
		M_SOCKET_MASTER,
		M_SOCKET_3113,
		M_SOCKET_3104,
		M_ADAPTER_5029B,
		M_ADAPTER_5270B,
		M_ADAPTER_7050B,
		M_ADAPTER_7050C,
		M_ADAPTER_TO383C,
		M_ADAPTER_PIN_DIP2
	}

	public enum M_part_insertion_status_t
	{
		am_No_Part_Inserted,
		am_Part_Inserted,
		am_Part_Is_No_Inserted,
		am_Part_Is_Not_Inserted_Correctly,
		am_Part_Removed,
		am_Short_Circit_Detected
	}

	public enum M_socket_insertion_staus_t
	{
		am_Socket_Not_Inserted,
		am_Socket_Inserted
	}

	public enum M_autodetect_state_t
	{
		am_ADS_Restart,
		am_ADS_Not_Change
	}
}

namespace USBEngine.Enums
{
	/// <summary>
	/// Kind of programmer attached, in boot (DFU) or normal state.
	/// </summary>
	public enum M_DeviceState
	{
		Tia2Boot,
		Tia3Boot,
		Tia2,
		Tia3
	}
}
