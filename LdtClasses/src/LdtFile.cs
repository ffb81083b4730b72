/*
 * Reads an LDT text file into a list of LdtRecord objects as soon as an LdtFile is constructed.
 * ReadLdtFile makes two passes. The first finds the character-set field and picks an Encoding from
 * it. The second re-reads the file with that encoding and groups lines into records, each started
 * by an 8000 line. A record gets its LdtRecordDetails only after all its lines have been added.
 */
namespace LdtClasses
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class LdtFile
    {
        #region Fields

        private string m_strFilePath;

        private List<LdtRecord> m_LdtRecords;

        #endregion

        #region Constructors and Destructors

        public LdtFile(string strFilePath)
        {
            m_strFilePath = strFilePath;

            ReadLdtFile(strFilePath);
        }

        #endregion

        #region Public Properties

        public string FilePath
        {
            get
            {
                return m_strFilePath;
            }
            set
            {
                m_strFilePath = value;
            }
        }

        public string CreateDate
        {
            get; set;
        }

        public LdtVersion Version
        {
            get; set;
        }

        public List<LdtRecord> LdtRecords
        {
            get
            {
                return m_LdtRecords;
            }
        }

        #endregion

        #region Methods

        private void ReadLdtFile(string strFilePath)
        {
            TextReader tr = new StreamReader(strFilePath);

            string line;
            Encoding LdtEncoding = Encoding.Default;


            // determine encoding
            bool hasCharset = false;
            // Scans until the first 9106 line whose value maps to a known encoding (1 to 4); other
            // values keep the scan going, and a non-numeric value makes int.Parse throw. Without a
            // match Encoding.Default is kept.
            while ((line = tr.ReadLine()) != null)
            {
                // read charset
                if (line.Substring(3, 4) == "9106")
                {
                    switch (int.Parse(line.Substring(7)))
                    {
                        case 1:
                            LdtEncoding = Encoding.Default;
                            hasCharset = true;
                            break;
                        case 2:
                            LdtEncoding = Encoding.GetEncoding("IBM437");
                            hasCharset = true;
                            break;
                        case 3:
                            LdtEncoding = Encoding.GetEncoding("iso-8859-1");
                            hasCharset = true;
                            break;
                        case 4:
                            LdtEncoding = Encoding.GetEncoding("iso-8859-15");
                            hasCharset = true;
                            break;
                    }

                    if (hasCharset)
                    {
                        break;
                    }
                }
            }

            tr.Close();
            // The file is reopened so that every line is decoded with the chosen encoding from the
            // start.
            tr = new StreamReader(strFilePath, LdtEncoding);


            LdtRecord ldtRecord = null;
            m_LdtRecords = new List<LdtRecord>();

            while ((line = tr.ReadLine()) != null)
            {
                // A line with field code 8000 closes the previous record by building its details
                // and opens a new one; the 8000 line itself goes to the new record's constructor.
                if (line.Substring(3, 4) == "8000")
                {
                    if (ldtRecord != null)
                    {
                        ldtRecord.Details = new LdtRecordDetails { LdtRecord = ldtRecord };
                    }

                    ldtRecord = new LdtRecord(this, line);
                    m_LdtRecords.Add(ldtRecord);
                }
                else
                {
                    // A line before the first 8000 line has no record to join, so reading stops
                    // with an exception.
                    if (ldtRecord == null)
                    {
                        throw new Exception("No current LDT record created when received line '" + line + "'.");
                    }
                    ldtRecord.AddLine(line);
                }
            }

            // The last record is never followed by an 8000 line, so its details are built here.
            if (ldtRecord != null)
            {
                ldtRecord.Details = new LdtRecordDetails { LdtRecord = ldtRecord };
            }
            tr.Close();
        }

        #endregion
    }
}
