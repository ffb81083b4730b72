/*
 * Writes an outbound message to a filesystem target, with the handler chosen by the item's message
 * type. Execute only lets through types from the accepted list, and DoAction sends each one to its
 * handler. Every handler calls the shared existence check before writing, and that check may move
 * the message to the temporary export queue so the handler returns MoveToTmpexportQue. Otherwise
 * the content is written either plainly or through the PGP handle when a key ring is set, and some
 * handlers add side files such as a semaphore, an .access script or JSON. On success the queue
 * entry is removed with DeleteFileFromTmpExportQue, and the barcode handlers delete their
 * temp-directory copy after scanning.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Messenger.Core.Security.PGP;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Newtonsoft.Json;
using Vintasoft.Barcode;

namespace ValteTra.Core.MessageProcessor.Export
{
    public class FileExport : AExport
    {
        /// <summary>
        /// Reports the Path member of EnumMessageProcessorExportModule as text, which is the way
        /// name this exporter answers to.
        /// </summary>
        public override string GetMessageProcessorExportWay() => EnumMessageProcessorExportModule.Path.ToString();

        /// <summary>
        /// CanHandleMessageType matches against this list exactly and case-sensitively, and a new
        /// array is built on each access. Every entry needs a case in DoAction, otherwise it falls
        /// to the default branch and fails.
        /// </summary>
        public string[] AssignedMessageTypes => new string[]
        {
            "File", "DL-Webserver", "DL-Webserver-Mobile", "HL7-To-PDF", "Barcode-Filename", "Barcode-JSON", "Barcode-Split", "LDT-Merge"
        };

        public override EnumExportReturnStatus Execute(DlLizenz lizenz, DlAppConfig configuration, BaseInOutboundItem outboundItem, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // An unlisted type only logs an error and returns Success, so it is neither written
            // nor sent to the temporary export queue.
            if (CanHandleMessageType(outboundItem.MessageTyp))
            {
                return DoAction(configuration, outboundItem, filelist, tmpExportQueArgument);
            }

            LogSingleton.Instance.Error("can't handle message type=" + outboundItem.MessageTyp + " as itemway=" + outboundItem.Way, LogModule.MsgProc);
            return EnumExportReturnStatus.Success;
        }

        //===============================================================================================================================
        public bool CanHandleMessageType(string messageType)
        {
            // string.Equals is ordinal here, so "file" does not match "File", and a null
            // messageType gives false.
            foreach (string allowedMessageType in AssignedMessageTypes)
            {
                if (allowedMessageType.Equals(messageType))
                { return true; }
            }
            return false;
        }
        //===============================================================================================================================
        public EnumExportReturnStatus DoAction(DlAppConfig barcodeConfig, BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // Through Execute only listed types arrive here. The default branch applies when
            // DoAction is called directly with another type. barcodeConfig is used only by the
            // three barcode handlers.
            switch (item.MessageTyp)
            {
                case "DL-Webserver":
                    return HandleDlWebserver(item, filelist, tmpExportQueArgument);

                case "LDT-Merge":
                case "File":
                    return HandleFile(item, filelist, tmpExportQueArgument);

                case "DL-Webserver-Mobile":
                    return HandleDlWebserverMobile(item, filelist, tmpExportQueArgument);

                case "HL7-To-PDF":
                    return HandleHl7ToPdf(item, filelist, tmpExportQueArgument);

                case "Barcode-Filename":
                    return HandleBarcodeFilename(barcodeConfig, item, filelist, tmpExportQueArgument);

                case "Barcode-JSON":
                    return HandleBarcodeJson(barcodeConfig, item, filelist, tmpExportQueArgument);

                case "Barcode-Split":
                    return HandleBarcodeSplit(barcodeConfig, item, filelist, tmpExportQueArgument);

                default:
                    LogSingleton.Instance.Error("Unknown Message-Type: " + item.MessageTyp, LogModule.MsgProc);
                    return EnumExportReturnStatus.Failed;
            }
        }
        //===============================================================================================================================
        private bool IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(string targetDirectory, BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // A true result means the message is already in the temporary export queue and the
            // caller must return MoveToTmpexportQue, while false lets the caller write. A missing
            // directory diverts the message even when overwriting is allowed.
            if (!Directory.Exists(targetDirectory))
            {
                // if the target directory doesn't exist, move the file to the tmp-export-queue.
                MoveToTmpExportQue(item, filelist, tmpExportQueArgument, "directory '" + targetDirectory + "' not found");
                return true;
            }

            // Only the exact text "True" allows overwriting. Values such as "true" or "TRUE" still
            // go through the existence check below.
            if (!string.IsNullOrEmpty(item.Overwrite) && item.Overwrite == "True")
                return false;

            // Only the file-name part of filelist.name is tested. For Barcode-Filename,
            // Barcode-JSON and DL-Webserver-Mobile the file finally written has a different name,
            // so this test looks at the incoming name.
            if (File.Exists(targetDirectory + "/" + Path.GetFileName(filelist.name)))
            {
                MoveToTmpExportQue(item, filelist, tmpExportQueArgument, "file already exists");
                return true;
            }
            return false;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleFile(BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            AGpgHandle gpgWorks = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

            string outPath = item.Path;
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(item.Path, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            LogSingleton.Instance.Info(filelist.name + " -> OUT: (Path: " + item.Path + ")", LogModule.MsgProc);
            // With a key ring, the PGP handle writes into outPath itself. Otherwise the trimmed
            // content is written under the incoming file name.
            if (item.KeyRing.Length > 0)
            {
                gpgWorks.WriteFile(item.KeyRing, filelist, outPath);
            }
            else
            {
                FileHandle.WriteFile(outPath + "/" + Path.GetFileName(filelist.name), filelist.content.Trim(), LogSingleton.Instance);
            }

            // The marker is written after the data file, so it appears only once the data write
            // has returned.
            WriteSemaphore(item, filelist);

            // The queue entry is removed last, so an exception in any earlier step leaves it in
            // the temporary export queue.
            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private void WriteSemaphore(BaseInOutboundItem item, IFileList filelist)
        {
            // Semaphore holds an extension pattern, and leading '*' and '.' are stripped so
            // "*.ok", ".ok" and "ok" all give "ok". For example, "order.hl7" with "*.ok" creates
            // an empty "order.ok" in item.Path. An empty or blank setting writes no marker.
            string semaphore = item.Semaphore ?? "";
            semaphore = semaphore.TrimStart('*', '.').Trim();
            if (string.IsNullOrWhiteSpace(semaphore))
                return;
            string fname = Path.Combine(item.Path, Path.GetFileNameWithoutExtension(filelist.name) + "." + semaphore);
            LogSingleton.Instance.Info(filelist.name + " -> OUT: (Semaphore: " + fname + ")", LogModule.MsgProc);
            File.WriteAllText(fname, "");
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleDlWebserver(BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            AGpgHandle gpgWorks = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
            // The subdirectory is "Sender_Ward" when both are set and item.Ward is not "*". It is
            // just the sender when the ward is empty or item.Ward is "*", and just the ward when
            // the sender is empty. Example: sender "LAB1", ward "ICU" and item.Ward "ICU" give
            // "LAB1_ICU". With both empty, the output goes straight into item.Path.
            string tmpDlWebserverDir = "";
            if (filelist.Sender != "")
            { tmpDlWebserverDir += filelist.Sender; }
            if (filelist.Sender != "" && filelist.Ward != "" && item.Ward != "*")
            { tmpDlWebserverDir += "_"; }
            if (filelist.Ward != "" && item.Ward != "*")
            { tmpDlWebserverDir += filelist.Ward; }
            string outputFile = item.Path + "/" + tmpDlWebserverDir;

            try
            {
                // A failed create is only logged. The check below then finds no directory and
                // moves the message to the queue.
                if (!Directory.Exists(outputFile))
                { Directory.CreateDirectory(outputFile); }
            }
            catch (Exception)
            {
                LogSingleton.Instance.Error("can't create directory " + outputFile, LogModule.MsgProc);
            }

            // Check if folder is existing otherwise move file to tmpexportque folder
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(outputFile, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            // Folder is existing - write file
            LogSingleton.Instance.Info("\t-> OUT: DL-Webserver (" + filelist.name + ") -->" + outputFile, LogModule.MsgProc);

            // An encrypted write goes through the PGP handle into the subdirectory. Unlike
            // HandleFile, the plain branch does not trim the content.
            if (item.KeyRing.Length > 0)
            {
                gpgWorks.WriteFile(item.KeyRing, filelist, outputFile);
            }
            else
            {
                FileHandle.WriteFile(outputFile + "/" + Path.GetFileName(filelist.name), filelist.content, LogSingleton.Instance);
            }
            // The .access file is a PHP snippet holding user and password. Backslashes and single
            // quotes in the password are escaped so it stays inside the single-quoted literal, for
            // example it's becomes 'it\'s'. A null password becomes empty, and the file is
            // rewritten on every export to this directory.
            string webContent = "<?PHP\n$u=\"" + item.User + "\";\n$p='" + (item.Password ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "';\n?>";
            FileHandle.WriteFile(outputFile + "/" + ".access", webContent, LogSingleton.Instance);

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleDlWebserverMobile(BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // Each user gets a subdirectory under item.Path, so the existence check and the output
            // both apply per user.
            string dlWebserverMobileTmpSubDir = item.User; // subdir is the logged in user himself
            string outputFile = item.Path + "/" + dlWebserverMobileTmpSubDir;

            try
            {
                if (!Directory.Exists(outputFile))
                { Directory.CreateDirectory(outputFile); }
            }
            catch (Exception)
            {
                LogSingleton.Instance.Error("can't create directory " + outputFile, LogModule.MsgProc);
            }

            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(outputFile, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            // Folder is existing - write file
            LogSingleton.Instance.Info("\t-> OUT: DL-Webserver-Mobile, PATH: " + outputFile, LogModule.MsgProc);

            // The key is the first 24 characters of the MD5 text of user, a constant string and
            // password joined together. The same credentials therefore always give the same key.
            CryptSmartphone encryptor = new CryptSmartphone(Md5Helper.GetMd5(item.User + "<SALT_PLACEHOLDER>" + item.Password).Substring(0, 24));

            StringBuilder hl7 = new StringBuilder();
            // Each entry maps an XML tag to an HL7 segment and two positions for GetHL7. For
            // example, Firstname and Lastname both read PID field 5, at sub-positions 1 and 0. The
            // list order is the tag order in the metadata.
            var hl7XmLmetaDatas = new System.Collections.Generic.List<DlWebserverMobileXmlMeta>
            {
                new DlWebserverMobileXmlMeta("Pato", "OBX", 8, 0),
                new DlWebserverMobileXmlMeta("Firstname", "PID", 5, 1),
                new DlWebserverMobileXmlMeta("Lastname", "PID", 5, 0),
                new DlWebserverMobileXmlMeta("Birthday", "PID", 7, 0),
                new DlWebserverMobileXmlMeta("Sex", "PID", 8, 0),
                new DlWebserverMobileXmlMeta("Ordernumber", "ORC", 2, 0),
                new DlWebserverMobileXmlMeta("OrdernumberExtern", "ORC", 3, 0),
                new DlWebserverMobileXmlMeta("Priority", "ORC", 7, 5),
                new DlWebserverMobileXmlMeta("Labfl", "ORC", 5, 0),
                new DlWebserverMobileXmlMeta("Laboratory", "MSH", 2, 0),
                new DlWebserverMobileXmlMeta("LaboratorySub", "MSH", 2, 2)
            };

            Hl7Lib lb = new Hl7Lib(filelist.content);
            // InDate is the local export time in yyyyMMddHHmmss form, not a value from the
            // message.
            hl7.AppendFormat("\t\t<{0}>{1}</{0}>\r\n", "InDate", DateTime.Now.ToString("yyyyMMddHHmmss"));
            foreach (DlWebserverMobileXmlMeta meta in hl7XmLmetaDatas)
            {
                // A field GetHL7 cannot read is skipped, so its tag is missing instead of the
                // export failing.
                try
                {
                    string content = string.Format("\t\t<{0}>{1}</{0}>\r\n", meta.XmlTagName, lb.GetHL7(meta.SegmentName, meta.Pos1, meta.Pos2));
                    hl7.Append(content);
                }
                catch (Exception)
                { /* ignore */ }
            }

            string name = Path.GetFileNameWithoutExtension(filelist.name);
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\r\n");
            xml.Append("<Order>\r\n");
            // The whole tag block is UTF-8 encoded and encrypted, and its Base64 text is wrapped
            // at 80 characters. The XML therefore carries no field values in plain text.
            xml.Append("\t<Metadata>\r\n" + WordWrap.Wrap(encryptor.EncryptToBase64(Encoding.UTF8.GetBytes(hl7.ToString())), 80) + "</Metadata>\r\n");
            // Attachment values are Base64. Each is decoded and then encrypted again. The type is
            // the upper-case extension without its dot ("report.pdf" gives "PDF"), and the id is
            // the MD5 of the encrypted text. A null value becomes an empty document, while invalid
            // Base64 throws before the XML is written.
            foreach (string key in filelist.Attachments.Keys)
            {
                string value = encryptor.EncryptToBase64(Convert.FromBase64String(filelist.Attachments[key] + ""));
                string row = "\r\n\t\t<Name>" + System.Security.SecurityElement.Escape(key) + "</Name>\r\n\t\t<ContentB64>" + WordWrap.Wrap(value, 80) + "</ContentB64>";
                xml.AppendFormat("\t<Document type=\"{0}\" id=\"{2}\">{1}\r\n\t</Document>\r\n", System.Security.SecurityElement.Escape(Path.GetExtension(key).ToUpperInvariant().Replace(".", "")), row, Md5Helper.GetMd5(value));
            }
            xml.Append("</Order>\r\n");
            // The XML takes the incoming base name plus ".xml". The incoming content itself is not
            // written, only its metadata and attachments.
            File.WriteAllText(outputFile + "/" + name + ".xml", xml.ToString());

            // Unlike DL-Webserver, this .access file stores the MD5 of the password instead of the
            // password.
            string accessFileContent = "<?PHP\n$u=\"" + item.User + "\";\n$p='" + Md5Helper.GetMd5(item.Password) + "';\n?>";

            FileHandle.WriteFile(outputFile + "/" + ".access", accessFileContent, LogSingleton.Instance);
            LogSingleton.Instance.Info("\t-> OUT: DL-Webserver-Mobile, write .access file", LogModule.MsgProc);

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleHl7ToPdf(BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            AGpgHandle gpgWorks = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

            string outputDirectory = item.Path;
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(item.Path, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            LogSingleton.Instance.Info(filelist.name + " -> OUT: (Path: " + item.Path + ")", LogModule.MsgProc);

            // With a key ring, the plain file is written first and then encrypted in place by
            // path, and no extraction runs.
            if (item.KeyRing.Length > 0)
            {
                FileHandle.WriteFile(outputDirectory + "/" + Path.GetFileName(filelist.name), filelist.content, LogSingleton.Instance);
                gpgWorks.WriteFile(item.KeyRing, outputDirectory + "/" + Path.GetFileName(filelist.name));
            }
            else
            {
                // ExtractAllDocuments defaults to "false", which makes onlyLdt true. bool.Parse
                // accepts only true or false in any letter case and throws on anything else.
                bool onlyLdt = !bool.Parse(item.GetOption("ExtractAllDocuments", "false"));
                FileHandle.WriteFile(outputDirectory + "/" + Path.GetFileName(filelist.name), filelist.content, LogSingleton.Instance);

                // Extraction works on the file just written in the output directory, so it must
                // follow the write.
                Hl7Lib.Extract(outputDirectory + "/" + Path.GetFileName(filelist.name), true, 0, false, false, onlyLdt);
            }

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleBarcodeFilename(DlAppConfig barcodeConfig, BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(item.Path, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            // The content is staged under its own name in the temp directory so the scanner can
            // read it from disk. A file of the same name already there is overwritten.
            string tmpPdf = Path.Combine(MDirectories.Tmp, Path.GetFileName(filelist.name));
            string fileExtension = Path.GetExtension(tmpPdf);
            File.WriteAllText(tmpPdf, filelist.content, Encoding.Default);
            // A BarcodeTypes value on the item replaces the app-wide barcode type selection, which
            // is used only when it is empty.
            BarcodeType barcodeTypes = barcodeConfig.GetBarcodeTypeByConfig();
            if (!string.IsNullOrEmpty(item.BarcodeTypes))
            {
                barcodeTypes = BarcodeScanLib.BarcodeTypesByString(item.BarcodeTypes);
            }
            //===========================================================================================================================
            var barcodes = BarcodeScanResult.GetBarcodes(BarcodeScanLib.ReadBarcodeData(tmpPdf, barcodeTypes, barcodeConfig.BARCODE_SCANINTERVAL));
            // Finding no barcodes is not an error. The name part below stays empty and the file is
            // still written.
            if (!barcodes.Any())
            {
                LogSingleton.Instance.Debug("no barcodes found in file '" + filelist.name + "'", LogModule.BcRename);
            }

            // *** Alle Array-Elemente unserer Barcodeliste auslesen und zu einem String zusammenbauen:
            var mergedBarcodes = barcodes.Select(barcode => barcode.Value).ToList().Distinct().ToList();
            StringBuilder barcodeNames = new StringBuilder();
            for (int i = 0; i < mergedBarcodes.Count; i++)
            {
                if (i == 0)
                {
                    barcodeNames.Append(mergedBarcodes[i]);
                }
                else
                {
                    barcodeNames.AppendFormat("_{0}", mergedBarcodes[i]);
                }
            }

            //*** Entferne alle ungültigen Zeichen im Namen, da diese nicht als Filename verwendet werden dürfen
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                // Each character that a file name cannot hold becomes '_', so "12/34" becomes
                // "12_34".
                barcodeNames = new StringBuilder(barcodeNames.ToString().Replace(invalidChar, '_'));
            }

            // A UTC FILETIME timestamp keeps apart files with the same barcodes. With no barcodes,
            // the name starts with "_" followed by the timestamp and the original extension.
            string barcodeName = $"{barcodeNames}_{DateTime.Now.ToFileTimeUtc()}{fileExtension}";
            string outFile = item.Path + "/" + barcodeName;
            LogSingleton.Instance.Info("rename " + filelist.name + " to " + barcodeName, LogModule.BcRename);
            LogSingleton.Instance.Info("write file '" + outFile + "'", LogModule.BcRename);

            // The trimmed message content is written, not the temp copy, and the temp copy is
            // deleted only after this write.
            FileHandle.WriteFile(outFile, filelist.content.Trim(), LogSingleton.Instance);
            File.Delete(tmpPdf);

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleBarcodeJson(DlAppConfig barcodeConfig, BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // The check uses the incoming name, while the written name always gets a timestamp
            // added below.
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(item.Path, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            string tmpPdf = Path.Combine(MDirectories.Tmp, Path.GetFileName(filelist.name));
            string fileExtension = Path.GetExtension(tmpPdf);
            File.WriteAllText(tmpPdf, filelist.content, Encoding.Default);
            BarcodeType barcodeTypes = barcodeConfig.GetBarcodeTypeByConfig();
            if (!string.IsNullOrEmpty(item.BarcodeTypes))
            {
                barcodeTypes = BarcodeScanLib.BarcodeTypesByString(item.BarcodeTypes);
            }
            //===========================================================================================================================
            // Fetch barcodes of current file.
            var barcodes = BarcodeScanResult.GetBarcodes(BarcodeScanLib.ReadBarcodeData(tmpPdf, barcodeTypes, barcodeConfig.BARCODE_SCANINTERVAL)).ToList();

            // Print message when nothing was found.
            if (!barcodes.Any())
            {
                LogSingleton.Instance.Debug("no barcodes found in file '" + filelist.name + "'", LogModule.BcRename);
            }

            // Conversion to internal typed barcode objects.
            var jsonDataList = barcodes.Select(barcode => new BarcodeJsonObject
            {
                Quality = barcode.ReadingQuality,
                Data = barcode.Value,
                Type = barcode.BarcodeType.ToString(),
                Engine = barcode.Engine.ToString()
            }).ToList();

            // Remove entries with duplicate value to remove barcodes found by different engines.
            var jsonDataListDistinct = jsonDataList.OrderBy(p => p.Data).ThenByDescending(p => p.Quality).GroupBy(p => p.Data).Select(p => p.FirstOrDefault()).ToList();

            // Sorting by Quality descending before grouping keeps the best read for each value.
            // For example, "X" read at 70 and at 90 keeps only the 90 entry. The before and after
            // lists are logged only when something was removed.
            if (jsonDataList.Count > jsonDataListDistinct.Count)
            {
                LogSingleton.Instance.Verbose($"remove duplicate entries from scan results\nBefore: {JsonConvert.SerializeObject(jsonDataList)}\nAfter: {JsonConvert.SerializeObject(jsonDataListDistinct)}", LogModule.Global);
            }

            // The full incoming name keeps its extension and gets the timestamp and the extension
            // again, so "scan.pdf" becomes "scan.pdf_<time>.pdf", with the JSON next to it as that
            // name plus ".json".
            string barcodeName = $"{Path.GetFileName(filelist.name)}_{DateTime.Now.ToFileTimeUtc()}{fileExtension}";
            string outFile = item.Path + "/" + barcodeName;
            LogSingleton.Instance.Info("rename " + filelist.name + " to " + barcodeName, LogModule.BcRename);
            LogSingleton.Instance.Info("write file '" + outFile + "'", LogModule.BcRename);
            FileHandle.WriteFile(outFile, filelist.content.Trim(), LogSingleton.Instance);

            //===========================================================================================================================
            // write json file
            string json = JsonConvert.SerializeObject(jsonDataListDistinct);
            {
                LogSingleton.Instance.Info("write file '" + outFile + ".json'", LogModule.BcRename);
                FileHandle.WriteFile(outFile + ".json", json, LogSingleton.Instance);
            }

            // The temp copy is removed only after both the data and JSON writes have returned.
            File.Delete(tmpPdf);

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
        //===============================================================================================================================
        private EnumExportReturnStatus HandleBarcodeSplit(DlAppConfig barcodeConfig, BaseInOutboundItem item, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            if (IfFileExistsInOutDirOrOutDirNotExists_MoveToTmpExportQue(item.Path, item, filelist, tmpExportQueArgument))
                return EnumExportReturnStatus.MoveToTmpexportQue;

            BarcodeType barcodeTypes = barcodeConfig.GetBarcodeTypeByConfig();
            if (!string.IsNullOrEmpty(item.BarcodeTypes))
            {
                barcodeTypes = BarcodeScanLib.BarcodeTypesByString(item.BarcodeTypes);
            }

            //===========================================================================================================================
            string tmpPdf = Path.Combine(MDirectories.Tmp, Path.GetFileName(filelist.name));
            File.WriteAllText(tmpPdf, filelist.content, Encoding.Default);
            // PdfSplit writes its results into item.Path itself, and this handler never writes the
            // whole document there. The BarcodePattern option defaults to empty and is passed on
            // unchanged.
            BarcodeScanLib.PdfSplit(item.Path, tmpPdf, barcodeTypes, barcodeConfig.BARCODE_SCANINTERVAL, item.GetOption("BarcodePattern", ""));
            File.Delete(tmpPdf);

            DeleteFileFromTmpExportQue(tmpExportQueArgument);
            return EnumExportReturnStatus.Success;
        }
    }
}
