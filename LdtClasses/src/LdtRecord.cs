/*
 * Builds one LDT record from raw text lines. Each constructor passes the first line to AddLine,
 * which wraps every line in an LdtLine, stores it, and switches on the field code. That switch
 * fills the header values, pushes the creation date and version up to the owning LdtFile, and
 * collects LdtResult groups. Dates are formatted with whatever File.Version holds when their line
 * arrives, so a 9212 line only affects dates read after it. Assigning a record to LdtRecordDetails
 * then walks the stored lines and names them through the record's LdtDictionary, choosing the
 * dictionary by the record type from the first line.
 */
using System;
using System.Collections.Generic;

namespace LdtClasses
{
    using System.ComponentModel;


    /// <summary>
    /// Filled one line at a time through AddLine. Both constructors add a line before returning, so
    /// m_LdtLines[0] exists for Line and Type.
    /// </summary>
    public class LdtRecord
    {
        // Member

        // Liste aller Zeilen des Datensatzes
        private List<LdtLine>       m_LdtLines;
        // Liste aller "Ergebnisse" des Datensatzes
        private List<LdtResult>     m_Results;
        // Alle Felder eines LdtRecords, die nicht in eine Result-Gruppe gehöhören
        private LdtRecordDetails    m_Details;

        // Einträge in der Kopfzeile (8310er-Gruppe)
        private int                 m_iLength;
        /// <summary>
        /// Set by an 8302 line to the formatted date, then extended by an 8303 line with " HH:MM".
        /// An 8303 arriving before 8302 is overwritten by the later assignment.
        /// </summary>
        private string              m_strReportDateTime;
        private string              m_strExtOrdernum;
        private string              m_strIntOrdernum;

        // Nach FK9212 (LDT 1001 und 1014)
        private string              m_strVersion;       // Type = 0212; Content: zB. "LDT1014.01"

        /// <summary>
        /// The result most recently opened by an 8410 line. Result field lines go to it until the
        /// next 8410.
        /// </summary>
        private LdtResult           m_CurrentResult;

        // einzelner Entry aus LdtDictionary;
        private LdtDictionary  m_LdtDictionary;

        // Properties
        // Datei
        [Browsable(false)]
        public LdtFile File { get; set; }

        // Die direkte Zeile aus der *.ldt- Datei
        [Browsable(false)]
        public string Line
        {
            // Raw text of the first line, the one passed to the constructor.
            get { return m_LdtLines[0].Line; }
        }

        // Kennwort "0201" bzw. 8000 ff.
        [DisplayName("FK")]
        public string Type
        {
            // Content of the first line, i.e. the record type code that LdtRecordDetails switches
            // on, such as "8220".
            get { return m_LdtLines[0].Content; }
        }

        // Liste aller Zeilen des Datensatzes
        public List<LdtLine> LdtLines
        {
            get { return m_LdtLines; }
        }

        // Liste aller Ergebnisse eines Datensatzes
        public List<LdtResult> Results
        {
            get { return m_Results; }
            set { m_Results = value; }
        }

        // Alle Felder eines Datensatzes (bis auf PatientenInfos (FK3101-3105 Zeile und 
        // Results aus FK8400er, FK8420er). Mit diesem Detail soll die LDT-Datei einfach 
        // visualisiert werden.
        [Browsable(false)]
        public LdtRecordDetails Details
        {
            get { return m_Details;  }
            set { m_Details = value; }
        }
        
        // Properties nach FK8100
        [DisplayName("Länge")]
        public int Length
        {
            get { return m_iLength; }
        }
        [DisplayName("Version")]
        public string VersionString
        {
            get { return m_strVersion; }
        }
        [DisplayName("Ext.Auftr.Nr.")]
        public string ExtOrdernum
        {
            get { return m_strExtOrdernum; }
        }
        [DisplayName("Int.Auftr.Nr.")]
        public string IntOrdernum
        {
            get { return m_strIntOrdernum; }
        }
        [DisplayName("Berichtsdatum")]
        public string ReportDateTime
        {
            get { return m_strReportDateTime; }
            set { m_strReportDateTime = value; }
        }

        // Welches Dictionary wird verwendet, wird durch den Feldinhalt von FK8310
        // festgelegt!
        [Browsable(false)]
        public LdtDictionary LdtDictionary
        {
            get { return m_LdtDictionary; }
        }

