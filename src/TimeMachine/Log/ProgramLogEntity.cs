namespace TimeMachine.Log
{
    using System;
    using System.IO;
    using System.Text;
    using TimeMachine.Helpers;

    public class ProgramLogEntity : BaseLog
    {
        private byte[] _binaryOutput;

        public byte ProgramResult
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

        /// <summary>
        /// The binary file name read back from Log.csv. It replaces the new name the constructor
        /// gave, so the entry points at the file written during its run.
        /// </summary>
        public string ReadOnlyPathToBinary
        {
            get
            {
                return PathToBinary;
            }

            set
            {
                PathToBinary = value;
            }
        }

        /// <summary>
        /// Never returns null; until a non-null array is assigned the getter yields a single zero
        /// byte. Each non-null assignment appends one record to the run's binary file: the program
        /// string, a newline, the raw bytes, then a newline.
        /// </summary>
        public byte[] BinaryOutput
        {
            get
            {
                if (_binaryOutput == null)
                {
                    _binaryOutput = new byte[] { 0x00 };
                }

                return _binaryOutput;
            }

            set
            {
                if (value != null)
                {
                    _binaryOutput = value;

                    if (!String.IsNullOrEmpty(PathToBinary))
                    {
                        Directory.CreateDirectory(TimeMachineHelper.Constants.BinaryLogsPath);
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

        /// <summary>
        /// Each program run gets its own binary file, named after the moment the entry is made.
        /// </summary>
        public ProgramLogEntity()
        {
            LogType = LogType.Program;
            PathToBinary = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".bin";
        }

        /// <summary>
        /// Copies only the start time, part number, tracking ID and program string. The result and
        /// binary output start empty.
        /// </summary>
        public ProgramLogEntity(BaseLog logEntity) : this()
        {
            StartDateTime = logEntity.StartDateTime;
            Partnumber = logEntity.Partnumber;
            TrackingID = logEntity.TrackingID;
            ProgramString = logEntity.ProgramString;
        }

        /// <summary>
        /// Like VerifyLogEntity's line, with the count of passes in a row for this part number
        /// after a pass.
        /// </summary>
        public void OutputIntoListbox(int counter)
        {
            string message = StartDateTime.ToString("hh:mm:ss") + "\t" + LogType + "\t" + Partnumber + "\t";
            string errorMessage = string.Empty;

            if (ErrorMessage.Equals("Pass"))
                message += ErrorMessage + "(0x" + ProgramResult.ToString("X2") + ")\t" + counter;
            else
                errorMessage = ErrorMessage + "(0x" + ProgramResult.ToString("X2") + ")";

            App.OutputMessageIntoView(message, ErrorMessage.Equals("Pass") ? MessageType.Normal : MessageType.Error);

            if (!string.IsNullOrEmpty(errorMessage))
                App.OutputMessageIntoView(errorMessage, MessageType.Error);
        }

        /// <summary>
        /// The code is written as two hex digits without "0x", then the binary file name.
        /// </summary>
        public override string OutputString()
        {
            return base.OutputString() + ErrorMessage + "," + ProgramResult.ToString("X2") + "," + PathToBinary + "," + FinishDateTime + Environment.NewLine;
        }
    }
}
