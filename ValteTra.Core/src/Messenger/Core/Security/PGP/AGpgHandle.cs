/*
 * Defines the shared contract for PGP key and file operations that concrete handles implement,
 * plus helpers that put an encrypted output file in place of its source. The WriteFile, GetKeys
 * and CreateNewKey convenience overloads fill in defaults and forward to abstract members, so a
 * subclass only implements the full forms. Subclasses assign StoragePath in their constructors,
 * and GetStoragePath returns it. The helpers expect the encrypted output either next to the source
 * with CryptExtension appended, or in the temp crypt directory with TempExtension appended.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;
using System.Collections.Generic;
using System.IO;

namespace Messenger.Core.Security.PGP
{
    /// <summary>
    /// Abstract Class <see cref="AGpgHandle"/>. 
    /// Instance a class that inherits from it via the Factory Method <see cref="PgpHandleFactory.Create(PgpHandleFactory.PgpApi, bool, IMessengerLog)"/>.
    /// </summary>
    public abstract class AGpgHandle
    {
        protected bool DebugEnabled;
        protected IMessengerLog Logger;
        protected string StartupPathFromRegistry;
        protected const string CryptExtension = ".crypt";
        protected const string TempExtension = ".tmp";
        /// <summary>
        /// Empty until a subclass constructor assigns it.
        /// </summary>
        protected string StoragePath = "";

        public AGpgHandle(bool debugEnabled, string startupPathFromRegistry, IMessengerLog logger)
        {
            DebugEnabled = debugEnabled;
            StartupPathFromRegistry = startupPathFromRegistry;
            Logger = logger;
        }

        /// <summary>
        /// Replaces filename with filename + CryptExtension: for example, a.txt is deleted and
        /// a.txt.crypt is renamed to a.txt. IOExceptions are logged and swallowed, so the caller
        /// gets no signal when the encrypted file is missing, and by then the original may already
        /// be deleted.
        /// </summary>
        protected void DeleteOriginalAndMoveCryptToOriginal(string filename)
        {
            try
            {
                //delete original
                if (File.Exists(filename))
                    File.Delete(filename);
                //rename crypted to original
                File.Move(filename + CryptExtension, filename);
            }
            catch (IOException e)
            {
                Logger.Error(e.Message);
            }
        }
        protected void DeleteOriginalAndMoveTempToOriginal(IFileList filelist, string absFullTargetPath)
        {
            // Staging path in the temp crypt directory. Only the file-name part of filelist.name
            // is used, so any directory it carries is dropped.
            var outputfnAndPath = MDirectories.TmpCrypt +"\\"+ Path.GetFileName(filelist.name);
            try
            {
                //delete stream(flyingfile) 
                if (File.Exists(outputfnAndPath))
                    File.Delete(outputfnAndPath);

                //rename crypted (.tmp) to original name (e.g. (filelist.)lst ) 
                if (File.Exists(outputfnAndPath + TempExtension))
                {
                    // The move happens in two steps: first into the target directory still ending
                    // in TempExtension, then a rename to the final name. If a file with the final
                    // name already exists, the second Move throws an IOException, which is logged
                    // and leaves the .tmp file in the target directory.
                    File.Move(outputfnAndPath + TempExtension, absFullTargetPath + "\\" + Path.GetFileName(filelist.name) + TempExtension);
                    File.Move(absFullTargetPath + "\\" + Path.GetFileName(filelist.name) + TempExtension, absFullTargetPath + "\\" + Path.GetFileName(filelist.name));
                }
                else
                    Logger.Error("unable to find " + outputfnAndPath + ".tmp, can't move it to " + absFullTargetPath + "\\" + Path.GetFileName(filelist.name)); //do not throw an error here, due to receive envelope. there, gpg can decrypt it by file name not by filelist.content.
            }
            catch (IOException e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Text-mode encryption, forwarded with binary set to false.
        /// </summary>
        public string WriteFile(string email, string filename)
        {
            return WriteFile(email, filename, false);
        }

        public abstract string GetPublicKey(string email);
        public abstract string GetPrivateKey(string email);
        public abstract string WriteFile(string email, string filename, bool binary);
        public abstract string WriteFile(string email, IFileList filelist, string absFullTargetPath);

        public abstract bool CheckForUser(string email);
        public abstract UserId ImportKey(string key);
        public abstract void ImportPrivateKey(string key, string passphrase);

        public abstract bool DeleteKey(string email);
        public abstract string ReadFile(string email, string filename);

        public KeyPair[] GetKeys()
        {
            // Unfiltered list, which includes the internal user's key.
            return GetKeys(KeyFilter.All);
        }

        public KeyPair[] GetKeys(KeyFilter keyfilter)
        {
            return GetKeys(keyfilter, true);
        }

        public abstract KeyPair[] GetKeys(KeyFilter keyfilter, bool showDlInternalUser);
        public string GetStoragePath()
        {
            return StoragePath;
        }
        public abstract bool CreateNewKey(UserId userid);
        /// <summary>
        /// Builds a UserId whose comment is the email, then delegates. For example, ("Ann", "a@x",
        /// "pw") gives Name Ann, Email a@x and Comment a@x.
        /// </summary>
        public bool CreateNewKey(string username, string email, string passphrase)
        {
            UserId userid = new UserId();
            userid.Name = username;
            userid.Email = email;
            userid.Comment = email;
            userid.Passphrase = passphrase;
            return CreateNewKey(userid);
        }


        /// <summary>
        /// Collects the email of each key that passes the private-only filter, in the order GetKeys
        /// returns them. Duplicate emails are kept.
        /// </summary>
        public string[] GetPrivateKeyEmailList(bool showDlInternalUser)
        {
            List<string> emaillist = new List<string>();
            foreach (KeyPair keyPair in GetKeys(KeyFilter.PrivateOnly, showDlInternalUser))
            {
                emaillist.Add(keyPair.Userid.Email);
            }
            return emaillist.ToArray();
        }
    }
}
