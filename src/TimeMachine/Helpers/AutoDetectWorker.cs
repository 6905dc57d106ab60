/*
 * Polls a device programmer on a background thread and turns each autodetect response into channel
 * entries and log messages in the main view model's channel list. SetAutoDetectState starts,
 * stops, pauses or resumes the loop, and ModeChanged applies the UI side of each mode. While the
 * mode is Started, every poll in AutoDetect ends in DrawAutoDetect, which hands each channel's
 * status to WorkWithChannel. LastPartnumber remembers what was last reported per channel, so a
 * part left in place is not announced again on every poll. All state is static and shared between
 * the UI thread and the polling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using USBEngine;
using USBEngine.Exceptions;
using System.Threading;
using TimeMachine.ViewModels;
using TimeMachine.Helpers.API;
using System.Windows.Media;
using TimeMachine.Helpers.Entities;
using System.Windows;
using TimeMachine.Properties;
using TimeMachineHelper;

namespace TimeMachine.Helpers
{
	class AutoDetectWorker
	{
		/// <summary>
		/// The polling thread holds this across each device call, and Stop and Pause hold it around
		/// Abort, so an abort is requested only while the worker is outside that call.
		/// </summary>
		public static Object AutoDetectInfoLock = new Object();

		/// <summary>
		/// Starts in am_ADS_Restart; AutoDetect switches it to am_ADS_Not_Change after the first
		/// successful call, and RefreshAutoDetect restores the restart state.
		/// </summary>
		static USBEngine.M_ProgCom_AutoDetect_Params autoDetectParams = new M_ProgCom_AutoDetect_Params { AutodetectState = M_autodetect_state_t.am_ADS_Restart };

		/// <summary>
		/// Last part number or marker text per channel; empty means nothing is recorded, so the
		/// next report on that channel is treated as new.
		/// </summary>
		static Dictionary<USBEngine.M_SiT_ProgrammerChannels, string> LastPartnumber = new Dictionary<USBEngine.M_SiT_ProgrammerChannels, string>
		{
			 {USBEngine.M_SiT_ProgrammerChannels.CHANNEL_1, string.Empty},
			 {USBEngine.M_SiT_ProgrammerChannels.CHANNEL_2, string.Empty},
			 {USBEngine.M_SiT_ProgrammerChannels.CHANNEL_3, string.Empty}
		};

		public static AutoDetectMode Mode = AutoDetectMode.Stopped;

		private static Thread _autoDetectThread;
		public static Thread AutoDetectThread
		{
			get
			{
				// A thread that was told to abort cannot be started again, even before it stops, so a
				// Start or Resume right after a Stop or Pause gets a new one.
				if (_autoDetectThread == null || (_autoDetectThread.ThreadState & (ThreadState.Stopped | ThreadState.Aborted | ThreadState.AbortRequested)) != 0)
				{
					_autoDetectThread = new Thread(() =>
					{
						try
						{
							// Polls back to back with no pause of its own; clearing IsEnabled ends
							// the loop after the current poll.
							while (IsEnabled)
							{
								AutoDetect();
							}
						}
						catch (ThreadAbortException)
						{
							// ResetAbort cancels the automatic rethrow at the end of this catch,
							// so the thread leaves the lambda normally.
							Thread.ResetAbort();
						}
						catch (ThreadStateException)
						{
							Thread.ResetAbort();
						}
					});
					_autoDetectThread.IsBackground = true;
				}
				return _autoDetectThread;
			}
			set
			{
				_autoDetectThread = value;
			}
		}
		/// <summary>
		/// Set before Start in SetAutoDetectState so a new thread does not leave its loop at once.
		/// </summary>
		public static bool IsEnabled = false;

		/// <summary>
		/// Null after Starting or a device exception, in which case each channel step in
		/// DrawAutoDetect throws and is skipped.
		/// </summary>
		public static USBEngine.M_ProgCom_AutoDetect_Response autoDetectInfo;

		/// <summary>
		/// NotSet keeps the stored mode and reruns its case; AutoDetect passes it after each poll,
		/// so Started redraws on every poll and Attached calls AdaptToDevice on every poll.
		/// </summary>
		public static void ModeChanged(AutoDetectMode mode)
		{
			if (mode != AutoDetectMode.NotSet)
			{
				Mode = mode;
			}
			switch (Mode)
			{
				// Starting resets the per-channel memory and the restart request, empties the list
				// and moves straight to Started; with the response cleared, the draw only runs
				// PostAutodetectAction.
				case AutoDetectMode.Starting:
					RefreshAutoDetect();
					(Application.Current as App).MainViewModel.ChannelList.Clear();
					Mode = AutoDetectMode.Started;

					autoDetectInfo = null;
					DrawAutoDetect();
					break;
				case AutoDetectMode.Attached:
					(Application.Current as App).MainViewModel.ChannelList.AdaptToDevice();
					break;
				case AutoDetectMode.Started:
					DrawAutoDetect();
					break;
				case AutoDetectMode.Stoping:
					(Application.Current as App).MainViewModel.ChannelList.Clear();
					break;
				case AutoDetectMode.Stopped:
					(Application.Current as App).MainViewModel.ChannelList.FillBasicChannels();
					break;
				case AutoDetectMode.Pause:
					break;

			}
		}
		/// <summary>
		/// Start runs ModeChanged, sets IsEnabled and starts a thread from the getter, which
		/// replaces an aborted one. Stop and Pause clear IsEnabled and abort under the lock; only
		/// Stop then refills the basic channels. Resume sets Mode directly, so the LastPartnumber
		/// entries and request state from before the pause stay in effect. Pause and Resume act
		/// only when the main view model's AutoDetect flag is set, and exceptions here are
		/// swallowed.
		/// </summary>
		public static void SetAutoDetectState(AutoDetectState state)
		{
			try
			{
				switch (state)
				{
					case AutoDetectState.Start:
						try
						{
							ModeChanged(AutoDetectMode.Starting);
							IsEnabled = true;
							AutoDetectThread.Start();
						}
						catch (Exception)
						{
						}
						break;
					case AutoDetectState.Stop:
						IsEnabled = false;
						lock (AutoDetectInfoLock)
						{
							AutoDetectThread.Abort();
						}
						ModeChanged(AutoDetectMode.Stopped);
						break;
					case AutoDetectState.Pause:
						if ((Application.Current as App).MainViewModel.AutoDetect)
						{
							IsEnabled = false;
							lock (AutoDetectInfoLock)
							{
								AutoDetectThread.Abort();
							}
						}
						break;
					case AutoDetectState.Resume:
						if ((Application.Current as App).MainViewModel.AutoDetect)
						{
							Mode = AutoDetectMode.Started;
							IsEnabled = true;
							AutoDetectThread.Start();
						}
						break;
				}
			}
			catch (Exception)
			{
			}
		}
		public static void RefreshAutoDetect()
		{
			LastPartnumber[USBEngine.M_SiT_ProgrammerChannels.CHANNEL_1] = string.Empty;
			LastPartnumber[USBEngine.M_SiT_ProgrammerChannels.CHANNEL_2] = string.Empty;
			LastPartnumber[USBEngine.M_SiT_ProgrammerChannels.CHANNEL_3] = string.Empty;

			autoDetectParams = new M_ProgCom_AutoDetect_Params { AutodetectState = M_autodetect_state_t.am_ADS_Restart };
		}

		/// <summary>
		/// A SiT_ProgrammerException drops the response, and if the programmer interface is gone,
		/// PostAutodetectAction runs without a draw.
		/// </summary>
		public static void AutoDetect()
		{
			try
			{
				if (IsEnabled)
				{
					lock (AutoDetectInfoLock)
					{
						autoDetectInfo = SiT_Programmer.AutoDetect(autoDetectParams);
					}
					ModeChanged(AutoDetectMode.NotSet);

					// A call that throws leaves the restart state set, so the next poll sends it
					// again.
					if (autoDetectParams.AutodetectState == M_autodetect_state_t.am_ADS_Restart)
					{
						autoDetectParams.AutodetectState = M_autodetect_state_t.am_ADS_Not_Change;
					}
				}
			}
			catch (SiT_ProgrammerException)
			{
				autoDetectInfo = null;

				if (!SiT_ProgrammerInterface.IsPresent())
				{
					(Application.Current as App).MainViewModel.ChannelList.PostAutodetectAction();
				}
			}
		}
		/// <summary>
		/// Each channel has its own try, so a null response or a failing channel does not stop the
		/// others, and PostAutodetectAction always runs.
		/// </summary>
		public static void DrawAutoDetect()
		{
			try
			{
				// The socket board type is passed only when the socket reports am_Socket_Inserted;
				// otherwise M_SOCKET_INVALID.
				WorkWithChannel(autoDetectInfo.AutodetectStatus.ChannelStatus[0], M_SiT_ProgrammerChannels.CHANNEL_1,
					autoDetectInfo.AutodetectStatus.SocketInsertionStatus == M_socket_insertion_staus_t.am_Socket_Inserted ? autoDetectInfo.AutodetectStatus.SocketBoardType : M_socket_board_type_t.M_SOCKET_INVALID);
			}
			catch 
			{
			}
			try
			{
				WorkWithChannel(autoDetectInfo.AutodetectStatus.ChannelStatus[1], M_SiT_ProgrammerChannels.CHANNEL_2,
					autoDetectInfo.AutodetectStatus.SocketInsertionStatus == M_socket_insertion_staus_t.am_Socket_Inserted ? autoDetectInfo.AutodetectStatus.SocketBoardType : M_socket_board_type_t.M_SOCKET_INVALID);
			}
			catch
			{
			}
			try
			{
				// The third channel is handled only when the registry's last attached device type
				// is "2".
				if (!string.IsNullOrEmpty(RegistryHelper.LastDeviceTypeAttached) && RegistryHelper.LastDeviceTypeAttached == "2")
				{
					WorkWithChannel(autoDetectInfo.AutodetectStatus.ChannelStatus[2], M_SiT_ProgrammerChannels.CHANNEL_3,
							autoDetectInfo.AutodetectStatus.SocketInsertionStatus == M_socket_insertion_staus_t.am_Socket_Inserted ? autoDetectInfo.AutodetectStatus.SocketBoardType : M_socket_board_type_t.M_SOCKET_INVALID);
				}
			}
			catch
			{
			}
			(Application.Current as App).MainViewModel.ChannelList.PostAutodetectAction();
		}
		/// <summary>
		/// True when the recorded text contains UnknownORProgrammedText and the new number does
		/// not, so an unknown part has become a known one.
		/// </summary>
		static bool isLastPartnumberEquallyUnknown(string value1, string value2)
		{
			return value1.Contains(Resources.UnknownORProgrammedText) && !value2.Contains(Resources.UnknownORProgrammedText);
		}

		/// <summary>
		/// Example: the first am_Part_Is_No_Inserted report of a known number X records X, creates
		/// the channel and logs "Detected on" plus the package and channel short names and "
		/// Partnumber: X"; the next report of X finds X recorded and does nothing.
		/// </summary>
		public static void WorkWithChannel(M_channel_status_t channelStatus, M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
		{

			string channelCommonLog = string.Empty;
			string partLog = string.Empty;
			switch (channelStatus.PartInsertionStatus)
			{
				case M_part_insertion_status_t.am_Part_Is_No_Inserted:
					if (string.IsNullOrEmpty(LastPartnumber[channel]) || isLastPartnumberEquallyUnknown(LastPartnumber[channel], channelStatus.PartNumber))
					{
						// Given the check above, this branch is reached only when nothing was
						// recorded, so an unknown part is logged once and the marker is stored in
						// place of its number.
						if (channelStatus.PartNumber.Contains(Resources.UnknownORProgrammedText) && !channelStatus.PartNumber.Equals(LastPartnumber[channel]))
						{
							App.OutputMessageIntoView(string.Concat("Detected on ", ChannelCollectionViewModel.PackageSizeToString(channel, socketBoardType).ShortName, ChannelCollectionViewModel.ChannelToString(channel).ShortName, " Partnumber: ", channelStatus.PartNumber), MessageType.Good);
							LastPartnumber[channel] = Resources.UnknownORProgrammedText;
						}
						else
						{
							// The number is recorded before creation, so if creation fails, later
							// reports of the same number are not retried.
							LastPartnumber[channel] = channelStatus.PartNumber;
							try
							{
								channelCommonLog = CreateChannel(channel, channelStatus.PartNumber, socketBoardType);
								// AddChannel returns an empty text only when it failed: no channel, no message.
								if (channelCommonLog.Length == 0)
								{
									break;
								}
								// FPPartnumberText and PartIsNotSupportedText are logged without
								// the number; any other text gets it appended.
								if (!channelCommonLog.Equals(Resources.FPPartnumberText) && !channelCommonLog.Equals(Resources.PartIsNotSupportedText))
								{
									channelCommonLog += (channelStatus.PartNumber);
								}

								App.OutputMessageIntoView(string.Concat("Detected on ", ChannelCollectionViewModel.PackageSizeToString(channel, socketBoardType).ShortName, ChannelCollectionViewModel.ChannelToString(channel).ShortName, channelCommonLog), MessageType.Good);
							}
							catch (Exception)
							{
							}
						}
					}

					break;
				case M_part_insertion_status_t.am_Part_Inserted:
					// am_Part_Inserted is acted on for every report, with no check against
					// LastPartnumber.
					if (channelStatus.PartNumber.Contains(Resources.UnknownORProgrammedText))
					{
						App.OutputMessageIntoView(string.Concat("Detected on ", ChannelCollectionViewModel.PackageSizeToString(channel, socketBoardType).ShortName, ChannelCollectionViewModel.ChannelToString(channel).ShortName, " Partnumber: ", channelStatus.PartNumber), MessageType.Good);
						LastPartnumber[channel] = Resources.UnknownORProgrammedText;

					}
					else
					{
						LastPartnumber[channel] = channelStatus.PartNumber;
						try
						{
							channelCommonLog = CreateChannel(channel, channelStatus.PartNumber, socketBoardType);
							if (channelCommonLog.Length == 0)
							{
								break;
							}
							// Here NotSupportedByTMText is also logged without the number.
							if (!channelCommonLog.Equals(Resources.NotSupportedByTMText) && !channelCommonLog.Equals(Resources.PartIsNotSupportedText) && !channelCommonLog.Equals(Resources.FPPartnumberText))
							{
								channelCommonLog += (channelStatus.PartNumber);
							}

							App.OutputMessageIntoView(string.Concat("Detected on ", ChannelCollectionViewModel.PackageSizeToString(channel, socketBoardType).ShortName, ChannelCollectionViewModel.ChannelToString(channel).ShortName, channelCommonLog), MessageType.Good);
						}
						catch (Exception)
						{
						}
					}
					break;
				// Logs an error on every report and clears the record, so the next part counts as
				// new.
				case M_part_insertion_status_t.am_No_Part_Inserted:

					App.OutputMessageIntoView(string.Concat("Not recognized on ", ChannelCollectionViewModel.ChannelToString(channel).ShortName), MessageType.Error);
					LastPartnumber[channel] = string.Empty;
					break;
				case M_part_insertion_status_t.am_Part_Is_Not_Inserted_Correctly:

					(Application.Current as App).MainViewModel.ChannelList.Remove(channel, socketBoardType);
					LastPartnumber[channel] = string.Empty;
					break;

				case M_part_insertion_status_t.am_Part_Removed:

					(Application.Current as App).MainViewModel.ChannelList.Remove(channel, socketBoardType);
					LastPartnumber[channel] = string.Empty;
					break;

				// The message is logged only when nothing is recorded, and storing
				// ShortCircuitText suppresses it later, while the view is marked on every poll.
				case M_part_insertion_status_t.am_Short_Circit_Detected:
					if (string.IsNullOrEmpty(LastPartnumber[channel]))
					{
						App.OutputMessageIntoView(string.Concat(Resources.ShortCircuitText, " on ", ChannelCollectionViewModel.ChannelToString(channel).ShortName), MessageType.Error);
						LastPartnumber[channel] = Resources.ShortCircuitText;
					}
					ShortCircuitOnChannel(channel);
					break;
			}
		}
		private static string CreateChannel(M_SiT_ProgrammerChannels channel, string partnumber, M_socket_board_type_t socketBoardType)
		{
			return AddChannel(channel, partnumber, socketBoardType);
		}
		/// <summary>
		/// Any exception, including one from ValidateAutoDetectionResult on a short number, yields
		/// an empty text.
		/// </summary>
		private static string AddChannel(M_SiT_ProgrammerChannels channel, string partnumber, M_socket_board_type_t socketBoardType)
		{
			try
			{
				ModelParameters parameters = new ModelParameters();
				String ReturnValue = ValidateAutoDetectionResult(partnumber, channel, ref parameters);
				(Application.Current as App).MainViewModel.ChannelList.Add(parameters, channel, socketBoardType);
				return ReturnValue;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Runs synchronously on the UI dispatcher. If the view lookup or marking throws, a channel
		/// is added with a null number, which gives all-false parameters, and the marking is tried
		/// once more.
		/// </summary>
		private static void ShortCircuitOnChannel(M_SiT_ProgrammerChannels channel)
		{
			(Application.Current as App).Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					CommonHelper.GetViewByChannel(channel).ChannelBox.BorderBrush = new SolidColorBrush(Colors.Red);
					CommonHelper.GetViewByChannel(channel).IsEnabled = false;
				}
				catch
				{
					AddChannel(channel, null, M_socket_board_type_t.M_SOCKET_INVALID);
					try
					{
						CommonHelper.GetViewByChannel(channel).ChannelBox.BorderBrush = new SolidColorBrush(Colors.Red);
						CommonHelper.GetViewByChannel(channel).IsEnabled = false;
					}
					catch
					{
					}
				}
			}), null);

		}
		private static string ValidateAutoDetectionResult(string value, M_SiT_ProgrammerChannels channel, ref ModelParameters parameters)
		{
			String ReturnValue;
			// An empty text here makes WorkWithChannel log nothing, as for a failure.
			if (string.IsNullOrEmpty(value))
			{
				parameters.NullModel = false;
				parameters.Partnumber = null;
				parameters.FamilyFiltering = false;
				parameters.Content = null;
				parameters.CallParse = false;
				parameters.CallGenerate = false;
				ReturnValue = string.Empty;
			}
			else
			{
				// A number shorter than seven characters throws here, which AddChannel turns into
				// an empty text.
				string floatPartnumberFamily = value.Substring(0, 7);

				if (Constants.FPPartnumbersList.Contains(floatPartnumberFamily) || Constants.FPFloatPartnumberList.Contains(floatPartnumberFamily))
				{
					parameters.Partnumber = string.Empty;
					ProgData.SetIfChannelFP(channel, true);
					ReturnValue = Resources.FPPartnumberText;
				}
				else
				{
					ProgData.SetIfChannelFP(channel, false);
					if (Constants.NotSupportedDevices.Contains(value) || !Constants.Families.Contains(value.Substring(0, 7)) || Constants.FPFloatPartnumberList.Contains(floatPartnumberFamily))
					{
						parameters.NullModel = true;
						ReturnValue = Resources.NotSupportedByTMText;
					}
					else
					{
						if (value.Contains(".TX"))
						{
							parameters.NullModel = true;
							ReturnValue = Resources.PartIsNotSupportedText;
						}
						else
						{
							parameters.CallGenerate = true;
							parameters.Partnumber = value;
							// When ProgData holds an earlier number for the channel, that number
							// is parsed instead, unless a check below swaps the detected one in.
							string lastPartnumber = ProgData.GetLastPartnumber(channel, value);
							if (!lastPartnumber.Equals(string.Empty))
							{
								// At index 13, a new "33" replaces an old "18", and a new "18"
								// replaces anything but an old "18"; any other pair keeps the old
								// number.
								if (Constants.SupplyVoltageCratchFamilies.Contains(value.Substring(0, 7)))
								{
									string supplyVoltageNewPartnumber = value.Substring(13, 2);
									string supplyVoltageOldPartnumber = lastPartnumber.Substring(13, 2);
									if (supplyVoltageNewPartnumber.Equals("33"))
									{
										if (supplyVoltageOldPartnumber.Equals("18"))
										{
											lastPartnumber = value;
										}
									}
									else
									{
										if (supplyVoltageNewPartnumber.Equals("18"))
										{
											if (!supplyVoltageOldPartnumber.Equals("18"))
											{
												lastPartnumber = value;
											}
										}
									}
								}
								// A different character at index 10 selects the new number.
								if (Constants.SignalingTypeCratchFamilies.Contains(value.Substring(0, 7)))
								{
									string signalTypeNewPartnumber = value.Substring(10, 1);
									string signalTypeOldPartnumber = lastPartnumber.Substring(10, 1);
									if (!signalTypeNewPartnumber.Equals(signalTypeOldPartnumber))
									{
										lastPartnumber = value;
									}
								}
								parameters.CallParse = true;
								parameters.Partnumber = lastPartnumber;
							}
							else
							{
								parameters.Partnumber = value;
							}
							parameters.FamilyFiltering = true;

							ReturnValue = " Partnumber: ";
						}
					}
				}
			}
			return ReturnValue;
		}
	}
}
