namespace ldtInspector.NSAppConfig
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Settings of the LDT inspector, kept as "Name=Value" lines in ldtInspector.ini beside the
    /// exe. Every public read/write property is one line; values use invariant culture.
    /// </summary>
    public class AppConfig
    {
        #region Fields

        private static AppConfig m_Instance;

        private readonly string m_FPath;

        /// <summary>
        /// The settings as last read from or written to the file; null while there is no file.
        /// </summary>
        private string m_StoredText;

        private string m_FPathLdtDataSchema1001_01;

        private string m_FPathLdtDataSchema1001_02;

        private string m_FPathLdtDataSchema1014_01;

        #endregion

        #region Constructors and Destructors

        public AppConfig(string fPath)
        {
            m_FPath = fPath;
            if (File.Exists(fPath))
            {
                FromText(File.ReadAllText(fPath));
                m_StoredText = ToText();
            }
        }

        #endregion

        #region Public Properties

        public static AppConfig Instance
        {
            get
            {
                return m_Instance ?? (m_Instance = new AppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldtInspector.ini")));
            }
        }

        /// <summary>
        /// An empty value gives the default LDT_XSD\ldtdata_v2.10.xsd beside the exe.
        /// </summary>
        [Category("LDT-Datensatzbeschreibung")]
        public string FPathLdtDataSchema1001_01
        {
            get { return SchemaPath(m_FPathLdtDataSchema1001_01, "ldtdata_v2.10.xsd"); }
            set { m_FPathLdtDataSchema1001_01 = value; }
        }

        [Category("LDT-Datensatzbeschreibung")]
        public string FPathLdtDataSchema1001_02
        {
            get { return SchemaPath(m_FPathLdtDataSchema1001_02, "ldtdata_v2.21.xsd"); }
            set { m_FPathLdtDataSchema1001_02 = value; }
        }

        [Category("LDT-Datensatzbeschreibung")]
        public string FPathLdtDataSchema1014_01
        {
            get { return SchemaPath(m_FPathLdtDataSchema1014_01, "ldtdata_v3.01.xsd"); }
            set { m_FPathLdtDataSchema1014_01 = value; }
        }

        [Category("LDT-Datensatzbeschreibung")]
        public string FPathPdfLdtDescription { get; set; }

        [Category("Fenster")]
        public bool AutoSave { get; set; } = true;

        [Category("Fenster")]
        public bool UseStoredSplitterDistances { get; set; } = true;

        [Category("Fenster")]
        public int SplitterDistanceRecordsRecord { get; set; }

        [Category("Fenster")]
        public int SplitterDistanceDetailsResults { get; set; }

        [Category("Fenster")]
        public int SplitterDistanceDetails { get; set; }

        [Category("Fenster")]
        public Point MainFormLocation { get; set; }

        [Category("Fenster")]
        public Size MainFormSize { get; set; }

        /// <summary>
        /// True when the values differ from the file, or there is no file yet.
        /// </summary>
        [Browsable(false)]
        public bool Changed
        {
            get { return ToText() != m_StoredText; }
        }

        #endregion

        #region Public Methods and Operators

        public void safeToFile()
        {
            string text = ToText();
            File.WriteAllText(m_FPath, text);
            m_StoredText = text;
        }

        /// <summary>
        /// One "Name=Value" line per setting.
        /// </summary>
        public string ToText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.CanWrite)
                {
                    sb.AppendLine(p.Name + "=" + TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(p.GetValue(this)));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sets the settings named in the text. Unknown names and unreadable values are skipped,
        /// so those settings keep their current value.
        /// </summary>
        public void FromText(string text)
        {
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = line.IndexOf('=');
                PropertyInfo p = index > 0 ? GetType().GetProperty(line.Substring(0, index).Trim()) : null;
                if (p == null || !p.CanWrite)
                {
                    continue;
                }

                try
                {
                    p.SetValue(this, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(line.Substring(index + 1)));
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Methods

        private static string SchemaPath(string value, string fileName)
        {
            return string.IsNullOrEmpty(value) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDT_XSD", fileName) : value;
        }

        #endregion
    }
}
