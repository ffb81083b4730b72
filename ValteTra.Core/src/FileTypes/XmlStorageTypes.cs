/*
 * Defines three stored types: a per-workstation configuration, a license and a message file list.
 * The configuration maps its public fields by name to rows of the configuration table. It reads
 * each row's text back into the field's type and caches one object per lowercased workstation id
 * in static dictionaries until a reload or InvalidateCache. Saving walks the same fields and
 * inserts missing rows or updates rows whose text differs. The license is decrypted from a file
 * under the startup path and held as one static instance, and the file list chooses binary or JSON
 * serialization by file extension.
 */
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Messenger.Core.Security.Cryptography;
using Messenger.Core.Security.PGP;
using Messenger.Core.Security.XML;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Core.Logging;
using ValteTra.Core.Storages;
using ValteTra.Core.Configuration;
using ValteTra.Core.Constants;
using ValteTra.Core.Imaging;

namespace ValteTra.Core.FileTypes
{
    /// <summary>
    /// Marker for configuration fields; the static IsWsParam reports whether a field, looked up by
    /// its exact name, carries it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class WsParamAttribute : Attribute { }

    /// <summary>
    /// Marks methods whose result comes from a configuration field with environment variables
    /// expanded, such as AnfoUser and AnfoPath.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExpandEnvironmentVariableParamAttribute : Attribute { }

    /// <summary>
    /// Public fields serve both as XML elements for LoadFromFile and as row names in the
    /// configuration table, so renaming a field leaves its stored row unmatched and the field falls
    /// back to its initializer.
    /// </summary>
    [XmlRoot("DLAppConfig")]
    public class DlAppConfig : IStorageItem
    {
        /// <summary>
        /// Key text passed to DlRijndael by both Bridania password helpers; changing it makes
        /// previously encrypted passwords undecryptable through these helpers.
        /// </summary>
        private const string EncryptionSalt = "ENCRYPTION_SALT_PLACEHOLDER";

        /// <summary>
        /// Barcode type set returned by GetBarcodeTypeByConfig when BARCODE_TYPES is empty.
        /// </summary>
        private const Vintasoft.Barcode.BarcodeType DefaultBarcodeTypes = (Vintasoft.Barcode.BarcodeType)393240;

        //! -- NORMAL SETTINGS --
        public string IMAGE;
        /// <summary>
        /// Field initializers are the effective defaults, because DlAppConfigFromDatabase starts
        /// from a new object and leaves any field without a stored row untouched.
        /// </summary>
        [WsParam]
        public string Language = "de-DE";
        [WsParam]
        public int ALERT_NEWMESSAGE_SHOWTIME;

        public string BridaniaXmlServerHost = "";
        public int BridaniaXmlServerPort = 14000;
        public string BridaniaXmlServerUser = "";
        public string BridaniaXmlServerPassword = "";


        [WsParam]
        public bool SHOW_INBOUND = true;
        [WsParam]
        public bool SHOW_OUTBOUND = true;
        [WsParam]
        public bool SHOW_SENDERS = true;
        [WsParam]
        public bool SHOW_NEWSENDERCONFIGURATION = true;

        public bool DELETE_INBOXFILES_AUTOMATICALY;
        public int DELETE_INBOXFILES_AFTER_X;
        /// <summary>
        /// Stored as the enum name and parsed back ignoring case, so "days" and "Days" both load.
        /// </summary>
        public ClearInboxUnits.Units DELETE_INBOXFILES_AFTER_UNIT;

        public bool LOG_TO_WINDOWS_EVENTLOG = false;
        public bool LOG_FILECONTENT = false;

        [WsParam]
        public string ANFO_URL;
        [WsParam]
        public string ANFO_USER;
        [WsParam]
        public bool ANFO_FILERENAME;
        [WsParam]
        public string ANFO_PASS;
        [WsParam]
        public string ANFO_PATH;
        [WsParam]
        public string ANFO_FILESUFFIX;
        [WsParam]
        public string ANFO_PRINTER_BARCODE;
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN;
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN_ORIENTATION = "P";
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN_ARGUMENTS;
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN_A5;
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ORIENTATION = "P";
        [WsParam]
        public string ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ARGUMENTS;
        [WsParam]
        public bool ANFO_MAXIMIZE_WINDOW;
        [WsParam]
        public bool ANFO_WINDOW_TOPMOST;
        [WsParam]
        public int ANFO_WINDOW_LAST_WIDTH;
        [WsParam]
        public int ANFO_WINDOW_LAST_HEIGHT;
        [WsParam]
        public int ANFO_WINDOW_LAST_POS_X;
        [WsParam]
        public int ANFO_WINDOW_LAST_POS_Y;
        [WsParam]
        public string ANFO_PRINTERCHANGE_ORIGINALPRINTER;
        [WsParam]
        public string ANFO_PRINTERCHANGE_PDFCREATOR;

