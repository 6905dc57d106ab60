/*
 * Status values: ready, busy, passed, failed while connected or disconnected, or not applicable.
 */
namespace TimeMachine.Helpers.Entities
{
    public enum TMStatusType
    {
        Ready,
        Busy,
        Passed,
        FailedConnected,
        FailedDisconnected,
        NA
    }
}
