/*
 * Parses an LDT message line by line to fill an inbox entry: sender, priority, order number, sex,
 * a display name, counts of report records that become the subject, and the birth date. LDT 3
 * content, detected by LdtV3Merger, is read with a stack of open objects so that fields count only
 * inside the right object. Older content is read flat. The file list keeps the full text, no
 * attachments, and empty sender and ward, plus the raw text as cryptedContent when the inbound has
 * a key ring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Text;
using DLLanguage.Properties;
using ValteTra.Core;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.LDTMerge;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Core.Security.PGP;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class LdtFileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            // Holds the raw text only when the inbound has a key ring; otherwise it is empty and
            // cryptedContent is left untouched.
            string encryptedContent = DecryptFile(item.KeyRing, filename);
            IFileList file = new FileList();
            if (encryptedContent != "")
                file.cryptedContent = encryptedContent;
            string unencryptedContent = FileHandle.ReadFile(filename, LogSingleton.Instance);
            LogSingleton.Instance.Debug($"LDT Datei empfangen:\r\n{unencryptedContent}");
            InboxItem newInboxItem = new InboxItem();
            // Only "\n" splits lines, so a trailing "\r" stays in each value; the Trim calls below
            // remove it.
            string[] zeilen = unencryptedContent.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string satzArtInfo = "";

            int laborCount = 0;
            int lGCount = 0;
            int mikroBioCount = 0;
            int sonstigeCount = 0;

            string patient = "";
            string ageOrBirthday = "";
            // An exception, e.g. from a line shorter than seven characters or an 8003 with no open
            // object, ends parsing at that line but keeps what was read so far.
            try
            {
                if (LdtV3Merger.IsLdtV3(unencryptedContent))
                {
                    Stack<string> objektStack = new Stack<string>();

                    foreach (string zeile in zeilen)
                    {
                        // Each line is a three-digit length, a four-digit field id from offset 3,
                        // and the value from offset 7; for "0148310ABC" the id is 8310 and the
                        // value is ABC.
                        string feldkennung = zeile.Substring(3, 4);
                        string wert = zeile.Substring(7);

                        switch (feldkennung)
                        {
                            case "0203":
                                if (!objektStack.Contains("Obj_0022")) continue;
                                newInboxItem.Sender = wert.Trim();
                                break;
                            case "8501": // bedingt
                                // Kept unaltered here, but replaced by the trimmed 8501 field
                                // after parsing.
                                newInboxItem.Priority = wert;
                                break;
                            case "8310":
                                // The 8310 value serves as a fallback name; the 3101 and 3102
                                // values replace it after the loop.
                                newInboxItem.Name = wert.Trim();
                                newInboxItem.Ordernumber = wert.Trim();
                                break;
                            case "8311":
                                newInboxItem.Ordernumber = wert.Trim();
                                break;
                            case "8407":
                                newInboxItem.Sex = wert.Trim();
                                break;
                            case "8000":
                                // In LDT 3, only records of type 8205 are counted, and all of them
                                // as Labor reports.
                                if (wert.Trim() != "8205") continue;
                                laborCount++;
                                break;
                            case "8002":
                                // 8002 opens an object and 8003 closes the latest one. The
                                // conditions, Obj_0022 for the sender and Obj_0047 together with
                                // Obj_0045 for 3101 and 3102, test whether such an object is open
                                // anywhere in the stack.
                                objektStack.Push(wert.Trim());
                                continue;
                            case "8003":
                                objektStack.Pop();
                                continue;
                            case "3101":
                                if (!objektStack.Contains("Obj_0047")) continue;
                                if (!objektStack.Contains("Obj_0045")) continue;
                                patient = wert.Trim();
                                break;
                            case "3102":
                                if (objektStack.Contains("Obj_0047") &&
                                        objektStack.Contains("Obj_0045"))
                                {
                                    ageOrBirthday = wert.Trim();
                                }
                                break;
                        }
                    }
                }
                else
                {
                    foreach (string zeile in zeilen)
                    {
                        string feldkennung = zeile.Substring(3, 4);
                        string wert = zeile.Substring(7);

                        switch (feldkennung)
                        {
                            case "0203":
                                newInboxItem.Sender = wert.Trim();
                                break;
                            case "8501": // bedingt
                                newInboxItem.Priority = wert;
                                break;
                            case "8310":
                                newInboxItem.Name = wert.Trim();
                                newInboxItem.Ordernumber = wert.Trim();
                                break;
                            case "8311":
                                newInboxItem.Ordernumber = wert.Trim();
                                break;
                            case "8407":
                                newInboxItem.Sex = wert.Trim();
                                break;
                            case "8000":
                                {
                                    // Record types 8201 to 8204 feed the four counters that later
                                    // become the subject's report list.
                                    if (wert.Trim() == "8201")
                                    {
                                        laborCount++;
                                    }
                                    if (wert.Trim() == "8202")
                                    {
                                        lGCount++;
                                    }
                                    if (wert.Trim() == "8203")
                                    {
                                        mikroBioCount++;
                                    }
                                    if (wert.Trim() == "8204")
                                    {
                                        sonstigeCount++;
                                    }
                                }
                                break;
                            case "3101":
                                patient = wert.Trim();
                                break;
                            case "3102":
                                ageOrBirthday = wert.Trim();
                                break;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LogSingleton.Instance.Error(e, LogModule.MsgProc, item.Name);
            }

            newInboxItem.Readed = false;
            // Both parts empty gives a single space, which keeps the name from 8310; otherwise,
            // e.g., ageOrBirthday "A" and patient "B" give "A B".
            string fullname = ageOrBirthday + " " + patient;
            if (!String.IsNullOrWhiteSpace(fullname))
                newInboxItem.Name = fullname;

            // Each count adds a line with a plural "e" above one, e.g. laborCount 2 and lGCount 1
            // give "2 Labor-Berichte" and "1 LG-Bericht" on separate lines.
            if (laborCount > 0)
            {
                satzArtInfo += $"{Environment.NewLine}{laborCount} Labor-Bericht{(laborCount > 1 ? "e" : "")}";
            }
            if (lGCount > 0)
            {
                satzArtInfo += $"{Environment.NewLine}{lGCount} LG-Bericht{(lGCount > 1 ? "e" : "")}";
            }
            if (mikroBioCount > 0)
            {
                satzArtInfo += $"{Environment.NewLine}{mikroBioCount} Mikrobiologie-Bericht{(mikroBioCount > 1 ? "e" : "")}";
            }
            if (sonstigeCount > 0)
            {
                satzArtInfo += $"{Environment.NewLine}{sonstigeCount} Facharzt-Bericht{(sonstigeCount > 1 ? "e" : "")} \"Sonstige Einsenderpraxen\"";
            }
            // A failure at any step skips the rest of this block silently, e.g. a malformed 3103
            // value leaves Birthday unset while the subject stands.
            try
            {
                newInboxItem.InDate = DateTime.Now;
                newInboxItem.Priority = LdtLib.GetField("8501", unencryptedContent).Trim();
                newInboxItem.Attachments = false;
                newInboxItem.Subject = SubjectBuilder(newInboxItem, satzArtInfo, "",
                    laborCount + lGCount + mikroBioCount + sonstigeCount);

                string birthday = LdtLib.GetField("3103", unencryptedContent);
                if (!StringExtensions.IsNullOrWhiteSpace(birthday))
                {
                    // LDT3 writes the birthday as JJJJMMTT, LDT2 as TTMMJJJJ.
                    DateTime codeBirthday = LdtV3Merger.IsLdtV3(unencryptedContent) ? DateTime.ParseExact(birthday.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture) : new DateTime(Convert.ToInt32(birthday.Substring(4, 4)), Convert.ToInt32(birthday.Substring(2, 2)), Convert.ToInt32(birthday.Substring(0, 2)));
                    newInboxItem.Birthday = codeBirthday;
                }
            }
            catch (Exception)
            {
            }

            // The file list gets an empty attachment table and empty sender and ward, unlike the
            // inbox entry's parsed sender.
            file.Attachments = new Hashtable();
            file.content = unencryptedContent;
            file.name = filename;
            file.Sender = "";
            file.Ward = "";

            AbstractFileHandlerArgument result = new AbstractFileHandlerArgument();
            result.FileListItem = file;
            result.InboxItem = newInboxItem;

            return result;

        }

        /// <summary>
        /// With exactly one report, order number and name lead the subject, and the report list
        /// follows after " - " with line breaks turned into commas; e.g. one Labor record, order
        /// 123 and name "A B" give "123 A B - 1 Labor-Bericht". With several reports, order and
        /// name are left out. With no counted records, the localized SUBJECT_NEW_LDT text formatted
        /// with sender is used instead.
        /// </summary>
        private string SubjectBuilder(InboxItem inboxItem, string satzArtInfo, string sender, int reportCount)
        {
            StringBuilder subjectBuilder = new StringBuilder();
            if (reportCount == 1 && !String.IsNullOrEmpty(inboxItem.Ordernumber))
                subjectBuilder.AppendFormat("{0}", inboxItem.Ordernumber);
            if (reportCount == 1 && !String.IsNullOrWhiteSpace(inboxItem.Name))
                subjectBuilder.AppendFormat("{0}{1}", (subjectBuilder.Length > 0 ? " " : ""), inboxItem.Name);
            if (satzArtInfo.Length > 0)
            {
                if (subjectBuilder.Length > 0)
                {
                    subjectBuilder.Append(" - ");
                }
                subjectBuilder.AppendFormat("{0}", satzArtInfo.Trim().Replace(Environment.NewLine, ", "));
            }
            else
                subjectBuilder.AppendFormat(@"{0}", string.Format(DLLanguage.Properties.Resources.SUBJECT_NEW_LDT + (satzArtInfo.Length > 0 ? "\r\nInhalt:" : "") + satzArtInfo, sender));

            return subjectBuilder.ToString();
        }
    }
}
