/*
 * Contract for a log view that exposes a read-only header string.
 */
namespace TimeMachine
{
    public interface ILogView
    {
        string Header { get; }
    }
}