        [WsParam]
        public bool ANFO_LOAD_BACKGROUND;
        [WsParam]
        public string ANFO_DOCUMENT_ENCODING;

        [WsParam]
        public bool ANFO_ASK_PRINT_OR_ORDERENTRY;
        [WsParam]
        public string ANFO_ASK_PRINT_OR_ORDERENTRY_PRINTER;
        [WsParam]
        public string ANFO_ASK_PRINT_OR_ORDERENTRY_PAGEFORMAT = "A4";
        [WsParam]
        public string ANFO_ASK_PRINT_OR_ORDERENTRY_PAGEORIENTATION = "P";

        [WsParam]
        public string ANFO_FILEUPLOAD_COMMAND;
        [WsParam]
        public string ANFO_FILEUPLOAD_COMMAND_ARGUMENTS;

        [WsParam]
        public bool ANFO_SCAN_BARCODE;
        [WsParam]
        public bool ANFO_DEBUG;

        public bool WARN_PROXY = false;
        public int HTTP_PROXY_PORT;
        public string HTTP_PROXY_ADDRESS = "";
        public string HTTP_PROXY_USERNAME = "";
        public string HTTP_PROXY_PASSWORD = "";

        public bool WARN_ON_EXIT = true;

        /// <summary>
        /// Empty means GetBarcodeTypeByConfig uses DefaultBarcodeTypes; any other text is handed to
        /// the barcode library's parser.
        /// </summary>
        public string BARCODE_TYPES = "";
        public int BARCODE_SCANINTERVAL = 5;
        public int MessengerServiceSleepTime = 60;

        public string GUI_THEME;

        /// <summary>
        /// Cache keyed by lowercased workstation id; Load fills and replaces entries,
        /// InvalidateCache empties it.
        /// </summary>
        private static readonly Dictionary<string, DlAppConfig> Instance = new Dictionary<string, DlAppConfig>();
        /// <summary>
        /// Set to 1 on the first load of an id and raised on each reload; it survives
        /// InvalidateCache, which is why Load only adds it when absent.
        /// </summary>
        private static readonly Dictionary<string, int> LoadCounter = new Dictionary<string, int>();
        /// <summary>
        /// Starts at 0 on the first load of an id and is read only for Save's console trace.
        /// </summary>
        private static readonly Dictionary<string, int> SaveCounter = new Dictionary<string, int>();
        public bool CRONTAB_IN_SECONDS;

        [WsParam]
        public string TWAIN_DEFAULT_SCANNER = "";
        [WsParam]
        public string WIA_DEFAULT_SCANNER = "";
        [WsParam]
        public string SCANNER_DRIVER = "TWAIN";
        public bool CheckInboxSize = true;
        public bool UseChromeBrowser = true;

        public string LDTMERGE_INPATH;
        public string LDTMERGE_OUTPATH;
        public string LDTMERGE_FILENAME_FA;
        public string LDTMERGE_FILENAME_LG;

        /// <summary>
        /// Holds the numeric Value of a log4net level; LogLevelById turns it back into a Level.
        /// </summary>
        public int LogLevel = log4net.Core.Level.All.Value;
        public bool ShowAnfoUrlSelection;
        [WsParam]
        public string FileviewerLastLocAndSize = "";
        /// <summary>
        /// Used by the failure paths of LoadFromFile and Load, so callers still receive an object
        /// carrying defaults.
        /// </summary>
        public DlAppConfig(string filename) { this.filename = filename; }

        public DlAppConfig() { }

        /// <summary>
        /// Matches id against the Value of All, Debug, Info, Warn and Error only; any other number,
        /// such as Fatal's value, yields null, which LogLevelType turns into All.
        /// </summary>
        public static Level LogLevelById(int id)
        {
            return (new List<Level> { Level.All, Level.Debug, Level.Info, Level.Warn, Level.Error }).FirstOrDefault(x => x.Value == id);
        }

        public Level LogLevelType => LogLevelById(LogLevel) ?? Level.All;

