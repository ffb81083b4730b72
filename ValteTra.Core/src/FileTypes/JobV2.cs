/*
 * Parses job text of KEY=value lines into file names, subject, body, recipient and copy lists,
 * sender and a PDF password. Parse reads a file and passes its text to ParseFromString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValteTra.Core.FileTypes
{
	public class JobV2 : IStorageItem
	{
		public string[] Filenames;
		public string Subject;
		public string[] Mailto;
		public string[] Mailcc;
		public string Mailfrom;

        public string PdfPassword { get; private set; }

		public string Body;

		public static JobV2 Parse(string filename)
		{
			return ParseFromString(File.ReadAllText(filename));
		}

		public static JobV2 ParseFromString(string pContent)
		{
			var returnValue = new JobV2();

		    // Splitting on both '\n' and '\r' with empty entries removed treats every line ending
		    // alike and drops blank lines, so fileData[0] is the first non-blank line.
		    var fileData = pContent.Split(new[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
			var filenames = new List<string>();
			List<string> mailto = new List<string>();
			List<string> mailcc = new List<string>();

			// All three header versions are accepted and then parsed the same way.
			if (!new[] {"DLMJOB-V1.0", "DLMJOB-V2.0", "DLMJOB-V2.1"}.Contains(fileData[0].Trim()))
			{
				throw new Exception("INVALID DLMJOB FILE");
			}
			// The checks run in order and each match continues with the next line, so a line feeds
			// one key only. MAILTO and MAILCC collect every occurrence, while SUBJECT, BODY,
			// MAILFROM and FILEPASSWORD keep the last one. A BODY value can hold only a single
			// line.
			foreach (var s in fileData)
			{
				if (s.Trim().StartsWith("FILENAME"))
				{
					filenames.Add(s.Replace("FILENAME=", ""));

				    continue;
				}
				if (s.Trim().StartsWith("SUBJECT"))
				{
					returnValue.Subject = s.Replace("SUBJECT=", "");
					continue;
				}
				if (s.Trim().StartsWith("BODY"))
				{
					returnValue.Body = s.Replace("BODY=", "");
					continue;
				}
				if (s.Trim().StartsWith("MAILTO"))
				{
					mailto.Add(s.Replace("MAILTO=", ""));
					continue;
				}
				if (s.Trim().StartsWith("MAILFROM"))
				{
					returnValue.Mailfrom = s.Replace("MAILFROM=", "");
					continue;
				}
				if (s.Trim().StartsWith("MAILCC="))
				{
					mailcc.Add(s.Replace("MAILCC=", ""));
					continue;
				}
                if (s.Trim().StartsWith("FILEPASSWORD="))
                {
                    returnValue.PdfPassword = s.Replace("FILEPASSWORD=", "");
                    continue;
                }
			}

			returnValue.Filenames = filenames.ToArray();
			returnValue.Mailto = mailto.ToArray();
			returnValue.Mailcc = mailcc.ToArray();
			return returnValue;
		}

		public string Suffix => "job";
	}
}