        // Patientendaten aus LdtLines FK3101
        [DisplayName("Patient")]
        public string GetPatientInfo
        {
            // Walks the lines in order: 3101 restarts the text, 3102 and 3103 append to it, and
            // the first 8401 ends the scan. For example, 3101 "X", 3102 "Y" and a 3103 date give
            // "X, Y, * " plus the formatted date. The result is an empty string when no such lines
            // exist.
            get
            {
                string strResult = "";
                bool bStop = false;
                foreach ( LdtLine l in m_LdtLines )
                {
                    switch ( l.Type )
                    {
                        case "3101":
                            strResult = l.Content;
                            break;
                        case "3102":
                            strResult += ", " + l.Content;
                            break;
                        case "3103":
                            // Without an owning file the date is formatted for LdtVersion.Unknown.
                            strResult += ", * " + l.Content.FormatDate(File != null ? File.Version : LdtVersion.Unknown);
                            break;
                        case "8401":
                            // Abbruch bei FK8401 "Kopf abgeschlossen"
                            bStop = true;
                            break;
                    }

                    // Checked after the switch, so the 8401 line itself is processed before the
                    // loop ends.
                    if ( bStop )
                        break;
                }
                return strResult;
            }
        }



        // Methoden/Funktionen
        public LdtRecord ( string strLine )
        {
            m_LdtLines      = new List<LdtLine>();
            m_Results       = new List<LdtResult>();

            m_LdtDictionary = new LdtDictionary();

            // Die erste Zeile / Kennworte.
            AddLine( strLine );
        }

        /// <summary>
        /// File is set before the first AddLine, so a 9103 or 9212 first line can already update
        /// the file. The one-argument constructor leaves File null, and those updates are then
        /// skipped.
        /// </summary>
        public LdtRecord ( LdtFile file, string strLine )
        {
            File            = file;

            m_LdtLines      = new List<LdtLine>();
            m_Results       = new List<LdtResult>();

            m_LdtDictionary = new LdtDictionary();

            // Die erste Zeile / Kennworte.
            AddLine(strLine);
        }

        // Einzelne Zeile in LdtRecord einfügen
        public void AddLine ( string strLine )
        {
            // Both checks throw before anything is stored, so a failing line leaves the record
            // unchanged.
            if ( strLine == null )
                throw new Exception("Passed line must not be empty.");

            // At least eight characters are required because the content is read from index 7 on,
            // as in the Substring(7) calls below.
            if ( strLine.Length < 8 )
                throw new Exception("Passed line must have length > 7.");


            // Only used by the 8303 branch.
            string strReportTime;

            // Erstellt auch gleich Type und Content (+Länge des Konents)
            LdtLine thisLine = new LdtLine(this, strLine);
            // Stored before the switch, so every line, including field codes not handled below,
            // stays in LdtLines for GetFieldContent and LdtRecordDetails.
            m_LdtLines.Add(thisLine);

            switch ( thisLine.Type )
            {
                case "9103":        // Erstellungsdatum
                    if ( File != null )
                        File.CreateDate = strLine.Substring(7).FormatDate(File.Version);
                    break;

                case "9212":
                    // 1014.01-Datensatzbeschreibung
                    m_strVersion = strLine.Substring(7);
                    if ( File != null )
                    {
                        // Only these exact strings are recognised. Any other value sets the file
                        // back to Unknown, overwriting a version set by an earlier record.
                        switch ( m_strVersion )
                        {
                            case "LDT1014.01":
                                File.Version = LdtVersion.Ldt1014_01;
                                break;
                            case "LDT1001.02":
                                File.Version = LdtVersion.Ldt1001_02;
                                break;
                            case "LDT1001.01":
                                File.Version = LdtVersion.Ldt1001_01;
                                break;
                            default:
                                File.Version = LdtVersion.Unknown;
                                break;
                        }
                    }
                    break;


                case "8100":        // Datensatzlenge
                    // int.Parse throws on non-numeric content, and the exception leaves AddLine
                    // after the line has already been added.
                    m_iLength = int.Parse(thisLine.Content);
                    break;

                case "8302":        // Berichtsdatum
                    // Assigns rather than appends, so this replaces any time text added by an
                    // earlier 8303 line.
                    m_strReportDateTime = thisLine.Content.FormatDate(File != null ? File.Version : LdtVersion.Unknown);
                    break;
                case "8303":        // Berichtszeit
                    strReportTime = thisLine.Content;
                    // A colon goes after the second character: "1430" becomes "14:30". Content
                    // shorter than two characters makes Insert throw.
                    strReportTime = strReportTime.Insert(2, ":");

                    m_strReportDateTime += " " + strReportTime;
                    break;

                case "8310":        // Ext. Auftr.Nr. 
                    m_strExtOrdernum = thisLine.Content;
                    break;
                case "8311":        // Int. Auftr.Nr. 
                    m_strIntOrdernum = thisLine.Content;
                    break;

                case "8410":        // Kurzname
                    // Added to m_Results at once; the lines that follow change this same object
                    // inside the list.
                    m_CurrentResult = new LdtResult();
                    m_CurrentResult.Shortname = thisLine.Content;
                    m_Results.Add(m_CurrentResult);
                    break;

                case "8434":        // Anforderung
                    // Result fields that arrive before the first 8410 line have no target and are
                    // dropped from Results, though they stay in LdtLines.
                    if ( m_CurrentResult != null )
                        m_CurrentResult.Order = thisLine.Content;
                    break;

                case "8411":        // Langname
                    if ( m_CurrentResult != null )
                        m_CurrentResult.Longname = thisLine.Content;
                    break;

                case "8420":        // Messergebnis
                    if ( m_CurrentResult != null )
                        m_CurrentResult.Value = float.Parse(thisLine.Content.Replace(',','.'), 
                                                            System.Globalization.NumberStyles.Float, 
                                                            System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case "8421":        // Einheit
                    if ( m_CurrentResult != null )
                        m_CurrentResult.Dimension = thisLine.Content;
                    break;

                case "8460":        // Normbereich
                    if ( m_CurrentResult != null )
                        m_CurrentResult.Normrange = thisLine.Content;
                    break;

                case "8480":        // Laborbericht
                    if ( m_CurrentResult != null )
                        m_CurrentResult.TextResults += thisLine.Content + "\r\n";
                    break;

                case "8470":        // Kommentar
                    if(m_CurrentResult != null)
                        m_CurrentResult.Comments += thisLine.Content + "\r\n";
                    break;
            }

        } // LdtRecord::AddLine()

        /// <summary>
        /// Returns the content of the first line with the given field code, or null if there is
        /// none. Later duplicates are never returned.
        /// </summary>
        public string GetFieldContent ( string strType )
        {
            foreach ( LdtLine l in m_LdtLines )
            {
                if ( l.Type == strType )
                    return l.Content;
            }
            return null;
        }

    } // Class LdtRecord