        /// <summary>
        /// Assumes the default repository is a log4net Hierarchy, since the cast throws for any
        /// other repository type; the root level then filters all loggers that inherit it.
        /// </summary>
        public void SetConfiguredLogLevel()
        {
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.Level = LogLevelType;
        }

        /// <summary>
        /// The trace reads SaveCounter under the lowercased id (0 for an id never loaded), while
        /// the database write uses workstationId exactly as passed in.
        /// </summary>
        public void Save(string workstationId)
        {
            Console.WriteLine($"!!! --> DLAppConfig.save(ws: {workstationId} count: {(SaveCounter.TryGetValue(workstationId.ToLower(), out var saveCount) ? saveCount : 0)}");
            DlAppConfigToDatabase(this, workstationId);
        }

        /// <summary>
        /// Returns the stored PRIVATE_KEY_EMAIL row if present; otherwise asks the native PGP
        /// handle for its private-key email list and stores the first entry, so later calls are
        /// answered from the table. An empty list gives an empty string, and nothing is stored.
        /// </summary>
        [Obsolete("use TableEXTUSER or NativePGPHandle")]
        public static string GetPrivateKey(string workstationId)
        {
            var column = @"PRIVATE_KEY_EMAIL";
            var value = TableConfiguration.Select(column, workstationId).FirstOrDefault();

            if (value != null) return value.Value;

            var pgpPrivateKey = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance).GetPrivateKeyEmailList(false);

            if (pgpPrivateKey.Length == 0)
            {
                return string.Empty;
            }

            TableConfiguration.Insert(column, pgpPrivateKey[0], typeof(string).ToString(), workstationId);
            return pgpPrivateKey[0];
        }

