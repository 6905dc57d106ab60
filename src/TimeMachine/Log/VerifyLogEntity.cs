/*
 * Holds one verify log entry: a one-byte result code, error text derived from that code, and raw
 * output bytes. When the output is set, it is also appended to a binary log file. PathToBinary and
 * ProgramString must be set before BinaryOutput, because the setter reads both to write each
 * record.
 */
namespace TimeMachine.Log
{
    using System;
    using System.IO;
    using System.Text;
    using TimeMachine.Helpers;

    public class VerifyLogEntity : BaseLog
    {
        private byte[] _binaryOutput;

        public byte VerifyResult
        {
            get
            {
                return _result;
            }

            set
            {
                _result = value;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return CommonHelper.ConvertErrorCode(VerifyResult, false);
            }
        }

        public byte[] BinaryOutput
        {
            get
            {
                // The getter never returns null: output that was never set reads as a single zero
                // byte.
                if (_binaryOutput == null)
                {
                    _binaryOutput = new byte[] { 0x00 };
                }

                return _binaryOutput;
            }

            set
            {
                // Assigning null is ignored, so the previous output stays and nothing is written.
                if (value != null)
                {
                    _binaryOutput = value;

                    if (!String.IsNullOrEmpty(PathToBinary))
                    {
                        // The file path is the constant prefix joined directly to PathToBinary,
                        // with no separator added. Each set appends one record: the program
                        // string, a newline, the raw bytes, then a newline.
                        using (BinaryWriter wr = new BinaryWriter(new FileStream(TimeMachineHelper.Constants.BinaryLogsPath + PathToBinary, FileMode.Append)))
                        {
                            wr.Write(Encoding.ASCII.GetBytes(ProgramString));
                            wr.Write(Encoding.ASCII.GetBytes(Environment.NewLine));
                            wr.Write(_binaryOutput);
                            wr.Write(Encoding.ASCII.GetBytes(Environment.NewLine));
                        }
                    }
                }
            }
        }

        public VerifyLogEntity()
        {
            LogType = LogType.Verify;
        }

        /// <summary>
        /// Only start time, part number, tracking ID and program string are copied; the result and
        /// finish time are not.
        /// </summary>
        public VerifyLogEntity(BaseLog logEntity)
        {
            LogType = LogType.Verify;
            StartDateTime = logEntity.StartDateTime;
            Partnumber = logEntity.Partnumber;
            TrackingID = logEntity.TrackingID;
            ProgramString = logEntity.ProgramString;
        }

        public override void OutputIntoListbox()
        {
            // The hh format is a 12-hour clock with no AM/PM marker, so 14:05:09 shows as
            // 02:05:09.
            string message = StartDateTime.ToString("hh:mm:ss") + "\t" + LogType + "\t" + Partnumber + "\t";
            string errorMessage = string.Empty;

            // A pass gives one Normal line that includes the code. Anything else gives the header
            // line as an Error, then a second Error line with the text and code.
            if (ErrorMessage.Equals("Pass"))
                message += ErrorMessage + "(0x" + VerifyResult.ToString("X2") + ")";
            else
                errorMessage = ErrorMessage + "(0x" + VerifyResult.ToString("X2") + ")";
                
            App.OutputMessageIntoView(message, ErrorMessage.Equals("Pass") ? MessageType.Normal : MessageType.Error);

            if (!string.IsNullOrEmpty(errorMessage))
                App.OutputMessageIntoView(errorMessage, MessageType.Error);
        }

        public override string OutputString()
        {
            // The fields are the error text, a two-digit hex code, an empty field and the finish
            // time. For example, a result of 10 gives "...,0A,,".
            return base.OutputString() + ErrorMessage + "," + VerifyResult.ToString("X2") + ",," + FinishDateTime + Environment.NewLine;
        }
    }
}
