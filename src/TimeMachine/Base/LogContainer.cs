using System;
using TimeMachine.Base.Interfaces;
using TimeMachine.Helpers;

namespace TimeMachine.Base
{
    /// <summary>
    /// The logs of one synchronous run: its program entry, its verify entry and how long each
    /// device call took.
    /// </summary>
    public class LogContainer
    {
        public ILogEntity ProgramLogEntity { get; set; }
        public ILogEntity VerifyLogEntity { get; set; }
        public TimeSpan ProgramOperationTime { get; set; }
        public TimeSpan VerifyOperationTime { get; set; }

        /// <summary>
        /// Stores the entry in the slot of its log type, replacing any earlier one.
        /// </summary>
        public void SetLog(ILogEntity logEntity)
        {
            if (logEntity.LogType == LogType.Program)
            {
                ProgramLogEntity = logEntity;
            }
            else
            {
                VerifyLogEntity = logEntity;
            }
        }

        public void SetOperationTime(WorkerType type, TimeSpan operationTime)
        {
            if (type == WorkerType.Program)
            {
                ProgramOperationTime = operationTime;
            }
            else
            {
                VerifyOperationTime = operationTime;
            }
        }
    }
}
