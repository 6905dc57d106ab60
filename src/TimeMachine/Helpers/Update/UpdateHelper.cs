/*
 * Decides from a device's version string whether its firmware needs an update, and checks a server
 * for software updates on a background thread. CheckDeviceFirmwareUpdate loads the bundled
 * firmware container for the model through PrepareUpdateFiles, compares versions, then asks the
 * user or forces DeviceHelper.UpdateFirmware. AsyncCheckUpdateOnServer replaces any running check
 * with a thread that downloads the update info and release notes for
 * TimeMachineUpdateInfo.CheckUpdate. The App's IsUpdatigFW flag links the two: a forced update
 * sets it, and the server check waits while it is set.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using CustomControls;
using FirmwareFileFormat;
using TimeMachine.Helpers.Entities;
using TimeMachineHelper;
using USBEngine;
using System.Globalization;
namespace TimeMachine.Helpers.Update
{
	public static class UpdateHelper
	{
		static Thread _updateThread;
		/// <summary>
		/// The getter supplies an unstarted empty thread, so IsAlive can be read before any check
		/// has run. The setter requests a single-threaded apartment, which works only before Start.
		/// </summary>
		public static Thread UpdateThread
		{
			get
			{
				if (_updateThread == null)
				{
					_updateThread = new Thread((s) =>
					{
					});
				}
				return _updateThread;
			}
			set
			{
				_updateThread = value;
				UpdateThread.TrySetApartmentState(ApartmentState.STA);
			}
		}

		/// <summary>
		/// Acts only when automatic firmware update is enabled in the registry and no update is
		/// running. Example: "2x1.23x4" gives model "2", MCU version 1.23 from characters 2 to 5
		/// and FPGA version 4 from character 7.
		/// </summary>
		public static void CheckDeviceFirmwareUpdate(string deviceInfo)
		{
			if (Convert.ToBoolean(RegistryHelper.GetValue("EnableAutomaticFirmwareUpdate")) && !(Application.Current as App).IsUpdatigFW)
			{

				FirmwareFileFormat.BaseFWFile file = null;
				bool callUpdate = false;
				bool forcedCallUpdate = false;
				double curentMCUVersion = 0;
				double curentFPGAVersion = 0;
				if (string.IsNullOrEmpty(deviceInfo) || deviceInfo == "*")
				{
					return;
				}
				var model = deviceInfo.Substring(0, 1);
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
				bool critical = false;
				switch (model)
				{
					case "2":
						file = PrepareUpdateFiles(Constants.CurrentFirmwareUpdateContainer);
						curentMCUVersion = Convert.ToDouble(deviceInfo.Substring(2, 4));

						// An MCU older than SupportedMCU_Version forces the update without
						// comparing against the file.
						if (curentMCUVersion < SiT_ProgrammerHelper.SupportedMCU_Version)
						{
							critical = true;
							callUpdate = false;
							forcedCallUpdate = true;
						}
						else
						{
							curentFPGAVersion = Convert.ToDouble(deviceInfo.Substring(7, 1));
							switch (file.FileVersion)
							{
								case FileVersion.V1:
									FirmwareFile firmwareFileV1 = (FirmwareFile)file;
									// Any difference from the file's MCU or FPGA version, or an
									// FPGA value of 255, leads to a prompt.
									if (curentMCUVersion != firmwareFileV1.VersionMCU || curentFPGAVersion != firmwareFileV1.VersionFPGA || curentFPGAVersion == 255)
									{
										callUpdate = true;
									}
									break;
								case FileVersion.V2:
									TMC_version_2 firmwareFileV2 = (TMC_version_2)file;
									if (curentMCUVersion != firmwareFileV2.VersionMCU || curentFPGAVersion != firmwareFileV2.VersionFPGA || curentFPGAVersion == 255)
									{
										// A V2 file marked CriticalUpdate turns the mismatch into
										// a forced update.
										if (firmwareFileV2.CriticalUpdate)
										{
											critical = true;
											callUpdate = false;
											forcedCallUpdate = true;
										}
										else
										{
											callUpdate = true;
										}
									}
									break;
							}
						}
						break;
					// Model "3" only shows a warning and never updates.
					case "3":
						CommonHelper.ShowMessageFromThread("Current hardware is not supported by SW.", "Notification", CustMessageBoxButton.OK, CustMessageBoxImage.Warning);
						break;
					case "4":
						file = PrepareUpdateFiles(Constants.CurrentFirmwareUpdateContainerTM);
						TM_version_1 tmFirmwareFile = (TM_version_1)file;
						curentMCUVersion = Convert.ToDouble(deviceInfo.Substring(2, 4));

						if (curentMCUVersion == tmFirmwareFile.VersionMCU)
						{
						}
						else if (tmFirmwareFile.CriticalUpdate)
						{
							critical = true;
							forcedCallUpdate = true;
						}
						else
						{
							callUpdate = true;
						}
						break;
					default:
						break;

				}


				// critical sets IsUpdatigFW at once. When callUpdate is set, the Yes/No answer
				// replaces critical, so a declined prompt skips the update. forcedCallUpdate adds
				// an OK-only notice first.
				if (critical)
				{
					(Application.Current as App).IsUpdatigFW = true;
				}
				if (callUpdate)
				{
					critical = CommonHelper.ShowMessageFromThread("Time Machine firmware needs to be updated.\n\nWould you like to update firmware?", "Update notification", CustMessageBoxButton.YesNo, CustMessageBoxImage.Question);
				}
				if (critical)
				{
					if (forcedCallUpdate)
					{
						String msg = string.Format("{0}{1}{2}", "Time Machine firmware needs to be updated.", System.Environment.NewLine, "Press OK to continue");
						CommonHelper.ShowMessageFromThread(msg, "Update notification", CustMessageBoxButton.OK, CustMessageBoxImage.Warning);
					}
					DeviceHelper.UpdateFirmware(file);
				}
			}
		}

		/// <summary>
		/// A null result shows an error and ends the process, so callers never receive null.
		/// </summary>
		public static FirmwareFileFormat.BaseFWFile PrepareUpdateFiles(String registryEntry)
		{
			string container = Convert.ToString(RegistryHelper.GetValue(registryEntry));

			FirmwareFileFormat.BaseFWFile retVal = Deserializer.Deserialize(container, Constants.TMC_MCU_FW_FilePath, Constants.TMC_FPGA_FW_FilePath, Constants.TM_MCU_FW_FilePath, true);
			if (retVal != null)
			{
				return retVal;
			}
			else
			{
				CustMessageBox.Show("Software is corrupted. Please reinstall", "Error", CustMessageBoxImage.Error);
				System.Environment.Exit(-1);
				return null;
			}
		}

		/// <summary>
		/// A running check is aborted, and its abort handler cancels the download; this thread then
		/// sleeps three seconds before the replacement starts.
		/// </summary>
		public static void AsyncCheckUpdateOnServer(bool ask)
		{
			if (UpdateThread.IsAlive)
			{
				UpdateThread.Abort();
				Thread.Sleep(3000);
			}
			UpdateThread = new Thread((s) =>
			{
				CheckUpdateOnServer(ask);
			});
			UpdateThread.Start();
		}

		/// <summary>
		/// Polls every two seconds while a firmware update runs. The old info file is deleted
		/// before downloading, so a file present afterwards comes from this download. With ask
		/// false, the busy view and the messages are skipped. A missing release notes file throws
		/// in the inner try and, with ask set, is reported as a connection problem. Other
		/// exceptions outside the inner try show the administrator message.
		/// </summary>
		static void CheckUpdateOnServer(bool ask)
		{
			FileDownloader fileDownloader = new FileDownloader();
			try
			{
				while ((Application.Current as App).IsUpdatigFW)
				{
					Thread.Sleep(2000);
				}
				if (File.Exists(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName))
				{
					File.Delete(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName);
				}
				if (InternetConnection.CheckConnection)
				{
					try
					{
						if (ask)
						{
							(Application.Current as App).MainViewModel.SetBusyStyleMethod(BusyStyles.BusyBarStyle);
							(Application.Current as App).MainViewModel.SetIsEnableViewMethod(false);
							(Application.Current as App).MainViewModel.SetBusyTitleMethod("Downloading update information...");
							(Application.Current as App).MainViewModel.SetBusyStatusMethod(string.Empty);
						}
						if (File.Exists(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName))
						{
							File.Delete(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName);
						}

						fileDownloader.Download(RegistryHelper.UpdateURL + Constants.UpdateInfoFileName, Constants.UpdateFilesFolder);
						if (File.Exists(Constants.UpdateFilesFolder + Constants.ReleaseNotesFileName))
						{
							File.Delete(Constants.UpdateFilesFolder + Constants.ReleaseNotesFileName);
						}
						FileDownloader releaseNotesDownloader = new FileDownloader();
						releaseNotesDownloader.Download(RegistryHelper.UpdateURL + Constants.ReleaseNotesFileName, Constants.UpdateFilesFolder);
						if (File.Exists(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName))
						{
							TimeMachineUpdateInfo updateInfo = new TimeMachineUpdateInfo();
							XmlSerializer serializer = new XmlSerializer(updateInfo.GetType());
							using (StreamReader reader = new StreamReader(Constants.UpdateFilesFolder + Constants.UpdateInfoFileName))
							{
								updateInfo = (TimeMachineUpdateInfo)serializer.Deserialize(reader);
							}
							String text = string.Empty;
							using (StreamReader streamReader = new StreamReader(Constants.UpdateFilesFolder + Constants.ReleaseNotesFileName))
							{
								text = streamReader.ReadToEnd();
							}
							updateInfo.CheckUpdate(ask, text);
						}
					}
					catch (Exception)
					{
						try
						{
							if (ask)
							{
								CommonHelper.ShowMessageFromThread("Please check your internet connection and try again.", "Internet connection", CustMessageBoxImage.Warning);
								(Application.Current as App).MainViewModel.SetIsEnableViewMethod(true);
							}
						}
						catch
						{
						}
					}
				}
				else
				{
					try
					{
						if (ask)
						{
							CommonHelper.ShowMessageFromThread("Please check your internet connection and try again.", "Internet connection", CustMessageBoxImage.Warning);
						}
					}
					catch
					{

					}
				}
			}
			catch (ThreadAbortException)
			{
				fileDownloader.Cancel();
			}
			catch (Exception e)
			{
				CommonHelper.ShowMessageFromThread(e.Message + " To update software or firmware please close application and delete 'Update' folder or run application as administrator.", "User administrator conflict", CustMessageBoxImage.Warning);
			}
		}
	}
}
