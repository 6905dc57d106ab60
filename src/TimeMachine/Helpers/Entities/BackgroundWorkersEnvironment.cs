/*
 * Runs program and verify operations on a programmer channel, either as a BackgroundWorker driving
 * a channel view model or synchronously into a log container. GetGUIWorker marks the channel busy,
 * calls the device in DoWork, and on completion stores the first output byte as the result, logs
 * it, sets the programmer status and releases the channel or chains a verify worker. The public
 * ExecuteOperation fills a log entity, times the device call and, for a sequence start, recurses
 * into a verify on the same container. Null, empty and failed worker results go to
 * OnFailDuringBackgroundProcess.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TimeMachine.ViewModels;
using USBEngine;
using TimeMachine.Log;
using TimeMachine.Helpers;

namespace TimeMachine.Helpers.Entities
{
	public class BackgroundWorkersEnvironment
	{
		/// <summary>
		/// Returns the worker unstarted; the caller starts it with RunWorkerAsync, as the chained
		/// verify below does.
		/// </summary>
		public static BackgroundWorker GetGUIWorker(WorkerType type, StartUpType startType, ChannelViewModel model, string programParameterString, bool autoDetectState)
		{
			// Busy is set before the worker exists and is cleared only by the completion handler
			// or the fail path.
			model.ChannelIsBusy = true;

			var worker = new BackgroundWorker() { WorkerSupportsCancellation = true };
			// Shared by both handlers: DoWork creates the entity on the worker thread and
			// RunWorkerCompleted fills in the results, so completion relies on DoWork having
			// assigned it.
			BaseLog log = null;

			ChangeChannelsState(false, model);


			// Execute program or verify operation
			worker.DoWork += (sndDw, eaDw) =>
			{
				var outputResult = (byte[])eaDw.Argument;
				// Determine if it is program or verify
				if (type == WorkerType.Program)
				{
					log = new ProgramLogEntity()
					{
						StartDateTime = DateTime.Now,
						Partnumber = model.PartNumber,
						TrackingID = (System.Windows.Application.Current as App).MainViewModel.TrackingID,
						ProgramString = programParameterString,
						Channel = model.ChannelDetails.OriginalChannel
					};
					outputResult = DeviceHelper.Program(model.ChannelDetails.OriginalChannel, programParameterString);
				}
				else
				{
					log = new VerifyLogEntity()
					{
						StartDateTime = DateTime.Now,
						Partnumber = model.PartNumber,
						TrackingID = (System.Windows.Application.Current as App).MainViewModel.TrackingID,
						ProgramString = programParameterString,
						Channel = model.ChannelDetails.OriginalChannel
					};

					// Verify sends the settings content, not programParameterString; the string is
					// only recorded in the log.
					outputResult = DeviceHelper.Verify(model.ChannelDetails.OriginalChannel, model.Settings.Content);
				}

				// Leaving Result unset sends this case to the fail path, because the completion
				// handler then reads a null result.
				if (outputResult == null)
				{
					worker.CancelAsync();
					return;
				}

				try
				{
					if (outputResult.Count() <= 0)
						worker.CancelAsync();
					else
						eaDw.Result = outputResult;
				}
				catch { }
			};

			// Update UI after completion
			worker.RunWorkerCompleted += (sndWc, eaWc) =>
			{
				if (!eaWc.Cancelled)
				{
					byte[] resultUnderlyingData;
					try
					{
						// Reading Result rethrows any exception thrown in DoWork; catching it here
						// turns that failure into the null case below.
						resultUnderlyingData = (byte[])eaWc.Result;
					}
					catch (Exception)
					{
						resultUnderlyingData = null;
					}
					if (resultUnderlyingData != null)
					{
						if (type == WorkerType.Program)
						{
							// Stays 0 unless programming passed, and is handed to the listbox
							// output.
							var counter = 0;

							(log as ProgramLogEntity).ProgramResult = resultUnderlyingData[0];
							(log as ProgramLogEntity).BinaryOutput = resultUnderlyingData;

							// The first output byte is the result code, and 0x00 counts as passed.
							if ((log as ProgramLogEntity).ProgramResult == 0x00)
							{
								counter = ProgData.CheckPartnumber(log.Partnumber);
								App.SetProgrammerStatus(TMStatusType.Passed);
								model.PartNumberHistory.Add(log.Partnumber);

								ProgData.SetSuccessfullyProgrammedPartnumber(model.ChannelDetails.OriginalChannel, log.Partnumber);
							}
							else
							{
								App.SetProgrammerStatus(TMStatusType.FailedConnected);
								// On failure the channel's stored part number is reset to an empty
								// string.
								ProgData.SetSuccessfullyProgrammedPartnumber(model.ChannelDetails.OriginalChannel, string.Empty);
							}
							log.FinishDateTime = DateTime.Now;
							(log as ProgramLogEntity).OutputIntoListbox(counter);
							log.Log();
							if (log.Result == 0x1D || log.Result == 0x1E || log.Result == 0x1F)
							{
								CommonHelper.ConvertErrorCode(log.Result, true);
							}

							// A Program-only start releases the channel (and the auto-detection the
							// channel paused) here. Any other start type chains a verify worker, so
							// the channel stays busy and the other channels stay disabled until that
							// verify finishes.
							if (startType == StartUpType.Single)
							{
								model.ChannelIsBusy = false;
								ChangeChannelsState(true, model);
								if (autoDetectState)
									AutoDetectWorker.SetAutoDetectState(AutoDetectState.Resume);
							}
							else
							{
								model.ChannelBusyContent = "Verifying ...";
								// The verify parameters come from the settings content, and the
								// chained worker gets the same start type and auto-detect flag, so
								// its completion handler does the final release.
								GetGUIWorker(WorkerType.Verify, startType, model, model.Settings.Content.GetVerifyParameters(), autoDetectState).RunWorkerAsync();
							}
						}
						else
						{
							if (startType == StartUpType.Single)
								model.ChannelIsBusy = true;

							(log as VerifyLogEntity).VerifyResult = resultUnderlyingData[0];
							(log as VerifyLogEntity).BinaryOutput = resultUnderlyingData;
							if ((log as VerifyLogEntity).VerifyResult == 0)
							{
								App.SetProgrammerStatus(TMStatusType.Passed);
							}
							else
							{
								App.SetProgrammerStatus(TMStatusType.FailedConnected);
							}
							log.FinishDateTime = DateTime.Now;

							// Verify output goes to the listbox without a counter, unlike the
							// program branch.
							log.OutputIntoListbox();
							log.Log();

							model.ChannelIsBusy = false;
							ChangeChannelsState(true, model);

							// Setting auto detect state for next proceed automatically
							if (autoDetectState)
								AutoDetectWorker.SetAutoDetectState(AutoDetectState.Resume);
						}
					}
					else
						OnFailDuringBackgroundProcess(model);
				}
				else
					OnFailDuringBackgroundProcess(model);
			};
			return worker;
		}

		/// <summary>
		/// Shared by the cancelled, null and empty-result cases. Resume does nothing outside
		/// auto-detect mode.
		/// </summary>
		private static void OnFailDuringBackgroundProcess(ChannelViewModel model)
		{
			ChangeChannelsState(true, model);
			model.ChannelIsBusy = false;
			App.SetProgrammerStatus(TMStatusType.FailedConnected);
			AutoDetectWorker.SetAutoDetectState(AutoDetectState.Resume);
		}

		/// <summary>
		/// Reaches the channel list through the running App's main view model and passes the
		/// current channel along with the new state.
		/// </summary>
		private static void ChangeChannelsState(bool state, ChannelViewModel currentChannelModel)
		{
			(System.Windows.Application.Current as App).MainViewModel.ChannelList.ChangeChannelsStateFromCollection(state, currentChannelModel);
		}
		
		/// <summary>
		/// A null container is replaced by a new one, and the same container is passed on when a
		/// sequence chains the verify, so both steps write into one object. The part number is
		/// generated from the content.
		/// </summary>
		public static TimeMachine.Base.LogContainer ExecuteOperation(WorkerType type, StartUpType startType, M_SiT_ProgrammerChannels channel, LibraryCore.IBehaviour content, TimeMachine.Base.LogContainer logContainer)
		{
			if (logContainer == null)
				logContainer = new TimeMachine.Base.LogContainer() { ProgramLogEntity = null, VerifyLogEntity = null };

			logContainer.SetLog(FullfillLogEntity(type, new BaseLog()
			{
				StartDateTime = DateTime.Now,
				Partnumber = content.Generate(),
				TrackingID = (System.Windows.Application.Current as App).MainViewModel.TrackingID,
				ProgramString = type == WorkerType.Program ? CommonHelper.ProgramStringModifier(content.GetProgramParameters(), null, content) : content.GetVerifyParameters(),
				Channel = channel
			}));

			var result = ExecuteOperation(type, channel, content, out byte[] programmerOutput);

			// Records how long the device call took, as measured by the private overload.
			logContainer.SetOperationTime(type, result);

			if (programmerOutput != null)
			{
				if (type == WorkerType.Program)
				{
					var counter = 0;
					var log = (logContainer.ProgramLogEntity as ProgramLogEntity);
					log.ProgramResult = programmerOutput[0];
					log.BinaryOutput = programmerOutput;
					if (log.ProgramResult == 0x00)
					{
						counter = ProgData.CheckPartnumber(log.Partnumber);
					}
					log.FinishDateTime = DateTime.Now;
					// BeginInvoke queues the listbox output onto the UI thread and returns at
					// once, so the entry may appear after Log has run; counter is captured by the
					// closure.
					System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						log.OutputIntoListbox(counter);
					}));
					log.Log();
					if (log.Result == 0x1D || log.Result == 0x1E || log.Result == 0x1F)
					{
						CommonHelper.ConvertErrorCode(log.Result, true);
					}

					// Only a Sequence start chains the verify, and the recursive call returns this
					// same container as the result.
					if (startType == StartUpType.Sequence)
					{
						return ExecuteOperation(WorkerType.Verify, startType, channel, content, logContainer);
					}
				}
				else
				{
					VerifyLogEntity log = (logContainer.VerifyLogEntity as VerifyLogEntity);
					log.VerifyResult = programmerOutput[0];
					log.BinaryOutput = programmerOutput;
					log.FinishDateTime = DateTime.Now;

					System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						log.OutputIntoListbox();
					}));
					log.Log();
				}

				return logContainer;
			}
			else
			{
				// With no output, the log keeps only its start fields and timing, and the
				// container is still returned.
				App.SetProgrammerStatus(TMStatusType.FailedConnected);
				return logContainer;
			}
		}

		/// <summary>
		/// The stopwatch wraps only the device call; an unknown type leaves the output null and the
		/// elapsed time zero.
		/// </summary>
		private static TimeSpan ExecuteOperation(WorkerType type, M_SiT_ProgrammerChannels channel, LibraryCore.IBehaviour content, out byte[] programmerOutput)
		{
			System.Diagnostics.Stopwatch operationStopWatch = new System.Diagnostics.Stopwatch();

			switch (type)
			{
				case WorkerType.Program:
					operationStopWatch.Start();
					programmerOutput = DeviceHelper.Program(channel, CommonHelper.ProgramStringModifier(content.GetProgramParameters(), null, content));
					operationStopWatch.Stop();
					break;
				case WorkerType.Verify:
					operationStopWatch.Start();
					programmerOutput = DeviceHelper.Verify(channel, content);
					operationStopWatch.Stop();
					break;
				default:
					programmerOutput = null;
					break;
			}
			return operationStopWatch.Elapsed;
		}

		/// <summary>
		/// Wraps the base log in the typed entity for the operation; any other type yields null.
		/// </summary>
		private static TimeMachine.Base.Interfaces.ILogEntity FullfillLogEntity(WorkerType type, BaseLog initialLogEntity)
		{
			TimeMachine.Base.Interfaces.ILogEntity resultLogEntity = null;
			
			switch (type)
			{
				case WorkerType.Program:
					resultLogEntity = new ProgramLogEntity(initialLogEntity);
					break;

				case WorkerType.Verify:
					resultLogEntity = new VerifyLogEntity(initialLogEntity);
					break;
			}
			return resultLogEntity;
		}
	}
}
