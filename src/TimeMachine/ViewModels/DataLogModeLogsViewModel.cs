/*
 * Loads a comma-separated log file into memory when constructed, sorts the entries newest first,
 * and lets the view narrow them with several filters held in the Selected* and PartNumber
 * properties. Setting any of those properties reruns Filter. Filter starts again from the full
 * list and applies each filter in turn, so only entries that match every active condition end up
 * in LogsAccordingToSelectedType. The drop-down option lists are grown from that filtered set each
 * time they are read. Commands copy the selected entry's part number, open its workbook, or check
 * a chosen workbook against a hash stored in its own Statistics sheet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.Log;
using TimeMachine.Properties;
using TimeMachineCore;
using ExcelFileApiLibrary;
using System.Collections.ObjectModel;
using CustomControls;
using TimeMachineHelper;

namespace TimeMachine.ViewModels
{
    public class DataLogModeLogsViewModel : BaseViewModel, ILogViewModel
    {       
        #region Fields

        /// <summary>
        /// Passed both to the open call and to the save-and-close calls in checkChecksum.
        /// </summary>
        private const string ExcelFilePassword = "<excel-file-password>";

        /// <summary>
        /// Filter values bound to the view. A null value or "All" skips that filter; for
        /// PartNumber, null or empty skips it.
        /// </summary>
        private string _selectedOperationType;
        private string _selectedOperatorName;
        private string _selectedChannel;
        private string _partNumber;
        private string _selectedDateTimeFrom;
        private string _selectedDateTimeTo;
        private string _selectedSampleRequestNumber;
        private string _selectedCustomerFPPartnumber;
        private string _logViewerBusyContent;
        private bool _logViewerIsBusy;
       
        /// <summary>
        /// Option lists for the filter drop-downs. Each one begins with "All", and entries are only
        /// ever added while the getters run.
        /// </summary>
        private ObservableCollection<String> _operationTypes;
        private ObservableCollection<String> _operatorNames;
        private ObservableCollection<String> _channels;
        private ObservableCollection<String> _sampleRequestNumbers;
        private ObservableCollection<String> _customerFPPartnumbers;

        /// <summary>
        /// Every entry read from the log file. Filtering never removes anything from this
        /// collection; it builds new collections instead.
        /// </summary>
        private ObservableCollection<DataLogEntity> _allLogs;
        /// <summary>
        /// The entries currently visible. At the start of each Filter call this is the very same
        /// instance as AllLogs; each active filter then replaces it with a new, smaller collection.
        /// </summary>
        private ObservableCollection<DataLogEntity> _logsAccordingToSelectedType;
        private DataLogEntity _selectedLog;
        /// <summary>
        /// Fallback calendar bounds, returned only while AllLogs is empty.
        /// </summary>
        private DateTime _displayDateStart;
        private DateTime _displayDateEnd;

        /// <summary>
        /// Exposed through UploadThread, which creates a do-nothing thread on first read.
        /// </summary>
        private Thread _uploadThread;

        private ICommand _cancel;
        private ICommand _copyPartNumber;
        private ICommand _openExcelFileCommand;
        private ICommand _matchFileCommand;
        #endregion

        public ObservableCollection<String> OperationTypes
        {
            // Reading the list also fills it. The getter makes sure "All" is at index 0, then
            // appends each OperationType from the visible entries that is not already present.
            // Nothing is ever removed, so a value stays offered after a narrower filter hides its
            // entries. For example, visible entries of types A, B, A give the list All, A, B, and
            // the list stays like that if a later filter leaves only A visible.
            get
            {
                if (_operationTypes == null)
                {
                    _operationTypes = new ObservableCollection<String>();
                }
                if (!_operationTypes.Contains("All"))
                {
                    _operationTypes.Insert(0, "All");
                }
                bool isAdded;
                foreach (DataLogEntity log in LogsAccordingToSelectedType)
                {
                    isAdded = false;
                    // The comparison uses ==, so a null OperationType is added once and later
                    // nulls then match it.
                    foreach (String value in _operationTypes)
                    {
                        if (value == log.OperationType)
                        {
                            isAdded = true;
                        }
                    }
                    if (!isAdded)
                    {
                        _operationTypes.Add(log.OperationType);
                    }                    
                }
                return _operationTypes;
            }
            set
            {
                _operationTypes = value;
                NotifyPropertyChanged("OperationTypes");
            }
        }

        public String SelectedOperationType
        {
            get
            {
                return _selectedOperationType;
            }
            set
            {
                // The whole Filter runs before the change notice is raised, so the filtered list
                // is already current when the view reacts to the new selection.
                _selectedOperationType = value;
                Filter();
                NotifyPropertyChanged("SelectedOperationType");
            }
        }

        public ObservableCollection<String> OperatorNames
        {
            // Same grow-only pattern as OperationTypes, keyed on OperatorName.
            get
            {
                if (_operatorNames == null)
                {
                    _operatorNames = new ObservableCollection<String>();
                }
                if (!_operatorNames.Contains("All"))
                {
                    _operatorNames.Insert(0, "All");
                }
                bool isAdded;
                foreach (DataLogEntity log in LogsAccordingToSelectedType)
                {
                    isAdded = false;
                    foreach (String value in _operatorNames)
                    {
                        if (value == log.OperatorName)
                        {
                            isAdded = true;
                        }
                    }
                    if (!isAdded)
                    {
                        _operatorNames.Add(log.OperatorName);
                    }
                }
                return _operatorNames;
            }
            set
            {
                _operatorNames = value;
                NotifyPropertyChanged("OperatorNames");
            }
        }

        public String SelectedOperatorName
        {
            get
            {
                return _selectedOperatorName;
            }
            set
            {
                // Runs Filter first and notifies afterwards, like the other filter setters.
                _selectedOperatorName = value;
                Filter();
                NotifyPropertyChanged("SelectedOperatorName");
            }
        }

        public ObservableCollection<String> Channels
        {
            // Same grow-only pattern, keyed on Channel; channels that a narrower filter hides
            // remain listed.
            get
            {
                if (_channels == null)
                {
                    _channels = new ObservableCollection<String>();
                }
                if (!_channels.Contains("All"))
                {
                    _channels.Insert(0, "All");
                }
                bool isAdded;
                foreach (DataLogEntity log in LogsAccordingToSelectedType)
                {
                    isAdded = false;
                    foreach (String value in _channels)
                    {
                        if (value == log.Channel)
                        {
                            isAdded = true;
                        }
                    }
                    if (!isAdded)
                    {
                        _channels.Add(log.Channel);
                    }
                }
                return _channels;
            }
            set
            {
                _channels = value;
                NotifyPropertyChanged("Channels");
            }
        }

        public String SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }
            set
            {
                _selectedChannel = value;
                Filter();
                NotifyPropertyChanged("SelectedChannel");
            }
        }

        public ObservableCollection<String> SampleRequestNumbers
        {
            // Same grow-only pattern, keyed on SampleRequestNumber.
            get
            {
                if (_sampleRequestNumbers == null)
                {
                    _sampleRequestNumbers = new ObservableCollection<String>();
                }
                if (!_sampleRequestNumbers.Contains("All"))
                {
                    _sampleRequestNumbers.Insert(0, "All");
                }
                bool isAdded;
                foreach (DataLogEntity log in LogsAccordingToSelectedType)
                {
                    isAdded = false;
                    foreach (String value in _sampleRequestNumbers)
                    {
                        if (value == log.SampleRequestNumber)
                        {
                            isAdded = true;
                        }
                    }
                    if (!isAdded)
                    {
                        _sampleRequestNumbers.Add(log.SampleRequestNumber);
                    }
                }
                return _sampleRequestNumbers;
            }
            set
            {
                _sampleRequestNumbers = value;
                NotifyPropertyChanged("SampleRequestNumbers");
            }
        }

        public String SelectedSampleRequestNumber
        {
            get
            {
                return _selectedSampleRequestNumber;
            }
            set
            {
                _selectedSampleRequestNumber = value;
                Filter();
                NotifyPropertyChanged("SelectedSampleRequestNumber");
            }
        }

        public ObservableCollection<String> CustomerFPPartnumbers
        {
            // Same grow-only pattern, keyed on CustomerFPPartnumber.
            get
            {
                if (_customerFPPartnumbers == null)
                {
                    _customerFPPartnumbers = new ObservableCollection<String>();
                }
                if (!_customerFPPartnumbers.Contains("All"))
                {
                    _customerFPPartnumbers.Insert(0, "All");
                }
                bool isAdded;
                foreach (DataLogEntity log in LogsAccordingToSelectedType)
                {
                    isAdded = false;
                    foreach (String value in _customerFPPartnumbers)
                    {
                        if (value == log.CustomerFPPartnumber)
                        {
                            isAdded = true;
                        }
                    }
                    if (!isAdded)
                    {
                        _customerFPPartnumbers.Add(log.CustomerFPPartnumber);
                    }
                }
                return _customerFPPartnumbers;
            }
            set
            {
                _customerFPPartnumbers = value;
                NotifyPropertyChanged("CustomerFPPartnumbers");
            }
        }

        public String SelectedCustomerFPPartnumber
        {
            get
            {
                return _selectedCustomerFPPartnumber;
            }
            set
            {
                _selectedCustomerFPPartnumber = value;
                Filter();
                NotifyPropertyChanged("SelectedCustomerFPPartnumber");
            }
        }

        public String PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                // The value is used as a substring match in FilterForPartNumber, so each keystroke
                // bound here reruns the full Filter.
                _partNumber = value;
                Filter();
                NotifyPropertyChanged("PartNumber");
            }
        }

        public String SelectedDateTimeFrom
        {
            get
            {
                return _selectedDateTimeFrom;
            }
            set
            {
                // Filtering runs only when the value actually changes and the To bound is also
                // set, because FilterForDateTime needs both bounds. The change notice below is
                // raised even when the value is unchanged.
                if (_selectedDateTimeFrom != value)
                {
                    _selectedDateTimeFrom = value;
                    if (SelectedDateTimeTo != null)
                    {
                        Filter();
                    }
                }                          
                NotifyPropertyChanged("SelectedDateTimeFrom");
            }
        }

        public String SelectedDateTimeTo
        {
            get
            {
                return _selectedDateTimeTo;
            }
            set
            {
                // Mirrors the From setter: Filter runs only when the value changes and a From
                // bound already exists.
                if (_selectedDateTimeTo != value)
                {
                    _selectedDateTimeTo = value;
                    if(SelectedDateTimeFrom != null)
                    {
                        Filter();
                    }
                }                
                NotifyPropertyChanged("SelectedDateTimeTo");
            }
        }
       
        public ObservableCollection<DataLogEntity> AllLogs
        {
            // Created lazily so that ReadAllLogs can add to it before anything is assigned.
            get
            {
                if (_allLogs == null)
                {
                    _allLogs = new ObservableCollection<DataLogEntity>();
                }
                return _allLogs;
            }
            set
            {
                // Null and same-instance assignments are ignored, so reassigning the current
                // collection raises no notice.
                if (value != null && _allLogs != value)
                {
                    _allLogs = value;
                    NotifyPropertyChanged("AllLogs");
                }
            }
        }

        public ObservableCollection<DataLogEntity> LogsAccordingToSelectedType
        {
            get
            {
                if (_logsAccordingToSelectedType == null)
                {
                    _logsAccordingToSelectedType = new ObservableCollection<DataLogEntity>();
                }
                return _logsAccordingToSelectedType;
            }
            set
            {
                // Because same-instance assignments are ignored, Filter's reset to AllLogs raises
                // no notice when the view already shows AllLogs. Only a change of instance reaches
                // the view.
                if (value != null && _logsAccordingToSelectedType != value)
                {
                    _logsAccordingToSelectedType = value;
                    NotifyPropertyChanged("LogsAccordingToSelectedType");
                }
            }
        }

        public DataLogEntity SelectedLog
        {
            get
            {
                // The first read picks the newest visible entry, or an empty DataLogEntity when
                // nothing is visible, and then keeps it. Later filtering does not change this
                // choice.
                if (_selectedLog == null)
                {
                    _selectedLog = LogsAccordingToSelectedType.Count == 0 ? new DataLogEntity() : LogsAccordingToSelectedType.First();
                }                
                return _selectedLog;
            }
            set
            {
                // Null is ignored, so the selection can never be cleared through this setter.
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
                _logViewerIsBusy = value;
                NotifyPropertyChanged("LogViewerIsBusy");
            }
        }

        public string LogViewerBusyContent
        {
            get { return _logViewerBusyContent; }
            set
            {
                // Null or empty text is ignored, and the previous message stays in place.
                if (!string.IsNullOrEmpty(value))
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
                if (_uploadThread == null)
                {
                    // The lazily created thread has an empty body and is not started here.
                    _uploadThread = new Thread(s => { });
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
            // AllLogs is sorted newest first, so its last entry gives the earliest start time. For
            // example, entries started on days 9, 5 and 2 give day 2 here and day 9 from
            // DisplayDateEnd. The stored field is returned only while no logs are loaded.
            get{ return AllLogs.Count > 0 ? AllLogs.Last().StartDateTime : _displayDateStart;}
            set
            {
                if (value != _displayDateStart)
                {
                    _displayDateStart = value;
                }
                // The notice is raised even when the value is unchanged; the getter still prefers
                // the loaded logs.
                NotifyPropertyChanged("DisplayDateStart");
            }
        }

        public DateTime DisplayDateEnd 
        { 
            // The first entry of the newest-first list gives the latest start time, used as the
            // upper calendar bound.
            get{ return AllLogs.Count > 0 ? AllLogs.First().StartDateTime : _displayDateEnd;}
            set
            {
                if (value != _displayDateEnd)
                {
                    _displayDateEnd = value;
                }
                NotifyPropertyChanged("DisplayDateEnd");
            }
        }
                 
        #region Constructor

        public DataLogModeLogsViewModel()
        {
            // The file must be read before sorting. The sort replaces AllLogs with a new ordered
            // collection, and only then is the filtered view pointed at that same instance. With
            // no logs, the filtered view keeps its own empty collection. A LogViewerLoadingFailed
            // thrown by ReadAllLogs leaves the constructor.
            ReadAllLogs();
            if (AllLogs.Count > 0)
            {
                StartSortingLogs();
                LogsAccordingToSelectedType = AllLogs;
            }
        }
        #endregion

        #region Commands

        public ICommand CancelCommand
        {
            get
            {
                // Each command is created on first read and cached, so the view always binds to
                // the same instance.
                if (_cancel == null)
                {
                    _cancel = new DelegateCommand<object>(CancelClick);
                }
                return _cancel;
            }
        }

        public ICommand CopyPartNumber
        {
            get
            {
                if (_copyPartNumber == null)
                {
                    _copyPartNumber = new DelegateCommand<object>(CopyPartNumberClick);
                }
                return _copyPartNumber;
            }
        }

        public ICommand OpenExcelFileCommand
        {
            get
            {
                if (_openExcelFileCommand == null)
                {
                    _openExcelFileCommand = new DelegateCommand<object>(OpenExcelFileClick);
                }
                return _openExcelFileCommand;
            }
        }
        #endregion

        public ICommand MatchFileCommand
        {
            get
            {
                if (_matchFileCommand == null)
                {
                    _matchFileCommand = new DelegateCommand<object>(MatchFileClick);
                }
                return _matchFileCommand;
            }
        }
        #region Events

        public event EventHandler Show;

        #endregion

        #region Void methods

        public void Filter()
        {
            // Each step below reads LogsAccordingToSelectedType and replaces it, so the result is
            // the intersection of all active conditions. For example, operator X with channel 2
            // keeps only entries that have both. Changing the order would not change the result,
            // because each step tests one independent condition; it only changes how many entries
            // each later step scans.
            LogsAccordingToSelectedType = AllLogs;            
            FilterForOperationType();
            FilterForOperatorName();
            FilterForPartNumber();
            FilterForDateTime();
            FilterForChannel();
            FilterForCustomerFPPartnumber();
            FilterForSampleRequestNumber();
        }

        private void StartSortingLogs()
        {
            // OrderByDescending is a stable sort, so entries with equal start times keep their
            // order from the file.
            AllLogs = new ObservableCollection<DataLogEntity>(AllLogs.OrderByDescending(log => log.StartDateTime));
        }
        
        private void ReadAllLogs()
        {
            try
            {
                // A missing file leaves AllLogs empty without any message.
                if (File.Exists(Constants.SearchableLogFileFullPath))
                {
                    using (StreamReader sr = new StreamReader(Constants.SearchableLogFileFullPath))
                    {
                        // Each line must hold at least eleven comma-separated fields in a fixed
                        // order matching the properties set below. Quoting is not handled, so a
                        // comma inside a field shifts all later fields.
                        while (!sr.EndOfStream)
                        {
                            DataLogEntity dataLog;
                            String line = sr.ReadLine();
                            // A line that cannot be read is skipped, so the lines after it are kept.
                            try
                            {
                                // A line such as "x,y" yields two values, so values[2] throws and
                                // the line is skipped; fields beyond the eleventh are ignored. The
                                // entity is fully built before Add, so a failing line adds
                                // nothing. Convert.ToDateTime parses the first field using the
                                // current culture.
                                List<String> values = line.Split(',').ToList();
                                dataLog = new DataLogEntity
                                {
                                    StartDateTime = Convert.ToDateTime(values[0]),
                                    OperatorName = values[1],
                                    LotID = values[2],
                                    VAONumber = values[3],
                                    ActualQuantity = values[4],
                                    OperationType = values[5],
                                    Channel = values[6],
                                    SampleRequestNumber = values[7],
                                    Partnumber = values[8],
                                    CustomerFPPartnumber = values[9],
                                    PathToExcelFile = values[10]
                                };
                                AllLogs.Add(dataLog);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                {
                    // Answering Yes clears the list and reads again. Answering No ends loading
                    // with LogViewerLoadingFailed.
                    if (CustMessageBox.Show(
                        Constants.LogReadErrorMessage,
                        Resources.LogErrorCaption,
                        CustMessageBoxButton.YesNo,
                        CustMessageBoxImage.Error).Value)
                    {
                        // Read again from the start, without the entries read before the error.
                        AllLogs.Clear();
                        // The retry runs inside its own try block, so another IOException asks the
                        // user again. The dialog repeats for as long as the user chooses Yes.
                        ReadAllLogs();
                    }
                    else
                    {
                        // An exception thrown inside a catch block is not caught by the sibling
                        // catch (Exception) below, so this exception leaves ReadAllLogs and, at
                        // startup, the constructor.
                        throw new LogViewerLoadingFailed();
                    }
                }
            }
            catch (Exception)
            {                
            }
        }
        #endregion

        #region Command methods

        private void CancelClick(object o)
        {
            // Raises Show; this is the only place in the class that does.
            Show(null);
        }

        private void CopyPartNumberClick(object o)
        {
            // Copies from SelectedLog, which may be the entry that the getter picked by default
            // rather than one the user clicked.
            Clipboard.SetText(SelectedLog.Partnumber);
        }

        private void FilterForOperationType()
        {
            // Keeps only entries whose OperationType equals the selection exactly
            // (case-sensitive). A null selection or "All" leaves the list untouched.
            if (SelectedOperationType != null && !SelectedOperationType.Equals("All"))
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.OperationType == SelectedOperationType select l)
                {
                    newLogs.Add(log);
                }
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void FilterForOperatorName()
        {
            // Exact match on OperatorName; null or "All" skips the step.
            if (SelectedOperatorName != null && !SelectedOperatorName.Equals("All"))
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.OperatorName == SelectedOperatorName select l)
                {
                    newLogs.Add(log);
                }
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void FilterForPartNumber()
        {
            // A case-sensitive substring match. For example, "12" keeps part numbers "A123" and
            // "312" but not "a1b2".
            if (PartNumber != null && PartNumber != "")
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.Partnumber.Contains(PartNumber) select l)
                {
                    newLogs.Add(log);
                }                
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void FilterForDateTime()
        {
            // Both bounds are strings parsed with Convert.ToDateTime and compared by date only,
            // inclusive at both ends. A From and To on the same day therefore keep every entry
            // started that day, whatever its time. The step is skipped when either bound is empty.
            if (!String.IsNullOrEmpty(SelectedDateTimeFrom) && !String.IsNullOrEmpty(SelectedDateTimeTo))
            {
                DateTime to = Convert.ToDateTime(SelectedDateTimeTo);
                // The two branches cover every case. A To on or after From filters the list; a To
                // before From empties the view.
                if (to.Date >= Convert.ToDateTime(SelectedDateTimeFrom).Date)
                {
                    ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                    foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.StartDateTime.Date >= Convert.ToDateTime(SelectedDateTimeFrom).Date && l.StartDateTime.Date <= Convert.ToDateTime(SelectedDateTimeTo).Date select l)
                    {
                        newLogs.Add(log);
                    }
                    LogsAccordingToSelectedType = newLogs;                    
                }
                else if(Convert.ToDateTime(SelectedDateTimeTo).Date < Convert.ToDateTime(SelectedDateTimeFrom).Date)
                {
                    ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();                    
                    LogsAccordingToSelectedType = newLogs;
                }                                
            }
        }

        private void FilterForChannel()
        {
            // Exact match on Channel; null or "All" skips the step.
            if (SelectedChannel != null && !SelectedChannel.Equals("All"))
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.Channel == SelectedChannel select l)
                {
                    newLogs.Add(log);
                }
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void FilterForCustomerFPPartnumber()
        {
            // Exact match on CustomerFPPartnumber; null or "All" skips the step.
            if (SelectedCustomerFPPartnumber != null && !SelectedCustomerFPPartnumber.Equals("All"))
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.CustomerFPPartnumber == SelectedCustomerFPPartnumber select l)
                {
                    newLogs.Add(log);
                }
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void FilterForSampleRequestNumber()
        {
            // Exact match on SampleRequestNumber, and the last step of Filter.
            if (SelectedSampleRequestNumber != null && !SelectedSampleRequestNumber.Equals("All"))
            {
                ObservableCollection<DataLogEntity> newLogs = new ObservableCollection<DataLogEntity>();
                foreach (DataLogEntity log in from l in LogsAccordingToSelectedType where l.SampleRequestNumber == SelectedSampleRequestNumber select l)
                {
                    newLogs.Add(log);
                }
                LogsAccordingToSelectedType = newLogs;
            }
        }

        private void OpenExcelFileClick(object o)
        {
            // File.Exists returns false for a null or empty path, so an entry without a workbook
            // path does nothing.
            if (File.Exists(SelectedLog.PathToExcelFile))
            {
                System.Diagnostics.Process.Start(SelectedLog.PathToExcelFile);
            }            
        }

        private void MatchFileClick(object o)
        {
            // The dialog offers only .xlsx files and opens in the data log folder.
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Data Logs (*.xlsx)|*.xlsx";
            openFileDialog.InitialDirectory = Constants.PathToDataLogsFolder;
            openFileDialog.Title = "Please select binary file.";
            // ShowDialog returns true only when the user confirms, so cancelling does nothing.
            // Both outcomes are reported through information boxes.
            if (openFileDialog.ShowDialog().Value)
            {
                if(checkChecksum(openFileDialog.FileName))
                {
                    CustMessageBox.Show("Log file is match.", "Success", CustMessageBoxImage.Information);
                }
                else
                {
                    CustMessageBox.Show("Log file is incorrect.", "Log file is incorrect", CustMessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// ExcelFileApi is used through static members, so FilePath must be set first:
        /// CalculateHash reads the file at that path, and the open call works on it. The hash is
        /// computed from the file contents before the workbook is opened. It is then compared with
        /// the text in the Statistics sheet at 2, 8, and an empty stored value never matches. Every
        /// path ends with SaveWithPasswordAndClose.
        /// </summary>
        private bool checkChecksum(string filePath)
        { 
           if (File.Exists(filePath))
           {
               ExcelFileApi.FilePath = filePath;
               string hash = CalculateHash();
               ExcelFileApi.OpenOrCreateFileWithPassword(ExcelFilePassword);
               string storedHash = ExcelFileApi.GetCellValue("Statistics", 2, 8);
               if (!string.IsNullOrEmpty(storedHash) && hash == storedHash)
               {
                   ExcelFileApi.SaveWithPasswordAndClose(ExcelFilePassword);
                  return true;
               }
           }
            ExcelFileApi.SaveWithPasswordAndClose(ExcelFilePassword);
            return false;
        }

        private string CalculateHash()
        {
            // Each hash byte becomes two lowercase hex digits; for example, bytes 0x0A and 0xFF
            // give "0aff".
            StringBuilder stringBuilder = new StringBuilder();
            // Reads from ExcelFileApi.FilePath, so the caller must set that path first.
            using (var file = new StreamReader(ExcelFileApi.FilePath))
            {
                    using (var algorithm = new Crc32())
                    {
                        // The file is read as text and turned back into bytes with Encoding.ASCII,
                        // which replaces every non-ASCII character with '?'. The hash therefore
                        // covers this re-encoded text rather than the raw file bytes.
                        var hash = algorithm.ComputeHash(Encoding.ASCII.GetBytes(file.ReadToEnd()));
                        foreach (var item in hash)
                              stringBuilder.Append(item.ToString("x2").ToLower());
                    }
            }
            return stringBuilder.ToString();                    
        }
        #endregion
    }
}
