using System;
using System.Windows;
using CustomControls;
using FirmwareFileFormat;
using LibraryCore;
using TimeMachineHelper;
using USBEngine;
using USBEngine.Exceptions;

namespace TimeMachine.Helpers
{
	/// <summary>
	/// Program, verify and firmware update on the programmer. What the busy view shows meanwhile is
	/// reported through the events below.
	/// </summary>
	public static class DeviceHelper
	{
		/// <summary>
		/// Its own delegate rather than Action&lt;Style&gt;: a generic field over a WPF type loads WPF
		/// with this class, which the tests' runtime (Mono) has not.
		/// </summary>
		public delegate void StyleDelegate(Style style);

		public static event Action<string> SetBusyTitle;
		public static event Action<string> SetCurrentStatus;
		public static event Action<bool> SetIsEnableView;
		public static event Action<int> SetProgress;
		public static event StyleDelegate SetProgresStyle;

		/// <summary>
		/// Reports the start of the programmer's setup; the handlers must be attached before.
		/// </summary>
		public static void InitHelper()
		{
			SetBusyTitle?.Invoke("Searching for programmer ...");
			SetCurrentStatus?.Invoke(string.Empty);
		}

		/// <summary>
		/// Programs the part in the channel's socket with the program string.
		/// </summary>
		/// <returns>The programmer's reply, its first byte the result code (0x00 = pass); null when no programmer answers</returns>
		public static byte[] Program(M_SiT_ProgrammerChannels channel, string programString)
		{
			try
			{
				return SiT_ProgrammerInterface.Program(channel, programString);
			}
			catch (SiT_ProgrammerException)
			{
				return null;
			}
		}

		/// <summary>
		/// Verifies the part in the channel's socket against the content's verify parameters.
		/// </summary>
		/// <returns>The programmer's reply, its first byte the result code (0x00 = pass); null when no programmer answers</returns>
		public static byte[] Verify(M_SiT_ProgrammerChannels channel, IBehaviour content)
		{
			try
			{
				return SiT_ProgrammerInterface.Verify(channel, content.GetVerifyParameters());
			}
			catch (SiT_ProgrammerException)
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the images UpdateHelper.PrepareUpdateFiles prepared for the file (type "4": the TM
		/// MCU image; type "2": the MCU and FPGA images) into the programmer, then ends the update
		/// (App.IsUpdatigFW) and unlocks the view.
		/// </summary>
		public static void UpdateFirmware(BaseFWFile file)
		{
			string[] images = file is TM_version_1
				? new[] { Constants.TM_MCU_FW_FilePath }
				: new[] { Constants.TMC_MCU_FW_FilePath, Constants.TMC_FPGA_FW_FilePath };

			SetIsEnableView?.Invoke(false);
			SetProgresStyle?.Invoke(BusyStyles.ProgressBarStyle);
			SetBusyTitle?.Invoke("Updating firmware ...");
			try
			{
				for (int i = 0; i < images.Length; i++)
				{
					SetCurrentStatus?.Invoke(string.Format("Writing image {0} of {1}", i + 1, images.Length));
					SetProgress?.Invoke(i * 100 / images.Length);
					SiT_ProgrammerInterface.WriteFirmwareImage(images[i]);
				}
				SetProgress?.Invoke(100);
			}
			catch (SiT_ProgrammerException e)
			{
				CommonHelper.ShowMessageFromThread(e.Message, "Update notification", CustMessageBoxImage.Error);
			}
			SetCurrentStatus?.Invoke(string.Empty);
			SetProgresStyle?.Invoke(BusyStyles.BusyBarStyle);
			(Application.Current as App).IsUpdatigFW = false;
			SetIsEnableView?.Invoke(true);
		}
	}
}
