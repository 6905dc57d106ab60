/*
 * Delegate for handlers that receive download progress as DownloadEventArgs.
 */
namespace TimeMachine.Helpers.Update
{
    public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);
}
