/*
 * Drives the gpg.exe stored in the working directory as a child process to generate, list, import,
 * sign, encrypt, decrypt, delete and export keys. Every gpg command line begins with ArgHomeDir,
 * so gpg uses the parent of the working directory as its home. Storage is kept in step with gpg:
 * generation and import add users, deletion removes them, and listing looks up each key's first
 * uid email in Storage. The constructor runs one key listing before any other call can be made.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;
using OpenPGgp = ValteTra.Core.Security.PGP.OpenPGgp;

namespace Messenger.Core.Security.PGP
{
	public class PgpProcessor
	{
		/// <summary>
		/// Folder that holds gpg.exe. It is also each process's working directory and the place for
		/// the temporary batch file, and its parent becomes gpg's home directory.
		/// </summary>
		private readonly string _gpgWorkingDirectory;
		private readonly bool   _debugEnabled;
		private readonly IMessengerLog _logger;

		public PgpProcessor(string gpgWorkingDirectory, bool debugEnabled, IMessengerLog logger)
		{
			_gpgWorkingDirectory = gpgWorkingDirectory;
			_debugEnabled        = debugEnabled;
			_logger              = logger;
			// Construction blocks until this first gpg run exits.
			StartGpgToCreateGpgConfIfNecessary();
		}

		/// <summary>
		/// Example: working directory C:\App\gpg gives --homedir "C:\App". For a drive root, Parent
		/// is null and this throws a NullReferenceException.
		/// </summary>
		public string ArgHomeDir => "--homedir \"" + new DirectoryInfo(_gpgWorkingDirectory).Parent.FullName + "\"";

		public bool GenKeyPair(KeyPair keyPairInfo, Storage storage)
		{
			// Builds gpg's unattended key-generation parameters: the same algorithm and length for
			// the primary key and the subkey, and Expire-Date 0 for no expiry. Fields are inserted
			// unescaped, so a line break inside a value starts a new parameter line.
			string input = string.Format(
				"Key-Type: {0}\r\nKey-Length: {1}\r\nSubkey-Type: {0}\r\nSubkey-Length: {1}\r\nName-Real: {2}\r\nName-Comment: {3}\r\nName-Email: {4}\r\nExpire-Date: 0\r\nPassphrase: {5}",
				GetEncryptionType(keyPairInfo.Cryptmode),
				(int) keyPairInfo.Wordsize, keyPairInfo.Userid.Name, keyPairInfo.Userid.Comment, keyPairInfo.Userid.Email,
				keyPairInfo.Userid.Passphrase);

			// The file must be fully written and closed before gpg starts, because gpg reads it by
			// path.
			StreamWriter writer = new StreamWriter(_gpgWorkingDirectory + "\\batch.tmp", false);
			writer.Write(input);
			writer.Close();

			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              = string.Format("{1} --ignore-valid-from --ignore-time-conflict --batch --gen-key \"{0}\\batch.tmp\"", _gpgWorkingDirectory, ArgHomeDir)
				}
			};
			proc.Start();
			// ReadToEnd returns only when gpg closes its error stream, so the batch file is
			// deleted after gpg has finished reading it.
			Console.WriteLine(proc.StandardError.ReadToEnd());

			File.Delete(_gpgWorkingDirectory + "\\batch.tmp");

			proc.WaitForExit();
			proc.Close();
			
			try
			{
				// The user is added to Storage whatever gpg reported. Any exception from AddUser
				// is discarded, and the method returns true in every case.
				storage.AddUser(keyPairInfo.Userid);
			}
			catch (Exception)
			{
				
			}

			return true;
		}

		public KeyPair[] GetKeys(Storage storage)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              = ArgHomeDir + " --fingerprint --list-keys"
				}
			};
			proc.Start();
			// Both streams are drained before WaitForExit, so the wait returns only after all
			// output has been captured.
			string stdOut = proc.StandardOutput.ReadToEnd();
			string stdErr = proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			return ParseKeyPairsFromStdOut(stdOut, storage);
		}

		public UserId ImportPublicKey(string filename, Storage storage)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              = string.Format("{1} --import --ignore-valid-from --ignore-time-conflict \"{0}\"", filename, ArgHomeDir)
				}
			};
			proc.Start();
			var stdOut = proc.StandardOutput.ReadToEnd();
			var stdErr = proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			var userId = new UserId();

			// Splitting on the double quote must give exactly three pieces, meaning one quoted
			// user id. Example: key X: public key "Name <mail>" imported gives the middle piece
			// Name <mail>.
			var arr = stdErr.Split(new[] {"\"", "\""}, StringSplitOptions.RemoveEmptyEntries);

			if (arr.Length == 3)
			{
				// For Name <mail> this gives Name "Name" and Email "mail". A quoted id without
				// angle brackets makes index [1] throw an IndexOutOfRangeException.
				userId.Name  = arr[1].Split(new[] {"<"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
				userId.Email = arr[1].Split(new[] {"<", ">"}, StringSplitOptions.RemoveEmptyEntries)[1];

				storage.AddUser(userId);
			}

			// With any other piece count, an empty UserId is returned and nothing is stored.
			return userId;
		}

		/// <summary>
		/// Signs the key selected by email with gpg's default secret key. The passphrase is sent on
		/// stdin (--passphrase-fd 0), and the result is always true.
		/// </summary>
		public bool SignKey(UserId userid)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					RedirectStandardInput  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              =
						string.Format("{1} --passphrase-fd 0 --batch --yes --sign-key {0}", QuoteArgument(userid.Email), ArgHomeDir)
				}
			};
			proc.Start();
			// Closing stdin after the newline-terminated passphrase gives gpg end of input, so it
			// does not wait for more.
			proc.StandardInput.Write(userid.Passphrase.Trim() + "\n");
			proc.StandardInput.Close();
			proc.StandardOutput.ReadToEnd();
			proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			return true;
		}

		public bool SignKey(UserId userIdToSign, UserId userIdToSignWith)
		{
			Process proc = new Process();
			proc.StartInfo.CreateNoWindow         = true;
			proc.StartInfo.UseShellExecute        = false;
			proc.StartInfo.RedirectStandardOutput = true;
			proc.StartInfo.RedirectStandardError  = true;
			proc.StartInfo.RedirectStandardInput  = true;
			proc.StartInfo.WorkingDirectory       = _gpgWorkingDirectory;
			proc.StartInfo.FileName               = _gpgWorkingDirectory + "\\gpg.exe";
			// -u selects the signing key by the signer's email, and the passphrase sent below
			// belongs to that signer.
			proc.StartInfo.Arguments =
				string.Format("{2} -u {0} --passphrase-fd 0 --batch --yes --sign-key {1}", QuoteArgument(userIdToSignWith.Email),
					QuoteArgument(userIdToSign.Email), ArgHomeDir);
			proc.Start();
			proc.StandardInput.Write(userIdToSignWith.Passphrase.Trim() + "\n");
			proc.StandardInput.Close();
			proc.StandardOutput.ReadToEnd();
			proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			return true;
		}

		public void Encrypt(UserId userid, string inputFilename, string outputFilename, bool asBinary)
		{
			// Both checks run before gpg, so an existing output file is refused even though --yes
			// would let gpg overwrite it.
			if (!File.Exists(inputFilename))
			{
				throw new Exception("INPUT FILE \"" + inputFilename + "\" DOES NOT EXISTS");
			}
		
			if (File.Exists(outputFilename))
			{
				throw new Exception("OUTPUT FILE \"" + outputFilename + "\" ALREADY EXISTS");
			}

			// asBinary false adds -a for ASCII-armored output. The recipient is chosen by email,
			// and --always-trust skips the trust check on that key.
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              =
						string.Format("{4} {0}--batch --yes --always-trust -o \"{1}\" -r {2} -e \"{3}\"", asBinary ? "" : "-a ", outputFilename,
							QuoteArgument(userid.Email), inputFilename, ArgHomeDir)
				}
			};
			proc.Start();
			var stdOut = proc.StandardOutput.ReadToEnd();
			var stdErr = proc.StandardError.ReadToEnd();
			
			// Logging happens after both streams are read, so the logged result holds gpg's
			// complete output.
			WriteGpgLog("GPG-ENCRYPT ARG:" + proc.StartInfo.Arguments);
			WriteGpgLog("GPG-ENCRYPT RESULT: " + stdOut + "\r\n---\r\n" + stdErr);
		
			proc.WaitForExit();
			proc.Close();
		}

		public void Decrypt(UserId userid, string inputFilename, string outputFilename, bool asBinary)
		{
			if (!File.Exists(inputFilename))
			{
				throw new Exception("INPUT FILE \"" + inputFilename + "\" DOES NOT EXISTS");
			}

			if (File.Exists(outputFilename))
			{
				throw new Exception("OUTPUT FILE \"" + outputFilename + "\" ALREADY EXISTS");
			}

			using (var proc = new Process())
			{
				proc.StartInfo.CreateNoWindow         = true;
				proc.StartInfo.UseShellExecute        = false;
				proc.StartInfo.RedirectStandardOutput = true;
				proc.StartInfo.RedirectStandardError  = true;
				proc.StartInfo.RedirectStandardInput  = true;
				proc.StartInfo.WorkingDirectory       = _gpgWorkingDirectory;
				proc.StartInfo.FileName               = _gpgWorkingDirectory + "\\gpg.exe";

				proc.StartInfo.Arguments =
					string.Format("{2} --batch --yes --decrypt -o \"{0}\" --passphrase-fd 0 \"{1}\"", outputFilename,
						inputFilename, ArgHomeDir);
				// The logged form replaces --passphrase-fd 0 with a masked placeholder. It is
				// never passed to gpg.
				var message = string.Format("{2} --batch --yes --decrypt -o \"{0}\" --passphrase *** \"{1}\"", outputFilename,
					inputFilename, ArgHomeDir);

				proc.Start();
				// Unlike SignKey, the passphrase is sent untrimmed.
				proc.StandardInput.Write(userid.Passphrase + "\n");
				proc.StandardInput.Close();
				var stdOut = proc.StandardOutput.ReadToEnd();
				var stdErr = proc.StandardError.ReadToEnd();

				WriteGpgLog("GPG-DECRYPT Arguments: " + message);
				WriteGpgLog("GPG-DECRYPT Result: " + stdOut + "\r\n---\r\n" + stdErr);

				proc.WaitForExit();
				proc.Close();
			}
		}

		/// <summary>
		/// The secret key is deleted before the public key, because gpg refuses to delete a public
		/// key whose secret key is still present. Both helpers return true, so the user is always
		/// removed from Storage once both gpg calls have run.
		/// </summary>
		public bool DeleteKeyPair(KeyPair kp, Storage s)
		{
			if (DeleteSecretKey(kp) && DeleteKey(kp))
				s.RemoveUser(kp.Userid);

			return true;
		}

		private string GetEncryptionType(OpenPGgp.Cryptmode cryptMode)
		{
			// Every Cryptmode maps to RSA, so GenKeyPair always requests RSA for both the key and
			// the subkey.
			return "RSA";
		}

		private bool DeleteKey(KeyPair kp)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              =
						string.Format("{1} --batch --yes --delete-key {0}", kp.Fingerprint, ArgHomeDir)
				}
			};
			proc.Start();
			proc.StandardOutput.ReadToEnd();
			proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			return true;
		}

		private bool DeleteSecretKey(KeyPair kp)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              =
						string.Format("{1} --batch --yes --delete-secret-key {0}", kp.Fingerprint, ArgHomeDir)
				}
			};
			proc.Start();
			proc.StandardOutput.ReadToEnd();
			proc.StandardError.ReadToEnd();
			proc.WaitForExit();
			proc.Close();

			return true;
		}

		public bool ExportPrivateKey(UserId userid, string outputFilename, bool asBinary)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments =
						string.Format("{3} {0}--export-secret-key -o \"{1}\" {2}", asBinary ? "" : "-a ", outputFilename,
							QuoteArgument(userid.Email), ArgHomeDir)
				}
			};
			// Here the process is awaited before its streams are read.
			proc.Start();
			proc.WaitForExit();
			proc.StandardOutput.ReadToEnd();
			var stdErr = proc.StandardError.ReadToEnd();
			proc.Close();

			// False is returned only when stderr holds this exact warning text. Any other failure
			// still returns true.
			if (stdErr.Contains("gpg: WARNUNG: Nichts exportiert"))
			{
				return false;
			}

			return true;
		}

		public bool ExportPublicKey(UserId userid, string outputFilename, bool asBinary)
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              =
						string.Format("{3} {0}--export -o \"{1}\" {2}", asBinary ? "" : "-a ", outputFilename, QuoteArgument(userid.Email), ArgHomeDir)
				}
			};
			// Returns true whatever gpg reports.
			proc.Start();
			proc.WaitForExit();
			proc.StandardOutput.ReadToEnd();
			proc.StandardError.ReadToEnd();

			proc.Close();

			return true;
		}

		private KeyPair[] ParseKeyPairsFromStdOut(string stdOutString, Storage storage)
		{
			var resultList = new System.Collections.Generic.List<KeyPair>();

			// The listing needs exactly one dashed separator line: the keyring path comes before
			// it and the key entries after it. Any other shape gives an empty array.
			string[] items = stdOutString.Split(new[] {"----------\r\n"}, StringSplitOptions.RemoveEmptyEntries);

			if (items.Length != 2)
			{
				return new KeyPair[0];
			}

			// Key entries are separated by blank lines.
			var arrKeyItems = items[1].Split(new[] {"\r\n\r\n"}, StringSplitOptions.RemoveEmptyEntries);

			foreach (var key in arrKeyItems)
			{
				try
				{
					var fingerprint         = "";
					var pubKeyRingIndex     = "";
					var privateKeyRingIndex = "";
					var userid              = new UserId();

					var properties    = key.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
					var addedMasterKey = false;

					foreach (var property in properties)
					{
						if (property.Trim().StartsWith("pub"))
						{
							// Keeps the text after the first '/' up to the next space. Example:
							// "pub   2048R/1A2B3C4D ..." gives "1A2B3C4D".
							pubKeyRingIndex = property.Split(new[] {"/"}, StringSplitOptions.RemoveEmptyEntries)[1].Split(new[] {" "},
								StringSplitOptions.RemoveEmptyEntries)[0];
						}

						// Matches a line that starts with the German fingerprint label, or any
						// line containing both "finger" and "=". Example: "Key fingerprint = AB12
						// CD34" gives "AB12CD34".
						if (property.Trim().StartsWith("Schl.-Fingerabdruck") ||
						    (property.Trim().ToLowerInvariant().Contains("finger") && property.Trim().ToLowerInvariant().Contains("=")))
						{
							fingerprint = property.Split(new[] {"="}, StringSplitOptions.RemoveEmptyEntries)[1].Trim().Replace(" ", "");
						}

						if (property.Trim().StartsWith("sub"))
						{
							// Uses the same slicing as the pub line. Each later sub line
							// overwrites the earlier value, so the last subkey wins.
							privateKeyRingIndex = property.Split(new[] {"/"}, StringSplitOptions.RemoveEmptyEntries)[1]
								.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries)[0];
						}

						// Only the first uid of an entry is used, and its email is resolved
						// through Storage.
						if (property.Trim().StartsWith("uid") && !addedMasterKey)
						{
							userid = storage.GetUserByEmail(property.Split(new[] {"<", ">"}, StringSplitOptions.RemoveEmptyEntries)[1]);

							addedMasterKey = true;
						}
					}

					// Every entry is recorded as RSA 2048, whatever gpg listed.
					var keyPair = new KeyPair(userid, OpenPGgp.Cryptmode.Rsa, OpenPGgp.Wordsize.W2048)
					{
						Fingerprint = fingerprint, PrivKeyRingIndex = privateKeyRingIndex, PubKeyRingIndex = pubKeyRingIndex
					};

					resultList.Add(keyPair);
				}
				catch (Exception ex)
				{
					// A malformed entry, such as a pub line without '/', is skipped, and parsing
					// continues with the next entry.
					Console.WriteLine(ex.Message);
				}
			}

			return resultList.ToArray();
		}

		/// <summary>
		/// Runs the same listing as GetKeys only for its side effects. The output is logged and
		/// then discarded.
		/// </summary>
		private bool StartGpgToCreateGpgConfIfNecessary()
		{
			Process proc = new Process
			{
				StartInfo =
				{
					CreateNoWindow         = true,
					UseShellExecute        = false,
					RedirectStandardOutput = true,
					RedirectStandardError  = true,
					WorkingDirectory       = _gpgWorkingDirectory,
					FileName               = _gpgWorkingDirectory + "\\gpg.exe",
					Arguments              = ArgHomeDir + " --fingerprint --list-keys"
				}
			};
			proc.Start();
			var stdOut = proc.StandardOutput.ReadToEnd();
			var stdErr = proc.StandardError.ReadToEnd();

			WriteGpgLog("startGPGToCreateGPGConfIfNecessary: " + proc.StartInfo.Arguments);
			WriteGpgLog("startGPGToCreateGPGConfIfNecessary Result:\r\n" + stdOut + "\r\n---\r\n" + stdErr);

			proc.WaitForExit();
			proc.Close();

			return true;
		}

		private void WriteGpgLog(string message)
		{
			if (_debugEnabled)
				_logger?.Debug(message, LogModule.Global, "", "");
		}

		/// <summary>
		/// Quotes one argument using Windows command-line parsing rules. Backslashes are literal
		/// unless a quote follows: before an embedded '"' each one is doubled and one more is
		/// added, and at the end they are doubled so the closing quote stays a delimiter. Example:
		/// a\"b becomes "a\\\"b", and x\ becomes "x\\".
		/// </summary>
		private static string QuoteArgument(string value)
		{
			if (string.IsNullOrEmpty(value))
				return "\"\"";

			var builder     = new StringBuilder("\"");
			var backslashes = 0;

			foreach (var ch in value)
			{
				if (ch == '\\')
				{
					backslashes++;
					// The backslash count is held back until the next character decides whether it
					// must be doubled.
					continue;
				}

				builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
				backslashes = 0;
				builder.Append(ch);
			}

			builder.Append('\\', backslashes * 2);
			builder.Append('"');

			return builder.ToString();
		}
	}
}