    // Detail-Informationen des LdtRecords. Alle Felder, die nicht mit PatientenInfos
    // bzw. Result-Info zu tun haben. 
    public class LdtRecordDetails
    {
        /// <summary>
        /// The record whose lines are turned into details; setting it through the property fills
        /// m_LdtDetails.
        /// </summary>
        private LdtRecord m_LdtRecord;

        [Browsable(false)]
        public LdtRecord LdtRecord
        {
            get { return m_LdtRecord; }
            // Assigning builds the details right away. Entries are appended to the existing list
            // on every assignment, and assigning null throws from SetLdtRecordDetails.
            set { m_LdtRecord = value; SetLdtRecordDetails();  }
        }


        private List<LdtDetail> m_LdtDetails;
        public List<LdtDetail> LdtDetails { get { return m_LdtDetails; } }

        /// <summary>
        /// Builds a new filtered list on each read, so changes to it do not reach m_LdtDetails.
        /// </summary>
        public List<LdtDetail> LdtDetailsVisibleOnly
        {
            get 
            {
                List<LdtDetail> lstLd = new List<LdtDetail>();
                foreach ( LdtDetail l in m_LdtDetails )
                {
                    if ( l.Visible )
                        lstLd.Add(l);
                }
                return lstLd;
            }
        }


        public LdtRecordDetails()
        {
            m_LdtDetails = new List<LdtDetail>();
        }


