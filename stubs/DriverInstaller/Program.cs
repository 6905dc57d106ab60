// Stand-in for the programmer's USB driver installers ("TM Wizard.EXE" and "TM2 Wizard.EXE"), which
// ship with the vendor's setup and no registry serves. The simulated programmer needs no driver: this
// installs nothing and exits with 0, the code MainViewModel.InstallDrivers reads as success. The
// program's build puts it at both paths Constants names.
using System;

namespace DriverInstaller
{
	public static class Program
	{
		public static int Main()
		{
			Console.WriteLine("The simulated programmer needs no driver; nothing was installed.");
			return 0;
		}
	}
}
