/*
 * Reads fields from an HL7 message held in memory and pulls embedded base64 documents out of HL7
 * files on disk. The instance methods split the stored message into segments on carriage returns,
 * each segment into fields on '|' and fields into components on '^'; GetFiles gathers the pieces
 * of each DOCUMENT segment into a table keyed by document name. The static Extract and ExtractV2
 * read a file line by line and collect document pieces by name in first-seen order. They write the
 * decoded bytes next to the source file through GetDocumentPath, and can rewrite the file without
 * its document lines or delete it. ExtractV2 differs mainly in adding a report-type prefix to each
 * document name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ValteTra.Core.Logging;

namespace ValteTra.Core.FileTypes
{
    public class Hl7Lib
    {
        private Hashtable _files;

        /// <summary>
        /// Raw message text given to the constructor; every instance method splits it again on each
        /// call, so nothing is cached between calls.
        /// </summary>
        private string Hl7 { get; set; }


        public Hl7Lib(string hl7Message)
        {
            Hl7 = hl7Message;
            _files = new Hashtable();
        }

        /// <summary>
		/// Get Value of an HL7-Segment.
		/// </summary>
		/// <param name="seg">Segment ID</param>
		/// <param name="pos1">Position of the Segment</param>
		/// <returns>Segment and/or Subsegment of an HL7 Segment</returns>
		public string GetHl7(string seg, int pos1)
        {
            // Asks GetHL7 for component 0, so a field such as "Doe^John" yields "Doe", while a
            // field without '^' comes back whole.
            return GetHL7(seg, pos1, 0);
        }

        /// <summary>
        /// Returns true at the first segment whose name field equals searchSegment and whose field
        /// at iSubsegment is neither empty nor flagForNoPato once trimmed and upper-cased. Because
        /// the value is upper-cased before the comparison, flagForNoPato only matches when it is
        /// passed in upper case. An exception raised in any segment, such as an index past its last
        /// field, ends the whole search with false.
        /// </summary>
        public bool HasPatoContent(string searchSegment, int iSubsegment, string flagForNoPato)
        {
            try
            {
	            var arrLine = Hl7.Split('\x0d');
                foreach (var line in arrLine)
                {
	                var l = line.Split('|');
                    if (l[0] == searchSegment)
                    {
	                    var val = l[iSubsegment].Trim().ToUpperInvariant();
                        if (val != null && val != "" && val != flagForNoPato)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns an empty table for an empty message; otherwise returns one entry per document
        /// name, holding that document's joined data.
        /// </summary>
        public Hashtable GetFiles()
        {
            if (Hl7 == "")
            {
                return new Hashtable();
            }

            var documentName = "";
            var documentData = "";
            var arrLine = Hl7.Split('\x0d');
            Hashtable hashtable = new Hashtable();
            for (var i = 0; i < arrLine.Length; i++)
            {
                var sLine = arrLine[i];
                if (sLine.Length == 0)
                {
                    continue;
                }
                // A segment counts only if it has at least six fields and field 3 is exactly
                // "DOCUMENT"; the segment name is not checked. Field 5 needs at least five '^'
                // components, with component 2 taken as the name and component 4 as the data.
                var seg = sLine.Split('|');
                if (seg.Length < 6)
                {
                    continue;
                }

                if (seg[3] != "DOCUMENT")
                {
                    continue;
                }

                var components = seg[5].Split('^');
                if (components.Length <= 4)
                {
                    continue;
                }
                documentName = components[2];
                documentData = components[4];
                // The Hashtable indexer gives null for a new key, and object + string treats null
                // as empty, so the first piece starts the entry and later pieces are appended in
                // message order. For example, "ab" followed by "cd" under "x.pdf" gives "abcd".
                hashtable[documentName] += documentData;
            }
            return hashtable;
        }

        /// <summary>
        /// Get Value of an HL7-Segment.
        /// </summary>
        /// <param name="seg">Segment ID</param>
        /// <param name="pos1">Position of the Segment</param>
        /// <param name="pos2">Position of the SubSegment</param>
        /// <returns>Segment and/or Subsegment of an HL7 Segment</returns>
        public string GetHL7(string seg, int pos1, int pos2)
        {

            string[] arrLine = Hl7.Split('\x0d');

            foreach (var line in arrLine)
            {
                var l = line.Split('|');

                // Trimming matters because splitting "\r\n" text on '\r' leaves a leading '\n' on
                // every later segment, which would otherwise stop the name from matching.
                if (l[0].Trim() == seg)
                {
                    // Make sure that the Segment has a subSegment
                    if (l.Length - 1 < pos1)
                    {
                        return "";
                    }

                    // Make sure the element has a sub element
                    var element = l[pos1].Split('^');
                    if (element.Length < pos2)
                    {
                        return "";
                    }

                    // Check if the requested sub-sub-segment exists, else return only sub-segment
                    if (element.Length <= pos2)
                    {
                        return l[pos1];
                    }
                    return element[pos2];
                }
            }
            return "";
        }

        /// <summary>
        /// Writes the documents embedded in an HL7 file into the file's folder. A
        /// documentExcludeIndex above 0 writes only the document at that 1-based position, and 0 or
        /// less writes all of them. excludeFromOrigin rewrites the file without its document lines,
        /// and removePv1 also drops PV1 lines from that rewrite. removeHl7 runs last, so it deletes
        /// the file even after a rewrite. The method returns true on completion; any failure
        /// surfaces as an exception.
        /// </summary>
        public static bool Extract(string filename, bool excludeFromOrigin, int documentExcludeIndex, bool removePv1, bool removeHl7, bool extractWithSameName)
        {
            var root = Path.GetDirectoryName(filename);
            var orderFileName = Path.GetFileName(filename);

            if (!File.Exists(filename))
            {
                throw new Exception("Error: could not found file " + filename);
            }

            LogSingleton.Instance.Debug($"ExtractFromHL7({filename},excludeFromOrigin:{excludeFromOrigin},documentExcludeIndex:{documentExcludeIndex},removePV1:{removePv1}, removeHL7: {removeHl7})");
            //Read original hL7-File
            var tempContent = string.Empty;
            var hashtable = new Hashtable();
            // Matches "OBX|<set id>|ED|DOCUMENT|" anywhere in a line, then an optional numeric
            // sub-id field. Group 2 captures the next field up to the first character outside
            // letters, digits, space and = + / . ^ _ - &, so a '|' ends it. That set covers the
            // base64 alphabet together with the '^' and '&' separators.
            var r = new Regex("(OBX\\|[0-9]+\\|ED\\|DOCUMENT\\|)[0-9]*\\|([ 0-9a-zA-Z=+/\\.\\^_\\-&]*)");

            //2. Read Order-File
            var entireHL7File = File.ReadAllLines(filename, Encoding.Default);

            // Document names in first-seen order; documentExcludeIndex counts positions in this
            // list, and the hashtable holds each name's joined data.
            var extractedHL7File = new List<string>();

            //1. Find base64Strings to create as Files
            foreach (var lineInHL7File in entireHL7File)
            {
                var match = r.Match(lineInHL7File);
                if (match.Success)
                {
                    // A matching DOCUMENT line never reaches the rewritten file, even when its
                    // captured field is blank and nothing is taken from it.
                    if (match.Groups[2].Value.Trim() != "")
                    {
                        var filenameAndExtension = match.Groups[2].Value.Split(new[] { "^" }, StringSplitOptions.None);

                        // A repeated name is not added again, so a document split over several OBX
                        // segments is written once, from all of its pieces joined.
                        if (!extractedHL7File.Contains(filenameAndExtension[2]))
                        {
                            extractedHL7File.Add(filenameAndExtension[2]);
                        }

                        hashtable[filenameAndExtension[2]] += filenameAndExtension[4];
                    }
                }
                else if (excludeFromOrigin)
                {
                    //field not found, add to outputContent
                    if (removePv1 && lineInHL7File.StartsWith("PV1"))
                    {
                        LogSingleton.Instance.Debug("skip PV1 segment");
                    }
                    else
                    {
                        // Only lines that do not match are kept, and only when the file will be
                        // rewritten; each gets "\r", the HL7 segment terminator.
                        tempContent += lineInHL7File + "\r";
                    }
                }
            }

            // 1-based position of the current name; it advances only on the documentExcludeIndex >
            // 0 path.
            var documentCurrentIndex = 1;
            var sameNameFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var extractFilename in extractedHL7File)
            {
                //3. Save all Files extracted from Order-File
                if (documentExcludeIndex > 0)
                {
                    // With documentExcludeIndex 2 and names [a.pdf, b.pdf, c.pdf], the
                    // post-increment compares against 1, 2 and 3 in turn, so only b.pdf is
                    // written. That document keeps its embedded name, and extractWithSameName is
                    // not consulted on this path.
                    if (documentExcludeIndex == documentCurrentIndex++)
                    {
                        // Convert.FromBase64String throws FormatException when the joined pieces
                        // are not valid base64, which ends the method before the rewrite and
                        // delete steps.
                        File.WriteAllBytes(GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));
                        continue;
                    }
                }
                else
                {
                    if (documentExcludeIndex <= 0)
                    {
                        var ext = Path.GetExtension(extractFilename);
                        var orderExtension = Path.GetExtension(orderFileName);
                        // take extension from xml document contained in the hl7
                        if (extractWithSameName)
                        {
                            // The order name without its extension plus the embedded extension:
                            // "order.hl7" with "result.pdf" gives "order.pdf". A further document
                            // of the same type keeps its embedded name rather than overwrite it.
                            var newFilename = (orderExtension == "" ? orderFileName : orderFileName.Replace(orderExtension, "")) + ext;
                            // sameNameFiles.Add returns false for a name already produced,
                            // compared without regard to case, and a later document then goes to
                            // GetDocumentPath under its own name. The first target is built
                            // directly from the order file's name.
                            File.WriteAllBytes(sameNameFiles.Add(newFilename) ? root + "\\" + newFilename : GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));   
                        }
                        else
                        {
                            File.WriteAllBytes(GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));
                        }
                    }
                }
            }

            //5. Write new HL7-File
            if (excludeFromOrigin)
            {
                LogSingleton.Instance.Debug("override existing file " + filename);
                File.WriteAllText(filename, tempContent, Encoding.Default);
            }

            if (removeHl7)
            {
                LogSingleton.Instance.Debug("delete original hl7 file: " + filename);
                File.Delete(filename);
            }

            return true;
        }

        /// <summary>
        /// Joins root and documentName with a backslash and throws when the resolved full path lies
        /// outside root, so a name such as "..\x.pdf" is refused. The comparison uses root with a
        /// trailing separator, which also refuses a sibling folder whose name merely begins with
        /// root's name.
        /// </summary>
        private static string GetDocumentPath(string root, string documentName)
        {
            var path = root + "\\" + documentName;
            var baseDirectory = Path.GetFullPath(root + "\\");
            if (!Path.GetFullPath(path).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Error: invalid document file name " + documentName);
            }
            return path;
        }

        /// <summary>
        /// Follows the same steps as Extract. The difference is that each document name gets a
        /// prefix taken from component 3 of the captured field, and the data is stored under that
        /// prefixed name.
        /// </summary>
        public static bool ExtractV2(string filename, bool excludeFromOrigin, int documentExcludeIndex, bool removePv1, bool removeHl7, bool extractWithSameName)
        {
            var root = Path.GetDirectoryName(filename);
            var orderFileName = Path.GetFileName(filename);

            if (!File.Exists(filename))
            {
                throw new Exception("Error: could not found file " + filename);
            }

            LogSingleton.Instance.Debug($"ExtractFromHL7({filename},excludeFromOrigin:{excludeFromOrigin},documentExcludeIndex:{documentExcludeIndex},removePV1:{removePv1}, removeHL7: {removeHl7})");
            //Read original hL7-File
            var tempContent = string.Empty;
            var hashtable = new Hashtable();
            var r = new Regex("(OBX\\|[0-9]+\\|ED\\|DOCUMENT\\|)[0-9]*\\|([ 0-9a-zA-Z=+/\\.\\^_\\-&]*)");

            //2. Read Order-File
            var entireHL7File = File.ReadAllLines(filename, Encoding.Default);

            var extractedHL7File = new List<string>();

            //1. Find base64Strings to create as Files
            foreach (var lineInHL7File in entireHL7File)
            {
                var match = r.Match(lineInHL7File);
                if (match.Success)
                {
                    if (match.Groups[2].Value.Trim() != "")
                    {
                        var filenameAndExtension = match.Groups[2].Value.Split(new[] { "^" }, StringSplitOptions.None);

                        var reportType = filenameAndExtension.Length >= 3
                            ? filenameAndExtension[3].Split('&')
                            : new[] {filenameAndExtension[3]};
                        
                        // The prefix is the part after the first '&' in component 3, followed by
                        // "-". Component 3 "A&B" with component 2 "result.pdf" gives
                        // "B-result.pdf"; without an '&' the name stays "result.pdf".
                        var documentName = $"{(reportType.Length > 1 ? reportType[1] + "-" : "")}{filenameAndExtension[2]}";
                        var data = filenameAndExtension[4];

                        if (!extractedHL7File.Contains(documentName))
                        {
                            extractedHL7File.Add(documentName);
                        }

                        // Keying by the prefixed name keeps two documents apart when they share an
                        // embedded name but differ in report type.
                        hashtable[documentName] += data;
                    }
                }
                else if (excludeFromOrigin)
                {
                    //field not found, add to outputContent
                    if (removePv1 && lineInHL7File.StartsWith("PV1"))
                    {
                        LogSingleton.Instance.Debug("skip PV1 segment");
                    }
                    else
                    {
                        tempContent += lineInHL7File + "\r";
                    }
                }
            }

            var documentCurrentIndex = 1;
            var sameNameFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string extractFilename in extractedHL7File)
            {
                if (extractFilename == null)
                {
                    continue;
                }

                //3. Save all Files extracted from Order-File
                if (documentExcludeIndex > 0)
                {
                    if (documentExcludeIndex == documentCurrentIndex++)
                    {
                        File.WriteAllBytes(GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));
                        continue;
                    }
                }
                else
                {
                    if (documentExcludeIndex <= 0)
                    {
                        var ext = Path.GetExtension(extractFilename);
                        var orderExtension = Path.GetExtension(orderFileName);
                        // take extension from xml document contained in the hl7
                        if (extractWithSameName)
                        {
                            var newFilename = (orderExtension == "" ? orderFileName : orderFileName.Replace(orderExtension, "")) + ext;
                            File.WriteAllBytes(sameNameFiles.Add(newFilename) ? root + "\\" + newFilename : GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));
                        }
                        else
                        {
                            File.WriteAllBytes(GetDocumentPath(root, extractFilename), Convert.FromBase64String(hashtable[extractFilename].ToString()));
                        }
                    }
                }
            }

            //5. Write new HL7-File
            if (excludeFromOrigin)
            {
                LogSingleton.Instance.Debug("override existing file " + filename);
                File.WriteAllText(filename, tempContent, Encoding.Default);
            }

            if (removeHl7)
            {
                LogSingleton.Instance.Debug("delete original hl7 file: " + filename);
                File.Delete(filename);
            }

            return true;
        }
    }
}
