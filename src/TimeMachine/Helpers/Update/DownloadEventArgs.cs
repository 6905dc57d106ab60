/*
 * Carries download progress or status to event handlers: one constructor derives a whole
 * percentage from byte counts, one carries only a state text, and one sets percentage and state
 * directly.
 */
using System;

namespace TimeMachine.Helpers.Update
{
    public class DownloadEventArgs :EventArgs
    {
        private int percentDone;
        private string downloadState;
        private long totalFileSize;
        private long currentFileSize;
        
        public long TotalFileSize
        {
            get { return this.totalFileSize; }
            set { this.totalFileSize = value;}
        }
        public long CurrentFileSize
        {
            get { return this.currentFileSize; }
            set { this.currentFileSize = value; }
        }
        public int PercentDone
        {
            get { return this.percentDone; }
        }
        public string DownloadState
        {
            get { return this.downloadState; }
        }

        public DownloadEventArgs(long totalFileSize, long currentFileSize)
        {
            this.totalFileSize = totalFileSize;
            this.currentFileSize = currentFileSize;

            // The percentage is truncated, not rounded: 512 of 1024 bytes gives 50, 1023 of 1024
            // gives 99, and a total of zero or less gives 0 instead of dividing by zero.
            this.percentDone = totalFileSize > 0 ? (int)((double)currentFileSize / (double)totalFileSize * 100) : 0;
        }


        public DownloadEventArgs(string state)
        {
            this.downloadState = state;
        }

        public DownloadEventArgs(int percentDone, string state)
        {
             this.percentDone = percentDone;
           
             this.downloadState = state;
        }

    }
}
