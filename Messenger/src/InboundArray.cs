/*
 * Holds the settings of one transfer channel as plain strings that serialize to XML. Flags stored
 * as text are read as booleans by comparing them, in any casing, with "TRUE". Way chooses which
 * field names the endpoint, and both OutboundExportTo and Description branch on it.
 */
using ValteTra.Core.FileTypes;
using System;
using System.Xml.Serialization;

namespace Messenger
{
  [Serializable]
  [Obsolete("used only for updates")]
  public class InboundArray : IStorageItem
  {
    public string Name { get; set; }
    public int Id { get; set; }
    public string Way { get; set; }

    [XmlIgnore]
    public System.Drawing.Bitmap WayImage { get { return null; } }

    public string KeyRing { get; set; }

    /// <summary>
    /// True only when KeyRing has at least one non-whitespace character, so null, "" and "   " all
    /// count as unencrypted.
    /// </summary>
    public bool Crypted { get { return KeyRing != null && KeyRing.Trim() != ""; } }

    public string Path { get; set; }
    public string OnlyManually { get; set; }
    public string Printer { get; set; }
    public string Server { get; set; }
    public string Port { get; set; }
    public string MessageTyp { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public string Extesion { get; set; }
    public string Ward { get; set; }
    public string Institute { get; set; }
    public string FillInbox { get; set; }
    public string InboundName { get; set; }
    public string Ssl { get; set; }
    public string OutHttpFileUploadFieldName { get; set; }
    public string Overwrite { get; set; }
    public string MergePath { get; set; }
    public string FaFilename { get; set; }
    public string LgFilename { get; set; }
    public string PrinterFormat { get; set; }
    public string PrinterOrientation { get; set; }
    public string PrinterPaperSource { get; set; }
    public string BarcodeTypes { get; set; }

    /// <summary>
    /// Null, "1", "yes" or anything other than "true" in some casing reads as false; the three
    /// flags below follow the same rule.
    /// </summary>
    public bool FillInboxBool
    {
      get
      {
        if (FillInbox == null) return false;
        return FillInbox.ToUpperInvariant() == "TRUE";
      }
    }

    public bool SslBool
    {
      get
      {
        if (Ssl == null) return false;
        return Ssl.ToUpperInvariant() == "TRUE";
      }
    }

    public bool OverwriteBool
    {
      get
      {
        if (Overwrite == null) return false;
        return Overwrite.ToUpperInvariant() == "TRUE";
      }
    }

    public bool OnlyManuallyBool
    {
      get
      {
        if (OnlyManually == null) return false;
        return OnlyManually.ToUpperInvariant() == "TRUE";
      }
    }

    public override string ToString()
    {
      return Name ?? "";
    }

    /// <summary>
    /// Inbound and outbound share one lookup, so both return the same endpoint for a given Way.
    /// </summary>
    public string InboundComeFrom()
    {
      return OutboundExportTo();
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "path" falls to the default text with the raw Way
    /// quoted, and a null Way gives empty quotes. HTTP and EMAIL both report Server.
    /// </summary>
    public string OutboundExportTo()
    {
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

    /// <summary>
    /// Only PATH and HTTP get a detailed text; EMAIL, any other Way and null fall back to Name, or
    /// to an empty string when Name is null.
    /// </summary>
    public string Description
    {
      get
      {
        if (Way != null)
        {
          switch (Way)
          {
            case "PATH":
              // Placeholder {4} is Extesion, printed right after Path, so the argument order
              // differs from the order in the text.
              return string.Format("{0} | Path={1} {4} | MessageType={2}{3}", Name, Path, MessageTyp, Crypted ? " | verschlüsselt" : "", Extesion);
            case "HTTP":
              return Name + " | Url=" + Server + " | User=" + User + " | Sender=" + Institute + (Crypted ? " | verschlüsselt" : "");
          }
        }
        else
          return ToString();
        return ToString();
      }
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the clone shares the same string instances as the
    /// original.
    /// </summary>
    public InboundArray Clone()
    {
      return (InboundArray)this.MemberwiseClone();
    }
    public string Suffix => "dlsx";
  }
}
