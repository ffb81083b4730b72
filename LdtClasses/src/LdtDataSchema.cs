/*
 * Loads up to three XSD schema documents, one per LdtVersion, into a process-wide dictionary and
 * looks up field descriptions in them. The singleton runs the constructor once, and the
 * constructor fills the static map. GetFieldDescription then tries several spellings of a name
 * through FindFieldDescription, which searches the top-level elements of the schema for the
 * requested version. A version whose schema file was not found has no map entry, so every lookup
 * for it ends in the fallback text.
 */
namespace LdtClasses
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using ldtInspector.NSAppConfig;

    public class LdtDataSchema
    {
        #region Fields

        /// <summary>
        /// Shared by all instances and filled only by the constructor; a version missing here means
        /// no schema file was found for it.
        /// </summary>
        private static Dictionary<LdtVersion, XmlDocument> m_DataSchema = new Dictionary<LdtVersion, XmlDocument>();

        private static string m_FPath = "";

        private static LdtDataSchema m_Instance;

        #endregion

        #region Constructors and Destructors

        private LdtDataSchema(string strFPath)
        {
            // Only the directory of the configured 1001_02 path is used, and only as a gate: if
            // that directory does not exist, no schema is loaded for any version.
            m_FPath = Path.GetDirectoryName(strFPath);

            if (Directory.Exists(m_FPath))
            {

                var schemaCategories = new[]
                {
                    new { Version = LdtVersion.Ldt1001_01, DefaultPath = @"LDT_XSD\ldtdata_v2.10.xsd", ConfiguredPath = AppConfig.Instance.FPathLdtDataSchema1001_01 },
                    new { Version = LdtVersion.Ldt1001_02, DefaultPath = @"LDT_XSD\ldtdata_v2.21.xsd", ConfiguredPath = AppConfig.Instance.FPathLdtDataSchema1001_02 },
                    new { Version = LdtVersion.Ldt1014_01, DefaultPath = @"LDT_XSD\ldtdata_v3.01.xsd", ConfiguredPath = AppConfig.Instance.FPathLdtDataSchema1014_01 },
                };

                foreach (var schemaCategory in schemaCategories)
                {
                    string strFPathLdtDataSchema = "";

                    // A configured file wins; otherwise the default path, relative to the current
                    // directory, is tried; if neither exists the version is skipped.
                    if (File.Exists(schemaCategory.ConfiguredPath))
                    {
                        strFPathLdtDataSchema = schemaCategory.ConfiguredPath;
                    }
                    else if (File.Exists(schemaCategory.DefaultPath))
                    {
                        strFPathLdtDataSchema = schemaCategory.DefaultPath;
                    }

                    if (!string.IsNullOrEmpty(strFPathLdtDataSchema))
                    {
                        m_DataSchema[schemaCategory.Version] = new XmlDocument();
                        // Load throws on unreadable or malformed XML; the exception leaves the
                        // Instance getter, so m_Instance stays null and the next access tries
                        // again.
                        m_DataSchema[schemaCategory.Version].Load(strFPathLdtDataSchema);
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        public static LdtDataSchema Instance
        {
            get
            {
                return m_Instance
                       ?? (m_Instance = new LdtDataSchema(AppConfig.Instance.FPathLdtDataSchema1001_02));
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Tries the name as given, then with an 'f' prefix, then with an 's' prefix, so "8000" is
        /// looked up as "8000", "f8000" and "s8000"; the first hit wins, and if all miss a German
        /// not-found text is returned, never null.
        /// </summary>
        public string GetFieldDescription(LdtVersion version, string strNodeName)
        {
            var strFieldDescription = FindFieldDescription(version, strNodeName);
            if (strFieldDescription != null)
            {
                return strFieldDescription;
            }

            strFieldDescription = FindFieldDescription(version, "f" + strNodeName);
            if (strFieldDescription != null)
            {
                return strFieldDescription;
            }

            strFieldDescription = FindFieldDescription(version, "s" + strNodeName);

            return strFieldDescription ?? (@"Keine Beschreibung zu '" + strNodeName + @"' gefunden");
        }

        #endregion

        #region Methods

        private string FindFieldDescription(LdtVersion version, string strNodeName)
        {
            XmlDocument xmlDoc;
            if (!m_DataSchema.TryGetValue(version, out xmlDoc))
            {
                return null;
            }

            var xmlElement = xmlDoc.DocumentElement;
            if (xmlElement == null)
            {
                return null;
            }

            XmlNode xmlNodeDataField = null;
            // Only direct children of the root are searched, matched by qualified name including
            // the xsd prefix; the break leaves only the attribute loop, so if several elements
            // share the name the last one wins.
            foreach (XmlNode xmlNode in xmlElement)
            {
                if (xmlNode.Name != @"xsd:element")
                {
                    continue;
                }

                if (xmlNode.Attributes == null)
                {
                    continue;
                }

                foreach (XmlAttribute xmlAttr in xmlNode.Attributes)
                {
                    if (xmlAttr.Name != @"name")
                    {
                        continue;
                    }

                    if (xmlAttr.Value != strNodeName)
                    {
                        continue;
                    }

                    xmlNodeDataField = xmlNode;
                    break;
                }
            }

            if (xmlNodeDataField == null)
            {
                return null;
            }

            // Returns the text of the first xsd:appinfo found among the element's xsd:annotation
            // children in document order; with none, null.
            foreach (XmlNode annotationNode in xmlNodeDataField.ChildNodes)
            {
                if (annotationNode.Name != @"xsd:annotation")
                {
                    continue;
                }

                foreach (XmlNode appinfoNode in annotationNode.ChildNodes)
                {
                    if (appinfoNode.Name != @"xsd:appinfo")
                    {
                        continue;
                    }

                    return appinfoNode.InnerText;
                }
            }

            return null;
        }

        #endregion
    }
}
