/*
 * Holds application-wide paths, file names, message texts, command identifiers and a static
 * product catalogue. The folder properties build on the machine-wide application data folder and
 * create any missing directory each time they are read. The static string fields derived from that
 * folder are fixed once, when the type is initialised. The ProductCategory fields describe
 * families with boolean flags, and ProductList gathers them. The Families,
 * SupplyVoltageCratchFamilies, SignalingTypeCratchFamilies and FPPartnumbersList getters walk
 * ProductList in order and build a fresh list on every read. Static initialisers run in textual
 * order, so any field that reads another must stay below it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TimeMachine;
using TimeMachine.Helpers;

namespace TimeMachineHelper
{
    public static class Constants
    {
        /// <summary>
        /// These return fixed literals on every read. The long form, the short form and the build
        /// date are separate strings, so a version change has to edit all three by hand.
        /// </summary>
        public static string CurrentAppVersionLong => "2.32.0.1";
        public static string CurrentAppVersionShort => "2.32";
        public static string CurrentAppBuildDate => "5/23/22";

        /// <summary>
        /// Because this is const, its value is compiled into every assembly that reads it, and
        /// changing it means rebuilding those assemblies too.
        /// </summary>
        public const string DataLogExcelFilePassword = "<DATA_LOG_EXCEL_PASSWORD>";

        /// <summary>
        /// These are static fields, so the executable folder is read once, at type initialisation.
        /// PathToExecutable has no trailing separator, which is why these relative paths begin with
        /// a backslash.
        /// </summary>
        public static string PriteDex_TMC_DFU_Driver = PathToExecutable + "\\Drivers\\AT90USB128\\TM Wizard.EXE";
        public static string PriteDex_TM_DFU_Driver = PathToExecutable + "\\Drivers\\TM_DFU_Driver\\TM2 Wizard.EXE";
        /// <summary>
        /// These are expression-bodied, so each read calls UpdateFilesFolder and creates the update
        /// folder if it is missing. UpdateFilesFolder ends in a backslash, so the file name is
        /// appended directly.
        /// </summary>
        public static string TMC_MCU_FW_FilePath => UpdateFilesFolder + "TMC_MCU_FW.hex";
        public static string TMC_FPGA_FW_FilePath => UpdateFilesFolder + "TMC_FPGA_FW.hex";
        public static string TM_MCU_FW_FilePath => UpdateFilesFolder + "TM_MCU_FW.hex";

        public static string UpdateFilesFolder
        {
            get
            {
                // AplicationDataPath already ends with a separator and has already ensured its own
                // folder exists, so only this last level can be missing here.
                string folderPath = AplicationDataPath + "Update\\";
                // Directory.CreateDirectory does nothing when the folder exists, so this check
                // only skips a redundant call. A failure such as missing permission surfaces as an
                // exception to whoever read the property.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                return folderPath;
            }
        }

        public static List<string> Families
        {
            get
            {
                // A new list is built on every read, so callers may add or remove entries without
                // affecting later reads or other callers.
                List<string> result = new List<string>();

                // Categories are visited in ProductList order, and only those with
                // IfShowInPNGenerator set contribute, so the result keeps that list's category
                // order.
                foreach (ProductCategory productCategory in ProductList)
                {
                    if (productCategory.IfShowInPNGenerator)
                        result.AddRange(productCategory.GetList());
                }

                // The registry value is compared with the exact string "2". For any other value,
                // including null, nothing is removed.
                if (RegistryHelper.LastDeviceTypeAttached == "2")
                {
                    // List.Remove drops only the first matching entry and returns false without
                    // throwing when the name is absent. A name that GetList yields twice would
                    // therefore keep one copy, and a name from a category that was filtered out is
                    // simply skipped.
                    result.Remove("SiT9346");
                    result.Remove("SiT9347");
                    result.Remove("SiT9365");
                    result.Remove("SiT9366");
                    result.Remove("SiT9367");

                    result.Remove("SiT3372");
                    result.Remove("SiT3373");
                }

                return result;
            }
        }
        public static List<string> SupplyVoltageCratchFamilies
        {
            get
            {
                // Unlike Families, this walks every category in ProductList with no
                // IfShowInPNGenerator filter. With the catalogue below, it yields five names from
                // LowPowerOscillatorsCollection followed by one from SpreadSpectrumCollection, six
                // in all.
                List<string> result = new List<string>();
                foreach (ProductCategory productCategory in ProductList)
                {
                    result.AddRange(productCategory.FamilyList.Where(it => it.IfSupplyVoltageCratch).Select(it => it.FamilyName).ToList());
                }
                return result;
            }
        }
        public static List<string> SignalingTypeCratchFamilies
        {
            get
            {
                // Traced through ProductList, this gives three names from
                // DifferentialOscillatorCollection, then two from VCXOCollection and two from
                // DCXOCollection, seven in all.
                List<string> result = new List<string>();
                foreach (ProductCategory productCategory in ProductList)
                {
                    result.AddRange(productCategory.FamilyList.Where(it => it.IfSignalingTypeCratch).Select(it => it.FamilyName).ToList());
                }
                return result;
            }
        }
        public static List<string> FPPartnumbersList
        {
            get
            {
                // This collects every family flagged IfFP across all listed categories. Families
                // without the flag, such as the last three in DifferentialOscillatorCollection or
                // in SpreadSpectrumCollection, are left out.
                List<string> result = new List<string>();
                foreach (ProductCategory productCategory in ProductList)
                {
                    result.AddRange(productCategory.FamilyList.Where(it => it.IfFP).Select(it => it.FamilyName).ToList());
                }
                return result;
            }
        }

        public static string AplicationDataPath
        {
            get
            {
                // CommonApplicationData is the machine-wide data folder shared by all users. The
                // trailing backslash lets every other path here append names directly.
                string pritedexPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Pritedex\\PriteDex Time Machine\\";

                // This is checked on each read, so the folder is recreated if it is deleted while
                // the program runs. Directory.CreateDirectory also builds any missing parent
                // folders.
                if (!Directory.Exists(pritedexPath))
                {
                    Directory.CreateDirectory(pritedexPath);
                }

                return pritedexPath;
            }
        }

        /// <summary>
        /// This is the directory of the running executable as reported by Windows Forms, without a
        /// trailing separator.
        /// </summary>
        public static string PathToExecutable => Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

        /// <summary>
        /// These are recomputed on each read and ensure the base folder exists, but they do not
        /// create the BinaryLogs or DataLogs subfolder itself.
        /// </summary>
        public static string PathToBinaryFolder => AplicationDataPath + "BinaryLogs\\";

        public static string PathToDataLogsFolder => AplicationDataPath + "DataLogs\\";

        /// <summary>
        /// Members take the values 0 to 13 in declaration order, so inserting or reordering a name
        /// changes the numeric value of every member after it.
        /// </summary>
        public enum CmosFamily
        {
            EncoreSE, EncoreDE, Kobe, Nome, Sleepy, Hydra, Penny, Northstar, Harrison, EliteDE, EliteSE, Jiffy, Emerald, Xcalibur
        }

        /// <summary>
        /// These names are const, so they are inlined into referencing assemblies at compile time.
        /// </summary>
        public const string UpdateInfoFileName = "TimeMachine Update Info.xml";
        public const string ReleaseNotesFileName = "ReleaseNotes.txt";
        public const string DatasheetsFileName = "Datasheets.xml";
        /// <summary>
        /// Unlike the const names above, these are mutable static fields, so any code can reassign
        /// them and every later reader sees the new value.
        /// </summary>
        public static string CurrentFirmwareUpdateContainer = "CurrentFirmwareUpdateContainer";
        public static string CurrentFirmwareUpdateContainerTM = "CurrentFirmwareUpdateContainerTM";

        public static string LastDeviceTypeAttached = "LastDeviceTypeAttached";
        public static string PartNumberHistory = "PartNumberHistory";
        /// <summary>
        /// These are WPF pack URIs that resolve to image resources compiled into the TimeMachine
        /// assembly. Each image must stay in that assembly under this relative path, or it cannot
        /// be loaded.
        /// </summary>
        public static string Logo = "pack://application:,,,/TimeMachine;component/Resources/Images/Si.png";
        public static string BottomScr = "pack://application:,,,/TimeMachine;component/Resources/Images/Bottom_logo.png";
        public static string PreStartOkImage = "pack://application:,,,/TimeMachine;component/Resources/Images/present.png";
        public static string PreStartCloseImage = "pack://application:,,,/TimeMachine;component/Resources/Images/absent.png";

        /// <summary>
        /// This is one shared list instance, so an item added or removed through this field is seen
        /// by every user of it.
        /// </summary>
        public static List<string> EncoreOptimizationOption = new List<string>() { "Default", "Jitter", "Spurs" };
        /// <summary>
        /// This is evaluated once at type initialisation. Reading AplicationDataPath at that moment
        /// also creates the application data folder.
        /// </summary>
        public static string PartNumbersHistoryFilePath = AplicationDataPath + "PartNumbersHistory.xml";

        /// <summary>
        /// This nested static class groups the two status texts. Both are plain fields that code
        /// could reassign.
        /// </summary>
        public static class TMConnectionStatus
        {
            public static string Disconnected = "Disconnected";
            public static string Connected = "Connected";
        }

        #region Logger

        /// <summary>
        /// This is captured once when the type is initialised, and the fields below concatenate
        /// onto it, so they must keep coming after it. A field read before its initialiser runs is
        /// still null, so LogFileFullPath, for example, would then become the bare relative name
        /// Log.csv.
        /// </summary>
        public static string LogFilePath = AplicationDataPath;

        public static string LogFileFullPath = LogFilePath + "Log.csv";

        public static string SearchableLogFileFullPath = LogFilePath + "SearchableLog.csv";

        /// <summary>
        /// These hold the same text as PathToDataLogsFolder and PathToBinaryFolder. Unlike those
        /// properties, they are fixed at initialisation and skip the directory check on each read.
        /// </summary>
        public static string DataLogsPath = LogFilePath + "DataLogs\\";

        public static string BinaryLogsPath = LogFilePath + "BinaryLogs\\";

        /// <summary>
        /// This is the full path of a zip file placed directly in the base log folder, not inside
        /// the BinaryLogs folder.
        /// </summary>
        public static string BinaryLogsZipArchiveName = LogFilePath + "BinaryLogsTempArchive.zip";

        public static string UnhandledLogFilePath = LogFilePath + "UnhandledExceptionsLog.txt";

        /// <summary>
        /// These are two FTP target addresses that share the single user name field and password
        /// field below.
        /// </summary>
        public static string Log_FtpAddress = "ftp://logstore.example/LogStorage_2.0";
        public static string Log_FtpAddress_TMII = "ftp://logstore.example/LogStorage_2.0_TMII";
        public static string Log_FtpUserName = "<FTP_USER_NAME>";

        public static string Log_FtpPassword = "<FTP_PASSWORD>";

        public static string FtpGetLinkAddress = "https://www.vendor.example/products/datasheetsWorker/getLink.php";

        #endregion

        #region ListOfProducts

        /// <summary>
        /// Each category is a static object created at type initialisation. Family flags left unset
        /// stay false, so a family appears in SupplyVoltageCratchFamilies,
        /// SignalingTypeCratchFamilies or FPPartnumbersList only when the matching flag is written
        /// out here.
        /// </summary>
        public static ProductCategory UPowerOscillatorsCollection = new ProductCategory()
        {
            CategoryName = "µPower 1 Hz - 26 MHz Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT1569", IfFP = true},
                new Family { FamilyName = "SiT1576", IfFP = true},
                new Family { FamilyName = "SiT1579", IfFP = true},
                new Family { FamilyName = "SiT1581", IfFP = true},
                new Family { FamilyName = "SiT8021", IfFP = true},
            },
            RegistryName = "EnableUPowerOscillators",
        };

        /// <summary>
        /// The last three families set no flag, so none of the three flag-filtered lists include
        /// them.
        /// </summary>
        public static ProductCategory DifferentialOscillatorCollection = new ProductCategory()
        {
            CategoryName = "MHz LVPECL/LVDS/HCSL Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT9120", IfFP = true, IfSignalingTypeCratch = true },
                new Family { FamilyName = "SiT9121", IfFP = true, IfSignalingTypeCratch = true },
                new Family { FamilyName = "SiT9122", IfFP = true, IfSignalingTypeCratch = true },
                new Family { FamilyName = "SiT9156"},
                new Family { FamilyName = "SiT9102"},
                new Family { FamilyName = "SiT9107"},
            },
            RegistryName = "EnableDifferentialOscillator",
        };

        /// <summary>
        /// This category mixes IfFP families with IfSupplyVoltageCratch ones. The two flags are
        /// never set together here, so no name from this category lands in both FPPartnumbersList
        /// and SupplyVoltageCratchFamilies.
        /// </summary>
        public static ProductCategory LowPowerOscillatorsCollection = new ProductCategory()
        {
            CategoryName = "MHz LVCMOS Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT1602", IfFP = true},
                new Family { FamilyName = "SiT8008", IfFP = true},
                new Family { FamilyName = "SiT8009", IfFP = true},
                new Family { FamilyName = "SiT2001", IfFP = true},
                new Family { FamilyName = "SiT2002", IfFP = true},
                new Family { FamilyName = "SiT8208", IfFP = true},
                new Family { FamilyName = "SiT8209", IfFP = true},

                new Family { FamilyName = "SiT8003" , IfSupplyVoltageCratch = true, },
                new Family { FamilyName = "SiT8033" , IfSupplyVoltageCratch = true},

                new Family { FamilyName = "SiT9201", IfFP = true},

                new Family { FamilyName = "SiT8004", IfSupplyVoltageCratch = true},
                new Family { FamilyName = "SiT8103", IfSupplyVoltageCratch = true},
                new Family { FamilyName = "SiT8503", IfSupplyVoltageCratch = true},
                new Family { FamilyName = "SiT8225", IfFP = true},
                new Family { FamilyName = "SiT8256", IfFP = true}
            },
            RegistryName = "EnableLowPowerOscillators",

        };

        public static ProductCategory AutomotiveCollection = new ProductCategory()
        {
            CategoryName = "MHz Automotive & High Temp Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT1618", IfFP = true},
                new Family { FamilyName = "SiT8918", IfFP = true},
                new Family { FamilyName = "SiT8919", IfFP = true},
                new Family { FamilyName = "SiT8920", IfFP = true},
                new Family { FamilyName = "SiT8921", IfFP = true},
                new Family { FamilyName = "SiT8924", IfFP = true},
                new Family { FamilyName = "SiT8925", IfFP = true},

                new Family { FamilyName = "SiT2018", IfFP = true},
                new Family { FamilyName = "SiT2019", IfFP = true},
                new Family { FamilyName = "SiT2020", IfFP = true},
                new Family { FamilyName = "SiT2021", IfFP = true},
                new Family { FamilyName = "SiT2024", IfFP = true},
                new Family { FamilyName = "SiT2025", IfFP = true},
            },
            RegistryName = "EnableAutomotive",
        };

        public static ProductCategory SpreadSpectrumCollection = new ProductCategory()
        {
            CategoryName = "MHz Spread Spectrum Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT9025", IfFP = true},
                new Family { FamilyName = "SiT9005", IfFP = true},
                new Family { FamilyName = "SiT9003", IfSupplyVoltageCratch = true},
                new Family { FamilyName = "SiT9002"},
                new Family { FamilyName = "SiT9001"}
            },
            RegistryName = "EnableSpreadSpectrum",
        };

        public static ProductCategory VCXOCollection = new ProductCategory()
        {
            CategoryName = "MHz Voltage-Controlled Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT3807", IfFP = true},
                new Family { FamilyName = "SiT3808", IfFP = true},
                new Family { FamilyName = "SiT3809", IfFP = true},
                new Family { FamilyName = "SiT3821", IfFP = true, IfSignalingTypeCratch = true},
                new Family { FamilyName = "SiT3822", IfFP = true, IfSignalingTypeCratch = true}
            },
            RegistryName = "EnableVCXO",
        };

        public static ProductCategory DCXOCollection = new ProductCategory()
        {
            CategoryName = "MHz Digitally Controlled Oscillators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT3907", IfFP = true},
                new Family { FamilyName = "SiT3921", IfFP = true, IfSignalingTypeCratch = true},
                new Family { FamilyName = "SiT3922", IfFP = true, IfSignalingTypeCratch = true}
            },
            RegistryName = "EnableDCXO",
        };

        /// <summary>
        /// Three of these names are among those that Families strips when the last attached device
        /// type is "2".
        /// </summary>
        public static ProductCategory UltraLowJitterDifferentialCollection = new ProductCategory()
        {
            CategoryName = "Ultra-low Jitter Differential Oscillator",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT9365", IfFP = true},
                new Family { FamilyName = "SiT9366", IfFP = true},
                new Family { FamilyName = "SiT9367", IfFP = true},
                new Family { FamilyName = "SiT9386", IfFP = true},
                new Family { FamilyName = "SiT9387", IfFP = true},
            },
            RegistryName = "EnableUltraLowJitterDifferential",
        };

        /// <summary>
        /// Both names here are also stripped by Families when the last attached device type is "2".
        /// </summary>
        public static ProductCategory RuggedizedUltraLowJitterDifferentialCollection = new ProductCategory()
        {
            CategoryName = "Ruggedized Ultra-low Jitter Differential Oscillator",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT9346", IfFP = true},
                new Family { FamilyName = "SiT9347", IfFP = true},
            },
            RegistryName = "DisableRuggedizedUltraLowJitterDifferential",
        };

        public static ProductCategory SuperTCXOsCollection = new ProductCategory()
        {
            CategoryName = "Super-TCXOs Oscillator",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT5155", IfFP = true},
                new Family { FamilyName = "SiT5156", IfFP = true},
                new Family { FamilyName = "SiT5157", IfFP = true},
                new Family { FamilyName = "SiT5356", IfFP = true},
                new Family { FamilyName = "SiT5357", IfFP = true},
                new Family { FamilyName = "SiT5358", IfFP = true},
                new Family { FamilyName = "SiT5359", IfFP = true}
            },
            RegistryName = "EnableSuperTCXO",
        };

        public static ProductCategory RuggedizedSuperTCXOsCollection = new ProductCategory()
        {
            CategoryName = "Ruggedized Super-TCXOs Oscillator",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT5146", IfFP = true},
                new Family { FamilyName = "SiT5147", IfFP = true},
                new Family { FamilyName = "SiT5346", IfFP = true},
                new Family { FamilyName = "SiT5347", IfFP = true},
                new Family { FamilyName = "SiT5348", IfFP = true},
                new Family { FamilyName = "SiT5349", IfFP = true}
            },
            RegistryName = "DisableRuggedizedSuperTCXO",
        };

        public static ProductCategory RuggedizedUltraLowJitterVCXOCollection = new ProductCategory()
        {
            CategoryName = "Ruggedized Ultra-low Jitter VCXO",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT3342", IfFP = true},
                new Family { FamilyName = "SiT3343", IfFP = true},
            },
            RegistryName = "DisableRuggedizedUltraLowJitterVCXO",
        };

        /// <summary>
        /// Both names here are also stripped by Families when the last attached device type is "2".
        /// </summary>
        public static ProductCategory UltraLowJitterVCXOCollection = new ProductCategory()
        {
            CategoryName = "Ultra-low Jitter VCXO",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT3372", IfFP = true},
                new Family { FamilyName = "SiT3373", IfFP = true},
            },
            RegistryName = "EnableUltraLowJitterVCXO",
        };

        public static ProductCategory ProgrammableOCXOsCollection = new ProductCategory()
        {
            CategoryName = "Programmable OCXOs",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT5701", IfFP = true},
                new Family { FamilyName = "SiT5702", IfFP = true},
                new Family { FamilyName = "SiT5711", IfFP = true},
                new Family { FamilyName = "SiT5712", IfFP = true},
            },
            RegistryName = "EnableProgrammableOCXOs",
        };

        public static ProductCategory ActiveResonatorsCollection = new ProductCategory()
        {
            CategoryName = "Active MHz Resonators",
            FamilyList = new List<Family>
            {
                new Family { FamilyName = "SiT1408", IfFP = true},
                new Family { FamilyName = "SiT1409", IfFP = true},
                new Family { FamilyName = "SiT1418", IfFP = true},
                new Family { FamilyName = "SiT1419", IfFP = true},
                new Family { FamilyName = "SiT1420", IfFP = true},
                new Family { FamilyName = "SiT1421", IfFP = true},
                new Family { FamilyName = "SiT1424", IfFP = true},
                new Family { FamilyName = "SiT1425", IfFP = true}
            },
            RegistryName = "EnableActiveResonators",
        };

        /// <summary>
        /// Static initialisers run in textual order, so this list must stay below every category it
        /// names. Placed above them, it would hold null entries, and the list properties would
        /// throw NullReferenceException when reading FamilyList. Its order also fixes the order of
        /// every list built from it.
        /// </summary>
        public static List<ProductCategory> ProductList = new List<ProductCategory> {
            UPowerOscillatorsCollection,
            DifferentialOscillatorCollection,
            LowPowerOscillatorsCollection,
            AutomotiveCollection,
            ActiveResonatorsCollection,
            SpreadSpectrumCollection,
            VCXOCollection,
            DCXOCollection,
            UltraLowJitterDifferentialCollection,
            RuggedizedUltraLowJitterDifferentialCollection,
            UltraLowJitterVCXOCollection,
            SuperTCXOsCollection,
            RuggedizedSuperTCXOsCollection,
        };

        public static List<string> NotSupportedDevices = new List<string>
        {
            "SiT3700/SiT3800AI-TU",
            "SiT3702AI-TL",
            "SiT9002AI-TH",
            "SiT3702AI-TH"
        };

        public static List<string> FPFloatPartnumberList = new List<string> { "SiT936x", "SiT57xx" };

        #endregion ListOfProducts

        #region Messages

        /// <summary>
        /// This is built once at initialisation with Environment.NewLine. The two messages below
        /// start from this text and therefore must be declared after it.
        /// </summary>
        public static string LogErrorMessageBase = "Seems like Log file(Log.csv) is opened." + Environment.NewLine +
                                                   "If its opened - please, close it and then press OK to continue." + Environment.NewLine +
                                                   "Otherwise, if log file is not opened/cannot be closed - press Cancel.";

        /// <summary>
        /// The two NewLine values leave one blank line between the shared text and the closing
        /// note.
        /// </summary>
        public static string LogWriteErrorMessage = LogErrorMessageBase + Environment.NewLine + Environment.NewLine +
                                                    "Please, note that in case of pressing Cancel no data will be logged.";

        public static string LogReadErrorMessage = LogErrorMessageBase + Environment.NewLine + Environment.NewLine +
                                                   "Please, note that in case of pressing Cancel Log Viewer will be closed.";

        public static string ChannelDriveStrengthWarningToolTip = "Non-default driver strength is selected." + Environment.NewLine +
                                                                    "Please ensure that according to datasheet part will produce" + Environment.NewLine +
                                                                    "full voltage swing at given driver strength, voltage and load.";

        #endregion

        /// <summary>
        /// These are compile-time constants, so they can serve as case labels in switch statements
        /// as well as in ordinary string comparisons.
        /// </summary>
        public static class CommandIDs
        {
            public const string ProgrammCommandID = "PROGRAM";
            public const string VerifyCommandID = "VERIFY";
            public const string CheckOrientationID = "CHECK_ORIENTATION";
            public const string ProgramVerify = "PROGRAM_VERIFY";
            public const string GenerateStringTM = "GENERATE_STRING_TM";
        }

        /// <summary>
        /// These are single-character constants that can be passed straight to string.Split or used
        /// as case labels.
        /// </summary>
        public const char eventArgsSeparator = '/';
        public const char eventArgsAdminModeSeparator = '#';
    }
}
