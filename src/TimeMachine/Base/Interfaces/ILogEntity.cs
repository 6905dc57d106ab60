using TimeMachine.Helpers;

namespace TimeMachine.Base.Interfaces
{
    /// <summary>
    /// One logged run of a program or verify operation.
    /// </summary>
    public interface ILogEntity
    {
        LogType LogType { get; }
    }
}
