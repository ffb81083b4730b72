namespace DLLanguage.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>Strongly-typed access to the texts in Resources.resx (German).</summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources() { }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("DLLanguage.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>The culture the texts are looked up in; set by DlLanguageManager.SetCurrentLanguage.</summary>
        public static CultureInfo Culture { get; set; }

        public static string ASK_REALY_DELETE_SELECTED_ITEMS => ResourceManager.GetString("ASK_REALY_DELETE_SELECTED_ITEMS", Culture);
        public static string CANT_FIND_REGISTRYPATH => ResourceManager.GetString("CANT_FIND_REGISTRYPATH", Culture);
        public static string DELETE_SELECTED_ITEMS => ResourceManager.GetString("DELETE_SELECTED_ITEMS", Culture);
        public static string ENCRYPTED => ResourceManager.GetString("ENCRYPTED", Culture);
        public static string ErrorOnDeleteRecipient => ResourceManager.GetString("ErrorOnDeleteRecipient", Culture);
        public static string ErrorOnDeleteRecipientExportConnected => ResourceManager.GetString("ErrorOnDeleteRecipientExportConnected", Culture);
        public static string EXPORT_CONNECTED => ResourceManager.GetString("EXPORT_CONNECTED", Culture);
        public static string GROUP_WITH_COLUMN => ResourceManager.GetString("GROUP_WITH_COLUMN", Culture);
        public static string KEY_ALREADY_EXISTS => ResourceManager.GetString("KEY_ALREADY_EXISTS", Culture);
        public static string KEY_GENERATED_SUCCESSFULLY => ResourceManager.GetString("KEY_GENERATED_SUCCESSFULLY", Culture);
        public static string KEY_GENERATION => ResourceManager.GetString("KEY_GENERATION", Culture);
        public static string KEY_IMPORT_OK => ResourceManager.GetString("KEY_IMPORT_OK", Culture);
        public static string KEY_IMPORT_PUBLIC => ResourceManager.GetString("KEY_IMPORT_PUBLIC", Culture);
        public static string LICENSE_EXCEEDED => ResourceManager.GetString("LICENSE_EXCEEDED", Culture);
        public static string PLEASE_CHOOSE_A_VALTETRA_CONFIGFILE => ResourceManager.GetString("PLEASE_CHOOSE_A_VALTETRA_CONFIGFILE", Culture);
        public static string PLEASE_SELECT_VALID_INBOUND => ResourceManager.GetString("PLEASE_SELECT_VALID_INBOUND", Culture);
        public static string PleaseSelectRecipient => ResourceManager.GetString("PleaseSelectRecipient", Culture);
        public static string PRIVATE_KEY_NOTFOUND_TRY_AGAIN_OR_REINSTALL => ResourceManager.GetString("PRIVATE_KEY_NOTFOUND_TRY_AGAIN_OR_REINSTALL", Culture);
        public static string Q_USER_ALREADY_EXISTS_UPDATE => ResourceManager.GetString("Q_USER_ALREADY_EXISTS_UPDATE", Culture);
        public static string SUBJECT_NEW_LDT => ResourceManager.GetString("SUBJECT_NEW_LDT", Culture);
        public static string Warning => ResourceManager.GetString("Warning", Culture);
        public static string WORD_ADD => ResourceManager.GetString("WORD_ADD", Culture);
        public static string WORD_CHANGE => ResourceManager.GetString("WORD_CHANGE", Culture);
        public static string WORD_DESCRIPTION => ResourceManager.GetString("WORD_DESCRIPTION", Culture);
        public static string WORD_EMAIL => ResourceManager.GetString("WORD_EMAIL", Culture);
        public static string WORD_FILE => ResourceManager.GetString("WORD_FILE", Culture);
        public static string WORD_FILENAME => ResourceManager.GetString("WORD_FILENAME", Culture);
        public static string WORD_FILETYPE => ResourceManager.GetString("WORD_FILETYPE", Culture);
        public static string WORD_FILL_INBOX => ResourceManager.GetString("WORD_FILL_INBOX", Culture);
        public static string WORD_INBOUNDNAME => ResourceManager.GetString("WORD_INBOUNDNAME", Culture);
        public static string WORD_INDATE => ResourceManager.GetString("WORD_INDATE", Culture);
        public static string WORD_INSTITUTE => ResourceManager.GetString("WORD_INSTITUTE", Culture);
        public static string WORD_KEYRING => ResourceManager.GetString("WORD_KEYRING", Culture);
        public static string WORD_LASTMONTH => ResourceManager.GetString("WORD_LASTMONTH", Culture);
        public static string WORD_LASTWEEK => ResourceManager.GetString("WORD_LASTWEEK", Culture);
        public static string WORD_MESSAGE => ResourceManager.GetString("WORD_MESSAGE", Culture);
        public static string WORD_MESSAGES => ResourceManager.GetString("WORD_MESSAGES", Culture);
        public static string WORD_MESSAGETYPE => ResourceManager.GetString("WORD_MESSAGETYPE", Culture);
        public static string WORD_NAME => ResourceManager.GetString("WORD_NAME", Culture);
        public static string WORD_OLDER => ResourceManager.GetString("WORD_OLDER", Culture);
        public static string WORD_PASSWORD => ResourceManager.GetString("WORD_PASSWORD", Culture);
        public static string WORD_PATH => ResourceManager.GetString("WORD_PATH", Culture);
        public static string WORD_PORT => ResourceManager.GetString("WORD_PORT", Culture);
        public static string WORD_PRINTER => ResourceManager.GetString("WORD_PRINTER", Culture);
        public static string WORD_PRIORITY => ResourceManager.GetString("WORD_PRIORITY", Culture);
        public static string WORD_SENDERSHORT => ResourceManager.GetString("WORD_SENDERSHORT", Culture);
        public static string WORD_SERVER => ResourceManager.GetString("WORD_SERVER", Culture);
        public static string WORD_SUBJECT => ResourceManager.GetString("WORD_SUBJECT", Culture);
        public static string WORD_TODAY => ResourceManager.GetString("WORD_TODAY", Culture);
        public static string WORD_USERNAME => ResourceManager.GetString("WORD_USERNAME", Culture);
        public static string WORD_WARDSHORT => ResourceManager.GetString("WORD_WARDSHORT", Culture);
        public static string WORD_WARNING => ResourceManager.GetString("WORD_WARNING", Culture);
        public static string WORD_WAY => ResourceManager.GetString("WORD_WAY", Culture);
        public static string WORD_XWEEKSAGO => ResourceManager.GetString("WORD_XWEEKSAGO", Culture);
        public static string WORD_YESTERDAY => ResourceManager.GetString("WORD_YESTERDAY", Culture);
    }
}