        /// <summary>
        /// Fields missing from the XML keep their initializers. Any exception is logged and
        /// replaced by a default object bound to the same filename, so the caller never receives
        /// null.
        /// </summary>
        public static DlAppConfig LoadFromFile(string filename, string workstationID)
        {
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(DlAppConfig));
                System.IO.TextReader reader = new System.IO.StreamReader(filename);
                DlAppConfig config = (DlAppConfig)deserializer.Deserialize(reader);
                config.filename = filename;
                reader.Close();
                return config;
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error("can't load DLAppConfig from file (" + filename + ", " + workstationID + ")\r\nreturn a new object\r\n" + ex.StackTrace, LogModule.Global, String.Empty, String.Empty);
                return new DlAppConfig(filename);
            }
        }

        /// <summary>
        /// A public property rather than a field, so XmlSerializer writes it as an element but
        /// DlAppConfigToDatabase, which walks only fields, never stores it.
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// Neither helper changes the field: one decrypts the stored text, the other returns the
        /// encrypted form of its current value.
        /// </summary>
        public string GetBridaniaXmlServerPasswordDecrypted()
        {
            return DlRijndael.DecryptStringUtf8(BridaniaXmlServerPassword, EncryptionSalt);
        }

        public string GetBridaniaXmlServerPasswordEcrypted()
        {
            return DlRijndael.EncryptStringUtf8(BridaniaXmlServerPassword, EncryptionSalt);
        }

        /// <summary>
        /// True when the A4 cover-letter printer setting contains "/O"; a null setting counts as
        /// false.
        /// </summary>
        public bool CheckAnfoPrinterA4Setting()
        {
            return ANFO_PRINTER_BEGLEITSCHREIBEN?.Contains("/O") == true;
        }

        public bool CheckAnfoPrinterA5Setting()
        {
            return ANFO_PRINTER_BEGLEITSCHREIBEN_A5?.Contains("/O") == true;
        }

        [ExpandEnvironmentVariableParam]
        public string AnfoUser()
        {
            return ANFO_USER.ExpandEnvironmentVariables();
        }

        [ExpandEnvironmentVariableParam]
        public string AnfoPath()
        {
            // Null or whitespace gives an empty string; otherwise variables are expanded and a
            // relative result is resolved against the process's current directory, e.g.
            // "%TEMP%\anfo" becomes an absolute path.
            return !string.IsNullOrWhiteSpace(ANFO_PATH) ? Path.GetFullPath(ANFO_PATH.ExpandEnvironmentVariables()) : "";
        }

        /// <summary>
        /// Returns the workstations whose ANFO_PATH resolves to the same text. Expansion uses this
        /// process's environment, so rows written with variables are compared as they resolve here.
        /// E.g. rows A, B and C all holding "C:\x": A is kept as the first owner, B adds [B, A], C
        /// adds [C, A], and Distinct yields B, A, C.
        /// </summary>
        [ExpandEnvironmentVariableParam]
        public static IEnumerable<string> CheckUniqueAnfoPathForWorkstation()
        {
            var res = new List<string>();

            var workstations = TableConfiguration.GetDistinctParameter("ANFO_PATH");

            var distinctDictionary = new Dictionary<string, string>();

            foreach (var ws in workstations)
            {
                var env = Environment.ExpandEnvironmentVariables(ws.Value ?? "");

                // Unset paths cannot clash, so they are skipped.
                if (env == "") continue;

                string myKey;
                if (!distinctDictionary.TryGetValue(env, out myKey))
                {
                    distinctDictionary.Add(env, ws.Workstation);
                }
                else
                {
                    res.AddRange(new[] { ws.Workstation, myKey });
                }
            }

            // Removes the first owner's repeats when three or more workstations share one path.
            return res.Distinct();
        }

        public Vintasoft.Barcode.BarcodeType GetBarcodeTypeByConfig()
        {
            return string.IsNullOrEmpty(BARCODE_TYPES) ? DefaultBarcodeTypes : BarcodeScanLib.BarcodeTypesByString(BARCODE_TYPES);
        }

        /// <summary>
        /// Ids are lowercased, so "WS01" and "ws01" share one entry. A cache hit without reload
        /// returns at once and writes no trace. A reload replaces the cached object, so references
        /// callers already hold keep the old values.
        /// </summary>
        public static DlAppConfig Load(string workstationId, bool reload)
        {
            var watch = new Stopwatch();
            watch.Start();
            workstationId = workstationId.ToLower();
            DlAppConfig res;
            try
            {
                if (Instance.ContainsKey(workstationId))
                {
                    if (reload)
                    {
                        // If the database read throws, the assignment never runs and the previous
                        // cached object stays in place.
                        Instance[workstationId] = DlAppConfigFromDatabase(workstationId);
                        LoadCounter[workstationId]++;
                    }
                    else
                    {
                        return Instance[workstationId];
                    }
                }
                else
                {
                    // The database read runs before Add, so a failing read leaves no cache entry
                    // and the next call tries again.
                    Instance.Add(workstationId, DlAppConfigFromDatabase(workstationId));
                    // Guards are needed because InvalidateCache clears Instance but keeps both
                    // counters.
                    if (!LoadCounter.ContainsKey(workstationId)) LoadCounter.Add(workstationId, 1);
                    if (!SaveCounter.ContainsKey(workstationId)) SaveCounter.Add(workstationId, 0);
                }

                Console.WriteLine($"!!! --> #{LoadCounter[workstationId]} DLAppConfig.load(ws: {workstationId}, reload: {reload}) |" +
                                  $" duration: {(watch.ElapsedMilliseconds / 1000d):N3}sec.");

                res = Instance[workstationId];
            }
            catch (Exception e)
            {
                LogSingleton.Instance.Error("can't load DLAppConfig from database for workstation '" + workstationId + "'\r\nreturn a new object\r\n"
                                            + e.StackTrace, LogModule.Global, String.Empty, String.Empty);
                // This fallback is not cached, so later loads retry the database.
                res = new DlAppConfig("");
            }

            return res;
        }

        public static DlAppConfig Load(string workstationId)
        {
            return Load(workstationId, false);
        }

        /// <summary>
        /// overwrite DLAppConfig in Database, but only if Key exists, else: insert
        /// </summary>
        /// 
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private static void DlAppConfigToDatabase(DlAppConfig config, string workstation)
        {
            // The table rows are read once; each field is then matched to a row by exact,
            // case-sensitive name.
            if (config == null) return;

            var configItems = TableConfiguration.Select(workstation).ToList();

            var fields = config.GetType().GetFields();

            for (int i = 0; i < fields.Length; i++)
            {
                var propItem = fields[i];
                var option = configItems.FirstOrDefault(x => x.Name == propItem.Name);

                if (option == null)
                {
                    // Values are stored as text: null becomes "", booleans "True"/"False", enums
                    // their name; the field type's full name is stored alongside.
                    TableConfiguration.Insert(propItem.Name, "" + propItem.GetValue(config), propItem.FieldType.FullName, workstation);
                }
                else
                {
                    // The clone carries the new value while the untouched original is passed to
                    // Update, presumably to locate the existing row. A null stored value compares
                    // as "", so a null field over an empty row causes no write.
                    var changedOption = option.Clone() as ConfigurationItem;
                    if (changedOption != null)
                        if ((changedOption.Value ?? "") != ("" + propItem.GetValue(config)))
                        {
                            changedOption.Value = "" + propItem.GetValue(config);
                            TableConfiguration.Update(changedOption, option);
                        }
                }
            }
        }

        /// <summary>
        /// Case-insensitive lookup, e.g. "language" finds Language; returns null when no public
        /// field matches.
        /// </summary>
        public FieldInfo GetFieldByName(string propertyName)
        {
            var type = GetType();

            return type.GetFields().Where(prop => type.GetField(prop.Name) != null && String.Equals(prop.Name, propertyName, StringComparison.InvariantCultureIgnoreCase))
                .Select(prop => type.GetField(prop.Name)).FirstOrDefault();
        }

        /// <summary>
        ///     Extract all informations for logical object DLAPPCONFIG from database.
        /// </summary>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private static DlAppConfig DlAppConfigFromDatabase(string workstation)
        {
            // ReSharper disable once PossibleInvalidOperationException
            var configItems = TableConfiguration.Select(workstation).ToList();

            // Fields without a stored row keep their initializers.
            DlAppConfig res = new DlAppConfig();

            FieldInfo[] fields = typeof(DlAppConfig).GetFields();

            for (int i = 0; i < fields.Length; i++)
            {
                var propItem = fields[i];
                if (propItem == null) continue;
                ConfigurationItem option = configItems.FirstOrDefault(x => x.Name == propItem.Name);
                if (option == null) continue;

                object val;
                // Conversion is chosen by the field's full type name. int.Parse and bool.Parse
                // throw on empty or malformed text, which aborts the whole read, so Load then
                // returns a default object. bool.Parse accepts the "True"/"False" text that
                // DlAppConfigToDatabase writes.
                switch (propItem.FieldType.FullName)
                {
                    case "System.Int32":
                        val = int.Parse(option.Value);
                        break;
                    case "System.Boolean":
                        val = bool.Parse(option.Value);
                        break;
                    // Both type names parse into ClearInboxUnits.Units, ignoring case.
                    case "Messenger.UserControls.ClearInboxUnits+Units":
                    case "ValteTra.Core.Constants.ClearInboxUnits+Units":
                        val = Enum.Parse(typeof(ClearInboxUnits.Units), option.Value, true);
                        break;
                    // Strings and any other field type receive the raw stored text; a non-string
                    // type here would make SetValue throw.
                    default:
                        val = option.Value;
                        break;
                }

                propItem.SetValue(res, val);
            }

            return res;
        }

        public string Suffix => "xml";

        /// <summary>
        /// The next Load of each id reads the database again; load and save counters are kept.
        /// </summary>
        public static void InvalidateCache()
        {
            Instance.Clear();
        }

        /// <summary>
        /// Needs the exact field name: an unknown name makes GetField return null, and
        /// Attribute.IsDefined then throws ArgumentNullException.
        /// </summary>
        public static bool IsWsParam(string member)
        {
            return Attribute.IsDefined(typeof(DlAppConfig).GetField(member), typeof(WsParamAttribute));
        }

        /// <summary>
        /// Takes the member name from a lambda such as x =&gt; x.Language and defers to the static
        /// check.
        /// </summary>
        public bool IsWsParam(Expression<Func<DlAppConfig, object>> expression)
        {
            return IsWsParam(this.GetMemberName(expression));
        }
    }

    [XmlRoot("DLLizenz"), Serializable]
    public class DlLizenz : IStorageItem
    {
        /// <summary>
        /// Single cached license shared by all callers; filled lazily by Load.
        /// </summary>
        private static DlLizenz _instance;
        [XmlElement("MAX_EXEC_TIME_PER_SESSION")]
        public long MaxExecTimePerSession = 1800;
        [XmlElement("FIRST_START")]
        public DateTime FirstStart;

        [XmlElement("LAST_START")]
        public DateTime LastStart;

        [XmlElement("IS_DEMO")] public bool IsDemo;

        [XmlElement("HARDWARE_ID")] public string HardwareId;

        [XmlElement("HARDWARE_ID_LIST")] public List<string> HardwareIdList;

        [XmlElement("LICENSED_TO")] public string LicensedTo;

        [XmlElement("BARCODESCAN_ACTIVATED")] public bool BarcodescanActivated;

        /// <summary>
        /// Ensures the hardware id list is never null for newly created or deserialized objects.
        /// </summary>
        public DlLizenz()
        {
            HardwareIdList = new List<string>();
        }

        /// <summary>
        /// Encrypts to filename, then re-reads the cache from the fixed startup-path license file
        /// rather than from filename, so the cache reflects this write only when filename is that
        /// path.
        /// </summary>
        public void Save(string filename, string password)
        {
            XmlCrypt.SaveEncrypted(this, filename, password, null);
            Load(true);
        }

        [Obsolete("use the DLLizenz.load() function")]
        public static DlLizenz Load(string filename, string password)
        {
            var instance = XmlCrypt.LoadDecrypted<DlLizenz>(filename, password, null);

            return instance;
        }

        /// <summary>
        /// Reads the license on the first call or when reload is set; otherwise returns the cached
        /// object. Both operands of the non-short-circuit | are evaluated, which is harmless here.
        /// </summary>
        public static DlLizenz Load(bool reload = false)
        {
            if (_instance == null | reload)
            {
                _instance = XmlCrypt.LoadDecrypted<DlLizenz>(StartupPathFromRegistry.StartupPath + @"\valtetra.license", "LICENSE_PASSWORD_PLACEHOLDER", null);
            }

            return _instance;
        }

        /// <summary>
        /// MD5 of "HardwareId#Name &lt;Email&gt;", e.g. hardware id "H1", name "N" and email "e@x"
        /// hash the text "H1#N &lt;e@x&gt;".
        /// </summary>
        public string GetLicenceKey(ExternalUsers userOwnAsPublic)
        {
            return Md5Helper.GetMd5(HardwareId + "#" + userOwnAsPublic.Name +
                                           " <" + userOwnAsPublic.Email + ">");
        }

        public string Suffix => "license";
    }

    [Serializable]
    public class FileList : IFileList, IStorageItem
    {
        /// <summary>
        /// Set once at construction and mixed into GetUniqueHash, so two lists with equal content
        /// made at different ticks hash differently.
        /// </summary>
        private readonly DateTime _created;

        public FileList()
        {
            _created = DateTime.Now;
        }

        public Hashtable Attachments { get; set; }

        public string name { get; set; }

        [Obsolete("use ByteContent in the future")]
        public string content { get; set; }

        public string[] MetaData { get; set; }

        public byte[] ByteContent { get; set; }

        public string Sender { get; set; }

        public string Ward { get; set; }

        public string cryptedContent { get; set; }
        public string MailTo { get; set; }
        public string Ordernumber { get; set; }
        public string OrdernumberExtern { get; set; }
        public string Subject { get; set; }
        public string MailFrom { get; set; }

        public string OrderStatus { get; set; }

        /// <summary>
        /// The extension check ignores case: "a.DLS" is written in binary form, while "a.dls2" does
        /// not end with ".dls" and goes to JSON. Load must be called with the same extension rule
        /// to read it back.
        /// </summary>
        public static void Save(string filename, FileList objFileList)
        {
            if (filename.ToLowerInvariant().EndsWith(".dls"))
                Serializer.SerializeObject(filename, objFileList);
            else Serializer.SerializeJson(filename, objFileList);
        }

        public static FileList Load(string filename)
        {
            if (filename.ToLowerInvariant().EndsWith(".dls"))
                return (FileList)Serializer.DeSerializeObject(filename);
            else return Serializer.DeserializeJson<FileList>(filename);
        }

        public string InboundNameComeFrom { get; set; }

        /// <summary>
        /// Writes the deprecated text content, or cryptedContent when requested and non-empty,
        /// using the system default encoding; an existing file raises an exception unless
        /// overwriteExisting is set.
        /// </summary>
        public void SaveAsFile(string absoluteFileName, bool cryptedContentIfAvailable, bool overwriteExisting)
        {
#pragma warning disable 612,618
            string savingContent = content;
#pragma warning restore 612,618

            if (cryptedContentIfAvailable && !String.IsNullOrEmpty(cryptedContent))
                savingContent = cryptedContent;

            if (File.Exists(absoluteFileName) && !overwriteExisting)
                throw new Exception("file '" + absoluteFileName + "' already exists");

            File.WriteAllText(absoluteFileName, savingContent, Encoding.Default);
        }

        public string GetUniqueHash()
        {
            // Attachments must be non-null here. The hash input is name, attachment count, content
            // and creation ticks concatenated without separators.
            var unique = name + Attachments.Count + content + _created.Ticks;

            return HashingAlgorithms.ComputeHashSha256(unique);
        }

        public Guid UniqueId { get; set; }

        public string Suffix => "dls2";
    }

}
