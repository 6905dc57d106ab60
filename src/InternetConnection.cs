/*
 * Reports whether Windows considers the machine connected by calling the wininet connected-state
 * function and discarding its flags output.
 */
using System.Runtime.InteropServices;

public class InternetConnection
{
	[DllImport("wininet.dll")]
	private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

	public static bool CheckConnection
	{
		get
		{
			int desc;
			return InternetGetConnectedState(out desc, 0);
		}
	}
}