        /// <summary>
        /// Only record types 8220, 8230, 8221, 8231, 8201, 8202, 8203 and 8218 produce entries; for
        /// any other type the list stays as it was.
        /// </summary>
        private void SetLdtRecordDetails()
        {
            if ( m_LdtRecord == null )
                throw new Exception("No LdtRecord defined to set LdtDetails.");

            foreach ( LdtLine l in m_LdtRecord.LdtLines )
            {
                // The record type is the same on every pass, so each line of one record goes
                // through the same branch and only the line's own field code varies.
                switch ( m_LdtRecord.Type )
                {
                    // Anfrage
                    case "8220":
                    case "8230":
                        // Lines whose field code has no dictionary entry are skipped. The entry's
                        // DisplayName is used, falling back to Name when it is empty, and the
                        // entry's Visible flag is passed on.
                        if ( m_LdtRecord.LdtDictionary.Dictionary8220_8230.ContainsKey(l.Type) )
                        {
                            LdtDictEntry dictEntry = m_LdtRecord.LdtDictionary.Dictionary8220_8230[l.Type];
                            if ( dictEntry != null )
                            {
                                string displayName = dictEntry.DisplayName;
                                if ( string.IsNullOrEmpty(displayName) )
                                    displayName = dictEntry.Name;

                                m_LdtDetails.Add(new LdtDetail(displayName, l.Content,
                                                                     dictEntry.Visible,
                                                                     l));
                            }
                        }
                        break;



                    case "8221":
                    case "8231":
                        // For these types only the 8100 line becomes a detail, labelled "Länge",
                        // built with the constructor that takes no visibility flag.
                        switch ( l.Type )
                        {
                            case "8100":
                                m_LdtDetails.Add(new LdtDetail("Länge", l.Content, l));
                                break;
                        }
                        break;

                    case "8201":
                    case "8202":
                    case "8203":
                        // Infos über Einrichtung
                        if ( m_LdtRecord.LdtDictionary.Dictionary8201_8202_8203.ContainsKey(l.Type) )
                        {
                            LdtDictEntry dictEntry = m_LdtRecord.LdtDictionary.Dictionary8201_8202_8203[l.Type];
                            if ( dictEntry != null )
                            {
                                string displayName = dictEntry.DisplayName;
                                if ( string.IsNullOrEmpty(displayName) )
                                    displayName = dictEntry.Name;

                                m_LdtDetails.Add(new LdtDetail(displayName, l.Content,
                                                                     dictEntry.Visible,
                                                                     l));
                            }
                        }

                        break;



                    // Diagnosen in allgemeinen Laborauftraegen
                    case "8218":
                        // Same lookup pattern again, using the dictionary for type 8218.
                        if ( m_LdtRecord.LdtDictionary.Dictionary8218.ContainsKey(l.Type) )
                        {
                            LdtDictEntry dictEntry = m_LdtRecord.LdtDictionary.Dictionary8218[l.Type];
                            if(dictEntry != null)
                            {
                                string displayName = dictEntry.DisplayName;
                                if ( string.IsNullOrEmpty(displayName) )
                                    displayName = dictEntry.Name;

                                m_LdtDetails.Add(new LdtDetail(displayName, l.Content,
                                                                     dictEntry.Visible,
                                                                     l));
                            }
                        }
                        break;
                }
            }
        }

    } // class LdtRecordDetails









    // Erste Klasse mit der Results erfasst werden.
    public class LdtResult
    {
        /// <summary>
        /// Filled by LdtRecord.AddLine from one 8410 group. Fields without a matching line stay at
        /// their defaults: null for strings and 0 for Value.
        /// </summary>
        private string m_strShortname;
        private string m_strOrder;
        private string m_strLongname;
        private float m_fValue;
        private string m_strDimension;
        private string m_strNormrange;
        private string m_strTextResults;
        private string m_strComments;


        /// <summary>
        /// Empty constructor; the fields are set afterwards through the properties.
        /// </summary>
        public LdtResult()
        {
        }

        [DisplayName("Kurzname")]
        public string Shortname
        {
            get { return m_strShortname; }
            set { m_strShortname = value; }
        }

        [DisplayName("Anforderung")]
        public string Order
        {
            get { return m_strOrder; }
            set { m_strOrder = value; }
        }

        [DisplayName("Langname")]
        public string Longname
        {
            get { return m_strLongname; }
            set { m_strLongname = value; }
        }

        [DisplayName("Wert")]
        public float Value
        {
            // The value parsed from the 8420 line; 0 when the group has no such line.
            get { return m_fValue; }
            set { m_fValue = value; }
        }

        [DisplayName("Einheit")]
        public string Dimension
        {
            get { return m_strDimension; }
            set { m_strDimension = value; }
        }

        [DisplayName("Normbereich")]
        public string Normrange
        {
            get { return m_strNormrange; }
            set { m_strNormrange = value; }
        }

        [DisplayName("Text-Erg.")]
        public string TextResults
        {
            get { return m_strTextResults; }
            set { m_strTextResults = value; }
        }

        [DisplayName("Kommentare")]
        public string Comments
        {
            get { return m_strComments; }
            set { m_strComments = value; }
        }

    } // class LdtResult
}
