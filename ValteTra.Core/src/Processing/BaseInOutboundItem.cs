/*
 * Holds the settings of one inbound or outbound delivery channel as strings, with computed bool
 * and image properties that read those strings. Way decides which fields matter, and
 * OutboundExportTo and Description branch on it. Options keeps a JSON array of key/value pairs
 * with no cached list: GetOption and SetOption each deserialize the whole string, and SetOption
 * writes it back through SetOptions. Two static checks validate inbound names before an item is
 * added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using log4net;
using log4net.Repository.Hierarchy;
using Newtonsoft.Json;

namespace ValteTra.Core.Processing
{
    /// <summary>
    /// Only members marked DataMember are written by a data contract serializer, so Crypted and the
    /// *Bool flags are recomputed from the stored strings after loading.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseInOutboundItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Way { get; set; }

        [XmlIgnore]
        public Bitmap WayImage
        {
            get
            {
                // The match is case-sensitive, so "path" or a null Way falls through to the empty
                // icon below.
                switch (Way)
                {
                    case "PATH":
                        return Resources.folder_open;
                    case "HTTP":
                        return Resources.internet;
                    case "EMAIL":
                        return Resources.mail1;
                    case "MOBILE":
                        return Resources.phone;
                    case "PRINTER":
                        return Resources.print;
                }

                return Resources.empty_16;
            }
        }


        [DataMember]
        public string KeyRing { get; set; }

        public bool Crypted
        {
            // True only when KeyRing has a non-whitespace character, so "  " counts as not
            // encrypted.
            get { return (KeyRing != null) && (KeyRing.Trim() != ""); }
        }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string OnlyManually { get; set; }

        [DataMember]
        public string Printer { get; set; }


        [DataMember]
        public string Server { get; set; }

        [DataMember]
        public string Port { get; set; }

        [DataMember]
        public string MessageTyp { get; set; }

        [XmlIgnore]
        public Image MessageTypImage
        {
            get
            {
                // Case-sensitive match; "HL7-To-PDF" and "PDF" share one icon, and any other
                // value, including null, gets the empty icon.
                switch (MessageTyp)
                {
                    case "File":
                        return CustomResourceManager.GetImage("document.png");
                    case "Barcode-Filename":
                        return CustomResourceManager.GetImage("scan_barcode-info.png");
                    case "Barcode-JSON":
                        return CustomResourceManager.GetImage("scan_barcode-package.png");
                    case "DL-Webserver":
                        return CustomResourceManager.GetImage("document_flat-internet.png");
                    case "DL-Webserver-Mobile":
                        return CustomResourceManager.GetImage("phone.png");
                    case "HL7-To-PDF":
                    case "PDF":
                        return CustomResourceManager.GetImage("export_pdf.png");
                    case "LDT-Merge":
                        return CustomResourceManager.GetImage("mailing_merge.png");
                    case "JOB":
                        return CustomResourceManager.GetImage("task.png");
                    case "Barcode-Split":
                        return CustomResourceManager.GetImage("label_barcode-table.png");

                }

                return Resources.empty_16;
            }
        }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Extesion { get; set; }

        /// <summary>
        /// Read-only alias for Extesion; only Extesion is serialized.
        /// </summary>
        public string Extension => Extesion;

        [DataMember]
        public string Ward { get; set; }

        [DataMember]
        public string Institute { get; set; }

        [DataMember]
        public string FillInbox { get; set; }
        /// <summary>
        /// Case-insensitive compare with "TRUE": "true" or "True" give true, while null, "yes" or
        /// "1" give false. Ssl, Overwrite and OnlyManually follow the same rule.
        /// </summary>
        public bool FillInboxBool => (FillInbox != null) && (FillInbox.ToUpperInvariant() == "TRUE");

        [DataMember]
        public string InboundName { get; set; }


        [DataMember]
        public string Ssl { get; set; }

        public bool SslBool => (Ssl != null) && (Ssl.ToUpperInvariant() == "TRUE");


        [DataMember]
        public string OutHttpFileUploadFieldName { get; set; }

        [DataMember]
        public string Overwrite { get; set; }

        public bool OverwriteBool => (Overwrite != null) && (Overwrite.ToUpperInvariant() == "TRUE");

        [DataMember]
        public string MergePath { get; set; }

        [DataMember]
        public string FaFilename { get; set; }

        [DataMember]
        public string LgFilename { get; set; }

        [DataMember]
        public string PrinterFormat { get; set; }

        [DataMember]
        public string PrinterOrientation { get; set; }

        [DataMember]
        public string PrinterPaperSource { get; set; }

        public bool OnlyManuallyBool => (OnlyManually != null) && (OnlyManually.ToUpperInvariant() == "TRUE");

        [DataMember]
        public string BarcodeTypes { get; set; }

        [DataMember]
        public string Semaphore { get; set; }

        [DataMember]
        public string Options { get; set; }
        /// <summary>
        /// Has no DataMember and is ignored by XmlSerializer, so it is never persisted with the
        /// item.
        /// </summary>
        [XmlIgnore]
        public object Tag { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns the same value as OutboundExportTo; OutboundItem uses it to tag its log entries.
        /// </summary>
        public string InboundComeFrom()
        {
            return OutboundExportTo();
        }

        public string OutboundExportTo()
        {
            // EMAIL reports Server just as HTTP does. Any other Way yields a text instead of a
            // location, for example Way "PRINTER" gives "UNKOWN WAY: 'PRINTER'", and a null Way
            // gives "UNKOWN WAY: ''".
            switch (Way)
            {
                case "PATH":
                    return Path;
                case "HTTP":
                case "EMAIL":
                    return Server;
                default:
                    return "UNKOWN WAY: '" + Way + "'";
            }
        }

        public string Description {
            get
            {
                // A null Way, and any Way other than PATH or HTTP, shows only the Name.
                if (Way == null) {
                    return ToString();
                }
                switch (Way){
                    case "PATH":
                        // Example: Name "In1", Path "C:\in", Extesion "*.hl7", MessageTyp "PDF"
                        // and a KeyRing set give "In1 | Path=C:\in *.hl7 | MessageType=PDF |
                        // verschlüsselt".
                        return Name + " | Path=" + Path + " " + Extesion + " | MessageType=" + MessageTyp + (Crypted ? " | verschlüsselt" : "");
                    case "HTTP":
                        return Name + " | Url=" + Server + " | User=" + User + " | Sender=" + Institute + (Crypted ? " | verschlüsselt" : "");
                    default:
                        return ToString();
                }
            }
        }
        
        public BaseInOutboundItem Clone()
        {
            // Shallow copy: the string fields can be changed independently, but Tag still points
            // to the same object as the original.
            var item = (BaseInOutboundItem)MemberwiseClone();

            return item;
        }

        public List<BaseInOutboundOption> GetOptions()
        {
            // A null Options is read as an empty list; malformed JSON makes Json.NET throw.
            var result = JsonConvert.DeserializeObject<List<BaseInOutboundOption>>(Options ?? "[]");
            return result;
        }

        public string GetOption(string key, string defaultValue)
        {
            var options = GetOptions();
            // The first entry whose key matches exactly (case-sensitive) wins; a missing key or a
            // null Value gives defaultValue.
            return options.FirstOrDefault(p => p.Key == key)?.Value ?? defaultValue;
        }

        public void SetOptions(IList<BaseInOutboundOption> options)
        {
            Options = JsonConvert.SerializeObject(options);
        }

        public void SetOption(string key, string value)
        {
            var options = GetOptions();
            // Only the first entry with this key is updated; any later duplicates stay as they
            // are.
            var option = options.FirstOrDefault(p => p.Key == key);
            if (option == null)
            {
                options.Add(new BaseInOutboundOption{ Key = key, Value = value });
            }
            else
            {
                option.Value = value;
            }
            // The whole list is serialized again, so Options is rewritten even when the value did
            // not change.
            SetOptions(options);
        }

        /// <summary>
        /// Check if the given name is valid 
        /// </summary>
        public static bool CheckIfInboundNameIsValid(string name)
        {
            // Returns true only when the name contains none of CR, LF, tab, '|' or ','; name must
            // not be null.
            return !new[] {'\r', '\n', '\t', '|', ','}.Any(xchar => name.Contains(xchar + ""));
        }

        /// <summary>
        /// Checks if the given name is empty or already exists in the given inbounds
        /// </summary>
        public static bool CheckIfInboundNameExists(string name, IEnumerable<BaseInOutboundItem> inboundArray)
        {
            // True means the name is unusable: it is empty or whitespace, or it matches an
            // existing Name after trimming both sides. The comparison is case-sensitive, so " A "
            // matches "A" but "a" does not.
            return name.Trim() == "" || inboundArray.Any(iba => iba.Name.Trim() == name.Trim());
        }
    }

    /// <summary>
    /// One key/value entry of the JSON array stored in Options.
    /// </summary>
    public class BaseInOutboundOption
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
