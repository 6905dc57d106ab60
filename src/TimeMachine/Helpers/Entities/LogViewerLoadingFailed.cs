/*
 * Defines a parameterless exception type with no message, derived from ApplicationException.
 */
namespace TimeMachine.Helpers.Entities
{
    using System;

    public class LogViewerLoadingFailed : ApplicationException
    {
        public LogViewerLoadingFailed() : base()
        {
        }
    }
}
