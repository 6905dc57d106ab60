/*
 * Backs a log viewer screen: it loads comma-separated log lines from the log file into AllLogs,
 * sorts them newest first, and exposes a filtered view in LogsAccordingToSelectedType for display.
 * Every filter property setter calls Filter, which starts again from AllLogs and narrows the set
 * in a fixed order: log type, tracking ID, part number, date range, then operation result. Each
 * narrowing step builds a new collection and leaves AllLogs unchanged. The tracking ID and
 * operation result choice lists grow from the current filtered set each time they are read, with
 * "All" inserted at the front when missing. Commands upload the log file and a zip of the binary
 * logs over FTP on a background thread, delete the log file, copy the selected part number, or
 * leave the screen through the Show event.
 */
using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Input;
using TimeMachine;
using TimeMachine.Log;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using System.Windows.Controls;
using TimeMachineHelper;
using TimeMachineCore;
using CustomControls;


namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Implements ILogViewModel; the Show event is the only way it signals the parent, raised on
    /// cancel and at the end of an upload.
    /// </summary>
    public class ViewLogsViewModel : BaseViewModel, ILogViewModel
    {
        #region Private Members

        private ObservableCollection<LogType> _logTypes;
        private LogType _selectedLogType;
        /// <summary>
        /// Null or empty means unset; the getter then takes the first entry of TrackingIDList.
        /// </summary>
        private string _selectedTrackingID;
        private string _partNumber;
        /// <summary>
        /// Date bounds are kept as text and parsed with Convert.ToDateTime when filtering, so they
        /// follow the current culture's date format.
        /// </summary>
        private string _selectedDateTimeFrom;
        private string _selectedDateTimeTo;
        private string _selectedOperationResult;
        private ObservableCollection<string> _operationResultList;
        private ObservableCollection<string> _trackingIDList;

        /// <summary>
        /// Every log read from the file, sorted by start time newest first in the constructor;
        /// filter steps only read from it and add matches to new collections.
        /// </summary>
        private ObservableCollection<BaseLog> _allLogs;
        /// <summary>
        /// The displayed set. When no filter step narrows anything, this is the very same
        /// collection object as AllLogs, not a copy.
        /// </summary>
        private ObservableCollection<BaseLog> _logsAccordingToSelectedType;
        private BaseLog _selectedLog;

        private ICommand _sendLogs;
        private ICommand _clearAllLogs;
        private ICommand _cancel;
        private ICommand _copyPartNumber;
        private ICommand _openBinaryCommand;
        private ICommand _viewBinaryCommand;

        /// <summary>
        /// Busy flag and text for the overlay shown while SendLogs runs.
        /// </summary>
        private bool _logViewerIsBusy;
        private String _logViewerBusyContent;
        /// <summary>
        /// Worker that runs SendLogs; replaced on each Send click.
        /// </summary>
        private Thread _uploadThread;

        /// <summary>
        /// Backing values written only by the DisplayDate setters.
        /// </summary>
        DateTime _displayDateStart, _displayDateEnd;


        private string _binaryFilePath;

        #endregion

        #region Public Properties

        public ObservableCollection<LogType> LogTypes
        {
            get
            {
                // Built once on first read; the setter ignores null and the same instance.
                if (_logTypes == null)
                {
                    _logTypes = new ObservableCollection<LogType>();
                    _logTypes.Add(LogType.All);
                    _logTypes.Add(LogType.Program);
                    _logTypes.Add(LogType.Verify);
                }

                return _logTypes;
            }
            set
            {
                if (value != null && _logTypes != value)
                {
                    _logTypes = value;
                    NotifyPropertyChanged("LogTypes");
                }
            }
        }

        public LogType SelectedLogType
        {
            get
            {
                return _selectedLogType;
            }
            set
            {
                // Filter runs on every assignment, even an unchanged value, and before
                // SelectedLogType is announced.
                _selectedLogType = value;
               
                Filter();

                NotifyPropertyChanged("SelectedLogType");
            }
        }



        public string SelectedTrackingID
        {
            get
            {
                // TrackingIDList's getter inserts "All" at index 0 when it is missing, so an unset
                // selection normally resolves to "All", which FilterForTrackingID treats as no
                // filter.
                if (string.IsNullOrEmpty(_selectedTrackingID))
                {
                    _selectedTrackingID = TrackingIDList.First();
                }
                return _selectedTrackingID;
            }
            set
            {
                _selectedTrackingID = value;
                // Unlike the date and result setters, this reruns Filter even when the value is
                // the same.
                Filter();
                NotifyPropertyChanged("SelectedTrackingID");
            }
        }

        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                // Each assignment reruns the whole filter chain; a null or empty part number turns
                // the part number step off.
                _partNumber = value;
                Filter();
                NotifyPropertyChanged("PartNumber");
            }
        }

        public string SelectedDateTimeFrom
        {
            get
            {
                return this._selectedDateTimeFrom;
            }
            set
            {
                // Filtering waits until both bounds are set: changing From while To is still null
                // only stores the value, and the notification is raised either way.
                if (this._selectedDateTimeFrom != value)
                {
                    this._selectedDateTimeFrom = value;
                    if (SelectedDateTimeTo != null)
                    {
                        Filter();
                    }
                }
                NotifyPropertyChanged("SelectedDateTimeFrom");
            }
        }

        public string SelectedDateTimeTo
        {
            get
            {
                return this._selectedDateTimeTo;
            }
            set
            {
                if (this._selectedDateTimeTo != value)
                {
                    this._selectedDateTimeTo = value;
                    // Mirror of the From setter: no filtering until From is also set.
                    if (SelectedDateTimeFrom != null)
                    {
                        Filter();
                    }
                }
                NotifyPropertyChanged("SelectedDateTimeTo");
            }
        }

        public string SelectedOperationResult
        {
            get
            {
                // Resolves to the first entry of OperationResultList, which the list getter makes
                // sure contains "All".
                if (string.IsNullOrEmpty(_selectedOperationResult))
                {
                    _selectedOperationResult = OperationResultList.First();
                }
                return _selectedOperationResult;
            }
            set
            {
                // Filter runs only on a real change, but the notification is raised every time.
                if (this._selectedOperationResult != value)
                {
                    this._selectedOperationResult = value;
                    Filter();
                }
                NotifyPropertyChanged("SelectedOperationResult");
            }
        }

        public ObservableCollection<string> OperationResultList
        {
            get
            {
                if (_operationResultList == null)
                {
                    _operationResultList = new ObservableCollection<string>();
                }

                // Each read makes sure "All" is present, inserting it at the front when absent;
                // SelectedOperationResult relies on this for its default.
                if (!_operationResultList.Contains("All"))
                {
                    _operationResultList.Insert(0, "All");
                }

                bool isFounded;
                String converedData;
                // Each read scans the currently filtered logs and appends every converted result
                // text not yet listed; this getter only adds, so the list can keep results the
                // current filter no longer shows.
                foreach (BaseLog l in LogsAccordingToSelectedType)
                {
                    isFounded = false;
                    // FilterForOperationResult makes the same
                    // CommonHelper.ConvertErrorCode(l.Result, false) call, so entries here compare
                    // equal to what that filter tests.
                    converedData = CommonHelper.ConvertErrorCode(l.Result, false);

                    foreach (string s in _operationResultList)
                    {
                        if (s == converedData)
                        {
                            isFounded = true;
                        }
                    }

                    // Empty conversions are skipped so no blank choice is added.
                    if (isFounded == false && !String.IsNullOrEmpty(converedData))
                    {
                        _operationResultList.Add(converedData);
                    }

                }

                return _operationResultList;
            }
            set
            {
                // A null value is accepted; the next get then creates a new list.
                _operationResultList = value;
                NotifyPropertyChanged("OperationResultList");
            }
        }


        public ObservableCollection<string> TrackingIDList
        {
            get
            {
                if (_trackingIDList == null)
                {
                    _trackingIDList = new ObservableCollection<string>();
                }

                if (!_trackingIDList.Contains("All"))
                {
                    _trackingIDList.Insert(0, "All");
                }

                bool isFounded;
                // Grows the same way as OperationResultList, but IDs are added as stored, with no
                // conversion and no check for empty values.
                foreach (BaseLog l in LogsAccordingToSelectedType)
                {
                    isFounded = false;
                    foreach (string s in _trackingIDList)
                    {
                        if (s == l.TrackingID)
                        {
                            isFounded = true;
                        }
                    }

                    if (isFounded == false)
                    {
                        _trackingIDList.Add(l.TrackingID);
                    }

                }

                return _trackingIDList;
            }
            set
            {
                _trackingIDList = value;
                NotifyPropertyChanged("TrackingIDList");
            }
        }



        public ObservableCollection<BaseLog> AllLogs
        {
            get
            {
                // Never returns null, so callers may Add or Clear without checks; the setter
                // ignores null and the same instance.
                if (_allLogs == null)
                {
                    _allLogs = new ObservableCollection<BaseLog>();
                }
                return _allLogs;
            }
            set
            {
                if (value != null && _allLogs != value)
                {
                    _allLogs = value;
                    NotifyPropertyChanged("AllLogs");
                }
            }
        }

        public ObservableCollection<BaseLog> LogsAccordingToSelectedType
        {
            get
            {
                if (_logsAccordingToSelectedType == null)
                {
                    _logsAccordingToSelectedType = new ObservableCollection<BaseLog>();
                }
                return _logsAccordingToSelectedType;
            }
            set
            {
                if (value != null && _logsAccordingToSelectedType != value)
                {
                    _logsAccordingToSelectedType = value;
                    NotifyPropertyChanged("LogsAccordingToSelectedType");
                }
            }
        }

        public BaseLog SelectedLog
        {
            get
            {
                // Falls back to the first log of the filtered set, or an empty BaseLog when that
                // set is empty. The result is cached, so later filtering leaves it unchanged until
                // a new log is assigned.
                if (_selectedLog == null)
                {
                    // create base log to avoid Null Reference Exception
                    _selectedLog = LogsAccordingToSelectedType.Count==0 ? new BaseLog() : LogsAccordingToSelectedType.First();
                }
                return _selectedLog;
            }
            set
            {
                // Null is ignored, so a fallback object stays in place.
                if (value != null && _selectedLog != value)
                {
                    _selectedLog = value;
                    NotifyPropertyChanged("SelectedLog");
                }
            }
        }

        public bool LogViewerIsBusy
        {
            get
            {
                return _logViewerIsBusy;
            }
            set
            {
                // Set from the upload worker thread in SendLogs as well as from the UI side.
                _logViewerIsBusy = value;
                NotifyPropertyChanged("LogViewerIsBusy");
            }
        }

        public String LogViewerBusyContent
        {
            get
            {
                return _logViewerBusyContent;
            }
            set
            {
                // Null or empty text is ignored, so the previous message stays.
                if (!String.IsNullOrEmpty(value))
                {
                    _logViewerBusyContent = value;
                    NotifyPropertyChanged("LogViewerBusyContent");
                }
            }
        }

        public Thread UploadThread
        {
            get
            {
                // A placeholder thread whose body returns at once, so SendLogsClick can call Abort
                // on the very first click without a null check.
                if (_uploadThread == null)
                {
                    _uploadThread = new Thread(new ParameterizedThreadStart(delegate(object s)
                    {
                        return;
                    }));
                }


                return _uploadThread;
            }
            set
            {
                _uploadThread = value;
            }
        }
        public DateTime DisplayDateStart
        {
            get
            {
                // AllLogs is sorted by start time descending, so Last is the earliest start. This
                // needs at least one log, since Last throws on an empty collection.
                return AllLogs.Last().StartDateTime;
            }
            set
            {
                if (value != this._displayDateStart)
                {
                    this._displayDateStart = value;
                }
                NotifyPropertyChanged("DisplayDateStart");
            }
        }

        public DateTime DisplayDateEnd
        {
            get
            {
                // First is the log with the latest start, and its finish time is returned as the
                // end of the range; the same non-empty requirement holds.
                return AllLogs.First().FinishDateTime;
            }
            set
            {
                if (value != this._displayDateEnd)
                {
                    this._displayDateEnd = value;
                }
                NotifyPropertyChanged("DisplayDateEnd");
            }
        }

        public string BinaryFilePath
        {
            get
            {
                return _binaryFilePath;
            }
            set
            {
                if (_binaryFilePath != value)
                {
                    _binaryFilePath = value;
                }
                NotifyPropertyChanged("BinaryFilePath");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by CancelClick and at the end of SendLogs; in the latter case it fires on the
        /// upload thread.
        /// </summary>
        public event EventHandler Show;

        #endregion

        #region Constructors
       
        public ViewLogsViewModel()
        {
            // Loading runs synchronously in the constructor; if the user cancels after a read
            // error, LogViewerLoadingFailed escapes to whoever creates the view model.
            ReadAllLogs();

            // With no logs nothing is sorted or filtered, and the displayed set stays empty.
            if (AllLogs.Count > 0)
            {
                // Sorting must come first, because Filter copies from AllLogs and the display date
                // range reads First and Last as newest and oldest.
                StartSortingLogs();
                // Setting the type runs Filter once. The next line then points the view at
                // AllLogs, which gives the same result while every other criterion is unset.
                SelectedLogType = LogType.All;
                LogsAccordingToSelectedType = AllLogs;
            }
        }
        #endregion

        #region ICommands

        public ICommand SendLogsCommand
        {
            get
            {
                if (this._sendLogs == null)
                {
                    // Each command is created on first read and then reused.
                    this._sendLogs = new DelegateCommand<object>(SendLogsClick);
                }
                return this._sendLogs;
            }
        }

        public ICommand ClearAllLogsCommand
        {
            get
            {
                if (this._clearAllLogs == null)
                {
                    this._clearAllLogs = new DelegateCommand<object>(ClearAllLogsClick);
                }
                return this._clearAllLogs;
            }
        }

       
        public ICommand CancelCommand
        {
            get
            {
                if (this._cancel == null)
                {
                    _cancel = new DelegateCommand<object>(CancelClick);
                }
                return this._cancel;
            }
        }


        public ICommand CopyPartNumber
        {
            get
            {
                if (this._copyPartNumber == null)
                {
                    this._copyPartNumber = new DelegateCommand<object>(CopyPartNumberClick);
                }
                return this._copyPartNumber;
            }
        }
        #endregion

        #region Public Methods

        public void Filter()
        {
            // Each run starts again from AllLogs, so criteria never build on an earlier result.
            // The steps then narrow in order, each reading the previous step's output. Example:
            // type Verify and part number "12" keep only Verify logs whose part number contains
            // "12".
            LogsAccordingToSelectedType = AllLogs;

            FilterForLogType();
            FilterForTrackingID();
            FilterForPartNumber();
            FilterForDateTime();
            FilterForOperationResult();
        }

        #endregion

        #region Private Methods

        private void StartSortingLogs()
        {

           // Replaces AllLogs with a new sorted collection and raises its change notification;
           // OrderByDescending is stable, so logs with equal start times keep their file order.
           AllLogs = new ObservableCollection<BaseLog>(AllLogs.OrderByDescending(log => log.StartDateTime));

        }

        /// <summary>
        /// Fills AllLogs by appending and does not clear it first, so the retry path clears it
        /// before calling again.
        /// </summary>
        private void ReadAllLogs()
        {
            try
            {
                if (File.Exists(Constants.LogFileFullPath))
                {
                    //read log file firstly
                    using (StreamReader reader = new StreamReader(Constants.LogFileFullPath))
                    while (!reader.EndOfStream)
                    {
                        string logStr = reader.ReadLine();
                        // A line that cannot be read is skipped, so the lines after it are kept.
                        try
                        {
                            // Fields by index: 0 type name, 1 start time, 2 part number, 3
                            // tracking ID, 5 result, 6 binary path (Program only), 7 finish time.
                            // Field 4 is not read. A line with fewer than eight fields throws and
                            // is dropped by the catch below.
                            List<String> logFragmentsList = logStr.Split(',').ToList<String>();
                            BaseLog currentLog;
                            string logType = logFragmentsList[0];

                            // Type names are matched exactly against the enum's ToString text;
                            // lines of any other type are skipped without error.
                            if (logType == LogType.Program.ToString())
                            {
                                // The result field is converted by CommonHelper.StringToByteArray
                                // and only its first byte is kept; an empty conversion throws in
                                // First and drops the line.
                                currentLog = new ProgramLogEntity()
                                {
                                    StartDateTime = Convert.ToDateTime(logFragmentsList[1]),
                                    Partnumber = logFragmentsList[2],
                                    TrackingID = logFragmentsList[3],
                                    //sixth place is Operation result
                                    ProgramResult = CommonHelper.StringToByteArray(logFragmentsList[5]).First(),
                                    ReadOnlyPathToBinary = logFragmentsList[6],
                                    FinishDateTime = Convert.ToDateTime(logFragmentsList[7])
                                };

                                AllLogs.Add(currentLog);
                            }


                            if (logType == LogType.Verify.ToString())
                            {
                                currentLog = new VerifyLogEntity()
                                {
                                    StartDateTime = Convert.ToDateTime(logFragmentsList[1]),
                                    Partnumber = logFragmentsList[2],
                                    TrackingID = logFragmentsList[3],
                                    //sixth place is Operation result
                                    VerifyResult = (CommonHelper.StringToByteArray(logFragmentsList[5])).First(),
                                    FinishDateTime = Convert.ToDateTime(logFragmentsList[7])
                                };
                                AllLogs.Add(currentLog);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (IOException)
            {
                // OK clears the partial list and reads the whole file again by recursion,
                // repeating for as long as the error recurs and the user keeps choosing OK. Cancel
                // throws LogViewerLoadingFailed; the catch clause below does not catch it, because
                // it is thrown from a sibling catch.
                if (CustMessageBox.Show(Constants.LogReadErrorMessage, Properties.Resources.LogErrorCaption, CustMessageBoxButton.OKCancel, CustMessageBoxImage.Error) == true)
                {
                    // Read again from the start, without the entries read before the error.
                    AllLogs.Clear();
                    ReadAllLogs();// try to open again
                }
                else
                {
                    throw new LogViewerLoadingFailed();
                }
            }
            catch (Exception )
            {
            }
        }

        private void SendLogsClick(object o)
        {
            // Aborts the previous worker before replacing it; only the newest thread is kept in
            // UploadThread.
            UploadThread.Abort();

            UploadThread = new Thread(new ParameterizedThreadStart(delegate(object s)
            {
                SendLogs();
            }));

            // Apartment state can only be changed before Start; TrySetApartmentState returns false
            // instead of throwing when it cannot be set.
            UploadThread.TrySetApartmentState(ApartmentState.STA);

            UploadThread.Start();
        }

        /// <summary>
        /// Nothing is removed unless the user confirms with OK. A failed file delete leaves the
        /// logs in the view and is shown.
        /// </summary>
        private void ClearAllLogsClick(object o)
        {
            try
            {
                // Only a true result from the dialog, the OK button, goes on to delete.
                if (CustMessageBox.Show("You are going to delete all logs permanently from your PC." + Environment.NewLine + "Log file will be deleted", "Attention", CustMessageBoxButton.OKCancel, CustMessageBoxImage.Error) == true)
                {
                    // The file goes first, so the view keeps the logs that could not be deleted.
                    File.Delete(Constants.LogFileFullPath);
                    // clear properties enumerable binded with datagrids 
                    LogsAccordingToSelectedType.Clear();
                    AllLogs.Clear();
                    // After clearing, the next read of either list inserts "All" again and rescans
                    // the now empty filtered set.
                    OperationResultList.Clear();
                    TrackingIDList.Clear();
                }
            }
            catch (Exception ex)
            {
                CustMessageBox.Show("Failed to delete the logs. " + ex.Message, Properties.Resources.LogErrorCaption, CustMessageBoxImage.Error);
            }
        }

        private void SendLogs()
        {
            // Runs on UploadThread, not the UI thread.
            LogViewerIsBusy = true;
            LogViewerBusyContent = "Sending logs...";
            bool operationResult = false;
            try
            {
                // Create Dir according to device SN
                string dirNameAccordingToSN = RegistryHelper.TimeMachineDeviceSN + "_" + DateTime.Now.ToString();
                // Slashes, backslashes, colons and spaces from the timestamp become underscores,
                // so for example "10:15:30" turns into "10_15_30". The result names one folder per
                // upload.
                dirNameAccordingToSN = dirNameAccordingToSN.Replace("/", "_");
                dirNameAccordingToSN = dirNameAccordingToSN.Replace("\\", "_");
                dirNameAccordingToSN = dirNameAccordingToSN.Replace(":", "_");
                dirNameAccordingToSN = dirNameAccordingToSN.Replace(" ", "_");


                // The folder is created first, and both uploads below go into it under the same
                // name.
                LogHelper.CreateDir(GetFTPFolder(), Constants.Log_FtpUserName, Constants.Log_FtpPassword, dirNameAccordingToSN);

                //send log file
                List<string> fileData = new List<string>();
                // read file line by line! 
                if (File.Exists(Constants.LogFileFullPath))
                {
                    // The log file is sent as a list of lines; if the file is missing, an empty
                    // list is still passed to AppendFile.
                    using (StreamReader reader = new StreamReader(Constants.LogFileFullPath))
                    {
                        while (!reader.EndOfStream)
                        {
                            string logStr = reader.ReadLine();
                            fileData.Add(logStr);
                        }
                    }
                }

                LogHelper.AppendFile(GetFTPFolder(), Constants.Log_FtpUserName, Constants.Log_FtpPassword, Path.GetFileName(Constants.LogFileFullPath), fileData, dirNameAccordingToSN);

                // Zip *.bin log files
                Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile();
                using (zip)
                {
                    // AddDirectory packs the whole binary logs folder into one archive, saved at a
                    // fixed path that is deleted after the upload.
                    zip.AddDirectory(Constants.BinaryLogsPath);
                    zip.Save(Constants.BinaryLogsZipArchiveName);
                }

                // Send zipped *.bin logs
                using (BinaryReader reader = new BinaryReader(File.Open(Constants.BinaryLogsZipArchiveName, FileMode.Open)))
                {
                    // The archive is read into memory in one call and uploaded as bytes.
                    LogHelper.AppendFile(GetFTPFolder(), Constants.Log_FtpUserName, Constants.Log_FtpPassword,
                    Path.GetFileName(Constants.BinaryLogsZipArchiveName), reader.ReadBytes((int)reader.BaseStream.Length), dirNameAccordingToSN);
                }

                // Delete zipped bin logs. We are sending *.bin files only.
                File.Delete(Constants.BinaryLogsZipArchiveName);

                operationResult = true;
            }
            catch (Exception)
            {
                // A failure at any step, including the FTP calls, reduces to false; no detail is
                // kept.
                operationResult = false;
            }


            // The busy overlay is cleared and Show is raised on this worker thread before the
            // result dialog appears.
            LogViewerIsBusy = false;

            if (Show != null)
            {
                Show(null); // show movementwindow
            }

            // Send result to UI Thread!
            (Application.Current as App).Dispatcher.Invoke(new Action(() => //clickable delegate is not applcable here we need open flow!! invoke dispatcher of ui thread
             {
                 // Runs inside Dispatcher.Invoke on the UI thread; Invoke is synchronous, so the
                 // worker waits until this delegate returns.
                 if (operationResult)
                 {
                     CustMessageBox.Show("Logs were successfully sent.", "Send logs", CustMessageBoxImage.Information);
                 }
                 else
                 {
                    CustMessageBox.Show("Failed to send logs. Please try again.", "Send logs", CustMessageBoxImage.Information);
                 }

             }));
        }

        private string GetFTPFolder()
        {
            // When the registry's last attached device type equals the string "4", the TMII
            // address is used; any other value uses the default address.
            if (RegistryHelper.LastDeviceTypeAttached.Equals("4"))
            {
                return Constants.Log_FtpAddress_TMII;
            }
            return Constants.Log_FtpAddress;
        }

        private void CancelClick(object o)
        {
            // Show ParentPage
            if (Show != null)
            {
                // Only raises Show; filter and selection state are left as they are.
                Show(null);
            }
        }

        private void CopyPartNumberClick(object o)
        {
            // Relies on SelectedLog's fallback, so with no logs this copies the part number of an
            // empty BaseLog.
            Clipboard.SetText(SelectedLog.Partnumber);
        }

        private void FilterForLogType()
        {
            // All leaves the set unchanged; otherwise a new collection holds only the logs whose
            // LogType equals the selection.
            if (SelectedLogType != LogType.All)
            {
                LogsAccordingToSelectedType = AllLogs;
                ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();

                foreach (BaseLog log in LogsAccordingToSelectedType.Where(l => l.LogType == SelectedLogType))
                {
                    logs.Add(log);
                }

                LogsAccordingToSelectedType = logs;
            }
        }

        private void FilterForTrackingID()
        {
            // Null or "All" means no tracking ID filter.
            if ((SelectedTrackingID != null) && !(SelectedTrackingID.Equals("All")))
            {
                ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();

                // The ID is picked from TrackingIDList, so only that exact ID is kept.
                foreach (BaseLog log in LogsAccordingToSelectedType.Where(l => l.TrackingID == SelectedTrackingID))
                {
                    logs.Add(log);
                }
                LogsAccordingToSelectedType = logs;
            }
        }

        private void FilterForPartNumber()
        {
            if ((PartNumber != null) && (PartNumber != ""))
            {
                ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();

                // Substring match with String.Contains, which is case-sensitive: "12" keeps a log
                // with part number "A123" but not "a1_2".
                foreach (BaseLog log in LogsAccordingToSelectedType.Where(l => l.Partnumber.Contains(PartNumber)))
                {
                    logs.Add(log);
                }
                LogsAccordingToSelectedType = logs;

            }
        }

        private void FilterForDateTime()
        {
            // Runs only when both bounds are non-empty; otherwise dates do not filter.
            if ((!string.IsNullOrEmpty(SelectedDateTimeFrom)) && (!(string.IsNullOrEmpty(SelectedDateTimeTo))))
            {

                DateTime t = Convert.ToDateTime(SelectedDateTimeTo);
                // Only the date parts are compared and both ends are inclusive, so From and To on
                // the same day keep every log that started on that day at any hour.
                if (t.Date >= Convert.ToDateTime(SelectedDateTimeFrom).Date)
                {
                    ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();

                    // Both bounds are parsed again for each log inside the predicate.
                    foreach (BaseLog log in LogsAccordingToSelectedType.Where(l => (l.StartDateTime.Date) >= (Convert.ToDateTime(SelectedDateTimeFrom).Date) && (l.StartDateTime.Date) <= (Convert.ToDateTime(SelectedDateTimeTo).Date)))
                    {
                        logs.Add(log);
                    }
                    LogsAccordingToSelectedType = logs;
                }
                else if (t.Date < Convert.ToDateTime(SelectedDateTimeFrom).Date)
                {
                    ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();
                    LogsAccordingToSelectedType = logs;
                }
            }
        }

        private void FilterForOperationResult()
        {
            if ((SelectedOperationResult != null) && !(SelectedOperationResult.Equals("All")))
            {
                ObservableCollection<BaseLog> logs = new ObservableCollection<BaseLog>();

                // Matches on the converted text, the same form OperationResultList offers, so a
                // choice from that list selects the logs whose result converts to identical text.
                foreach (BaseLog log in LogsAccordingToSelectedType.Where(l => CommonHelper.ConvertErrorCode(l.Result, false) == SelectedOperationResult))
                {
                    logs.Add(log);
                }
                LogsAccordingToSelectedType = logs;
            }
        }

       
        #endregion


    }

}
