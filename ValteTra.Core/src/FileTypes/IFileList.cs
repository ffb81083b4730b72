using System.Collections;
using ValteTra.Core.Security.PGP;


namespace ValteTra.Core.FileTypes
{
    /// <summary>
    ///     Interface for all Outboundlink-files / All other files exept inboundlink!
    /// </summary>
    public interface IFileList
    {
        /// <summary>
        /// Untyped Hashtable: key and value types are not enforced, so every caller has to cast the
        /// entries and agree on what they hold.
        /// </summary>
        Hashtable Attachments { get; set; }
        byte[] ByteContent { get; set; }
        /// <summary>
        /// The lowercase member names belong to the contract, so renaming one breaks every
        /// implementer and caller.
        /// </summary>
        string content { get; set; }
        string cryptedContent { get; set; }
        string InboundNameComeFrom { get; set; }

        string MailFrom { get; set; }
        string MailTo { get; set; }
        string[] MetaData { get; set; }
        string name { get; set; }
        string Sender { get; set; }
        string Subject { get; set; }
        string Ward { get; set; }
        
        /// <summary>Es handelt sich um eine Optionale Bestellnummer</summary>
        string Ordernumber { get; set; }
        
        /// <summary>Es handelt sich um eine Optionale Bestellnummer des ausstellers</summary>
        string OrdernumberExtern { get; set; }

        /// <summary>Erweiterung für Bestellstatus</summary>
        string OrderStatus { get; set; }

        string GetUniqueHash();

        /// <summary>
        ///     Save the content (crypted / decrypted) / or provided attachments to a specified file
        /// </summary>
        /// <param name="absoluteFileName"></param>
        /// <param name="cryptedContentIfAvailable"></param>
        void SaveAsFile(string absoluteFileName, bool cryptedContentIfAvailable, bool overwriteExisting);
    }
}
