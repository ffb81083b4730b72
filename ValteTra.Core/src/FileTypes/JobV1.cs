/*
 * Reads a job file of KEY=value lines into file names plus a mail subject, recipient and sender;
 * Suffix gives the storage file type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;

namespace ValteTra.Core.FileTypes
{
    public class JobV1:IStorageItem
    {
        public string[] Filenames;
        public string Subject;
        public string Mailto;
        public string Mailfrom;

        /// <summary>
        /// The first line, once trimmed, must be the header, or an exception is thrown. Keys are
        /// matched with StartsWith on the trimmed line, and each value is the untrimmed line with
        /// every "KEY=" occurrence removed. Each FILENAME line adds an entry, whereas a repeated
        /// SUBJECT, MAILTO or MAILFROM line overwrites the earlier one.
        /// </summary>
        [Obsolete("use Job_V2 instead")]
        public static JobV1 Parse(string filename)
        {
            var returnValue = new JobV1();
            var fileData = File.ReadAllLines(filename);
            var filenames = new List<string>();
            if (fileData[0].Trim() != "DLMJOB-V1.0")
            {
               throw new Exception("INVALID DLMJOB FILE");
            }
            foreach (var s in fileData)
            {
                if (s.Trim().StartsWith("FILENAME"))
                {
                    filenames.Add(s.Replace("FILENAME=", ""));
                }

                if (s.Trim().StartsWith("SUBJECT"))
                {
                    returnValue.Subject = s.Replace("SUBJECT=", "");
                }
                if (s.Trim().StartsWith("MAILTO"))
                {
                    returnValue.Mailto = s.Replace("MAILTO=", "");
                }
                if (s.Trim().StartsWith("MAILFROM"))
                {
                    returnValue.Mailfrom = s.Replace("MAILFROM=", "");
                }
            }

            returnValue.Filenames = filenames.ToArray();
            return returnValue;
        }

        public string Suffix => "job";
    }
}
