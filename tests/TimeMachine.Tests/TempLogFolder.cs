/*
 * Gives each test its own empty log folder. The constructor points the program's static log paths
 * into a uniquely named temp directory, and Dispose restores the earlier paths and deletes the
 * directory. xUnit creates and disposes a test class instance for each test, so subclasses get
 * this setup and cleanup around every test.
 */
using System;
using System.IO;
using TimeMachineHelper;

namespace TimeMachine.Tests
{
    /// <summary>
    /// Points the program's log paths at a fresh temp folder for one test and restores them after.
    /// </summary>
    public abstract class TempLogFolder : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the paths in force
        /// before this test redirects them.
        /// </summary>
        private readonly string _logFile = Constants.LogFileFullPath;
        private readonly string _binaryLogs = Constants.BinaryLogsPath;
        private readonly string _searchableLogFile = Constants.SearchableLogFileFullPath;

        protected readonly string _folder;

        protected TempLogFolder()
        {
            // The trailing separator lets file names be appended with +.
            _folder = Path.Combine(Path.GetTempPath(), GetType().Name + "_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_folder);
            Constants.LogFileFullPath = _folder + "Log.csv";
            Constants.BinaryLogsPath = _folder + "BinaryLogs" + Path.DirectorySeparatorChar;
            Constants.SearchableLogFileFullPath = _folder + "SearchableLog.csv";
        }

        public void Dispose()
        {
            Constants.LogFileFullPath = _logFile;
            Constants.BinaryLogsPath = _binaryLogs;
            Constants.SearchableLogFileFullPath = _searchableLogFile;
            Directory.Delete(_folder, true);
        }
    }
}
