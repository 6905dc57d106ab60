namespace TimeMachine.Log
{
    using System;
    using System.IO;
    using CustomControls;
    using TimeMachine.Base.Interfaces;
    using TimeMachine.Helpers;
    using USBEngine;

    /// <summary>
    /// What every program or verify log holds. Log() appends one line of Log.csv; its fields are
    /// read back by ViewLogsViewModel.ReadAllLogs, so none of them may hold a comma.
    /// </summary>
    public class BaseLog : ILogEntity
    {
        /// <summary>
        /// The result code the device returned; 0x00 is a pass.
        /// </summary>
        protected byte _result;

        public LogType LogType { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime FinishDateTime { get; set; }
        public string Partnumber { get; set; }
        public string TrackingID { get; set; }
        public string ProgramString { get; set; }
        public M_SiT_ProgrammerChannels Channel { get; set; }

        /// <summary>
        /// File name of the binary log under Constants.BinaryLogsPath. Empty when the run keeps
        /// none.
        /// </summary>
        public string PathToBinary { get; set; }

        public byte Result
        {
            get
            {
                return _result;
            }
        }

        public virtual string ErrorMessage
        {
            get
            {
                return CommonHelper.ConvertErrorCode(_result, false);
            }
        }

        public virtual void OutputIntoListbox()
        {
        }

        /// <summary>
        /// The first four fields of the Log.csv line, each followed by a comma: type, start time,
        /// part number and tracking ID. The tracking ID is typed by the user, so its commas become
        /// spaces.
        /// </summary>
        public virtual string OutputString()
        {
            return LogType + "," + StartDateTime + "," + Partnumber + "," + (TrackingID ?? string.Empty).Replace(",", " ") + ",";
        }

        /// <summary>
        /// Appends OutputString() to the log file. While the file is locked (opened in another
        /// program) the user is asked to close it; Cancel drops this entry.
        /// </summary>
        public void Log()
        {
            try
            {
                File.AppendAllText(TimeMachineHelper.Constants.LogFileFullPath, OutputString());
            }
            catch (IOException)
            {
                if (AskToRetryLog())
                {
                    Log();
                }
            }
        }

        private static bool AskToRetryLog()
        {
            return CustMessageBox.Show(TimeMachineHelper.Constants.LogWriteErrorMessage, Properties.Resources.LogErrorCaption, CustMessageBoxButton.OKCancel, CustMessageBoxImage.Error) == true;
        }
    }
}
