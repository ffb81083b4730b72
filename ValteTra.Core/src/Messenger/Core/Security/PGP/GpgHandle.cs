/*
 * Implements the handle by driving a gpg folder under the startup path through PgpProcessor, with
 * key metadata kept in a Storage file at data\storage.xml. Each operation builds a fresh Storage
 * and PgpProcessor, so no state carries over between calls beyond the files on disk. Encryption
 * and decryption go file to file: output is written next to the input with an extra extension and
 * then renamed over the input, either via the base class helpers or inline. Key export passes
 * through a fixed temp file, and GetKeys calls the private-key export once per key to tell private
 * keys from public ones.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Messenger.Core.Security.PGP
{
    /// <summary>
    /// Sublcass of <see cref="AGpgHandle"/>. 
    /// Instance a class that inherits from it via the Factory Method <see cref="PgpHandleFactory.Create(PgpHandleFactory.PgpApi, bool, IMessengerLog)"/>.
    /// </summary>
    public class GpgHandle : AGpgHandle
    {
        /// <summary>
        /// Folder handed to every PgpProcessor; set from the startup path in the constructor.
        /// </summary>
        private string _gpgPath = "";

        public GpgHandle(bool debugEnabled, string startupPathFromRegistry, IMessengerLog logger) : base (debugEnabled, startupPathFromRegistry, logger)
        {
            _gpgPath = startupPathFromRegistry + "\\gpg";
            StoragePath = startupPathFromRegistry + "\\data\\storage.xml";
        }

        /// <returns>Der öffentliche Schlüssel als String</returns>
        public override string GetPublicKey(string email)
        {
            // Clears any leftover export so the read below cannot pick up an earlier key. The path
            // is relative to the working directory, while PgpProcessor receives only the bare name
            // tmp_export.
            File.Delete("gpg/tmp_export");
            Storage gpgstore = new Storage(StoragePath);

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);

            UserId userid = new UserId();
            userid.Email = email;

            gpg.ExportPublicKey(userid, @"tmp_export", false);
            string publickey = FileHandle.ReadFile("gpg/tmp_export", Logger);
            File.Delete("gpg/tmp_export");
            return publickey;
        }

        /// <returns>Der private Schlüssel als String</returns>
        public override string GetPrivateKey(string email)
        {
            File.Delete("gpg/tmp_export");
            Storage gpgstore = new Storage(StoragePath);

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);

            UserId userid = new UserId();
            userid.Email = email;

            gpg.ExportPrivateKey(userid, @"tmp_export", false);
            // GetKeys treats a non-empty result here as proof that a private key exists for the
            // email.
            string privatekey = FileHandle.ReadFile("gpg/tmp_export", Logger);
            File.Delete("gpg/tmp_export");
            return privatekey;
        }

        public override string WriteFile(string email, string filename, bool binary)  // This function should be used to encrypt files
        {
            Storage gpgstore = new Storage(StoragePath);

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);

            UserId userid = new UserId();
            userid.Email = email;
            // When several keys share the email, the last match wins. With no match, the bare
            // UserId carrying only the email is used.
            foreach (KeyPair keyPair in gpg.GetKeys(gpgstore))
            {
                if (keyPair.Userid.Email == email)
                {
                    userid = keyPair.Userid;
                }
            }

            try
            {
                // Exceptions are logged, and execution still continues to the swap below.
                gpg.Encrypt(userid, filename, filename + CryptExtension, binary);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }

            DeleteOriginalAndMoveCryptToOriginal(filename);
            // Always returns an empty string; the encrypted data now sits at filename.
            return "";
        }

        public override string WriteFile(string email, IFileList filelist, string absFullTargetPath)
        {
            Storage gpgstore = new Storage(StoragePath);

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);

            UserId userid = new UserId();
            userid.Email = email;
            foreach (KeyPair keyPair in gpg.GetKeys(gpgstore))
            {
                if (keyPair.Userid.Email == email)
                {
                    userid = keyPair.Userid;
                }
            }

            try
            {
                // The list content is written to a staging file in the temp crypt directory,
                // encrypted to the same name plus .tmp, and then the plaintext staging file is
                // deleted.
                var tempOrigInput = MDirectories.TmpCrypt+"\\"+Path.GetFileName(filelist.name);
                File.WriteAllText(tempOrigInput, filelist.content, Encoding.Default);
                gpg.Encrypt(userid, tempOrigInput, tempOrigInput + TempExtension, false);
                if (File.Exists(tempOrigInput))
                    File.Delete(tempOrigInput);

                //rename crypted (.tmp) to original name (e.g. (filelist.)lst ) 
                if (File.Exists(tempOrigInput + TempExtension))
                {
                    // Same two-step move as the base helper: the file first lands in the target
                    // directory with .tmp, then is renamed to the final name.
                    File.Move(tempOrigInput + TempExtension, absFullTargetPath + "\\" + Path.GetFileName(filelist.name) + TempExtension);
                    File.Move(absFullTargetPath + "\\" + Path.GetFileName(filelist.name) + TempExtension, absFullTargetPath + "\\" + Path.GetFileName(filelist.name));
                }
                else
                    Logger.Error("unable to find " + tempOrigInput + ".tmp, can't move it to " + absFullTargetPath + "\\" + Path.GetFileName(filelist.name)); //do not throw an error here, due to receive envelope. there, gpg can decrypt it by file name not by filelist.content.
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
            return "";
        }

        public override bool CheckForUser(string email)
        {
            Storage gpgstore = new Storage(StoragePath);
            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            UserId userid = new UserId();
            userid.Email = email;
            // Exact, case-sensitive comparison with no trimming, unlike DeleteKey, which trims the
            // stored email.
            foreach (KeyPair keyPair in gpg.GetKeys(gpgstore))
            {
                if (keyPair.Userid.Email == email)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Imports a public key and signs it with the internal user.
        /// </summary>
        /// <param name="key"></param>
        public override UserId ImportKey(string key)
        {
            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            Storage gpgstore = new Storage(StoragePath);
            // The key text is staged to a fixed file under the startup tmp folder. Because the try
            // block catches every exception, the file is deleted afterwards whether or not the
            // import succeeded.
            string publickeypath = StartupPathFromRegistry + "/tmp/importkey.asc";
            FileHandle.WriteFile(publickeypath, key, Logger);

            Logger.Info("Starte importPublicKey ...");

            UserId userid = new UserId();
            try
            {
                // The imported key is then signed with the internal user's key. If the import
                // throws, the error is logged and the empty UserId above is returned. If only the
                // signing throws, the imported UserId is returned.
                userid = gpg.ImportPublicKey(publickeypath, gpgstore);
                // Sign Key
                UserId signinguserid = DlInternalUser.UserId;
                gpg.SignKey(userid, signinguserid);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }

            FileHandle.Delete(publickeypath, Logger);

            return userid;
        }

        /// <summary>
        /// Imports a private key.
        /// </summary>
        /// <param name="key">private key as string</param>
        /// <param name="passphrase">passphrase as string for the private key</param>
        public override void ImportPrivateKey(string key, string passphrase)
        {
            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            Storage gpgstore = new Storage(StoragePath);
            string privatekeypath = StartupPathFromRegistry + "/tmp/importkey.asc";
            FileHandle.WriteFile(privatekeypath, key, Logger);

            Logger.Debug("Starte importPublicKey ...");

            // Any failure during import, save or signing is logged and swallowed, so the caller
            // gets no result or error.
            try
            {
                UserId userid = gpg.ImportPublicKey(privatekeypath, gpgstore);
                userid.Passphrase = passphrase;
                gpgstore.Save();
                // Sign Key
                gpg.SignKey(userid, DlInternalUser.UserId);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }

            FileHandle.Delete(privatekeypath, Logger);

        }

        public override bool DeleteKey(string email)
        {
            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            Storage gpgstore = new Storage(StoragePath);
            // Searches the unfiltered key list, which includes the internal user. Only the first
            // key whose trimmed email equals the argument is deleted, and the argument itself is
            // not trimmed.
            foreach (KeyPair keyPair in GetKeys())
            {
                if (keyPair.Userid.Email.Trim() == email)
                {
                    return gpg.DeleteKeyPair(keyPair, gpgstore);
                }
            }

            return false;
        }
        public override string ReadFile(string email, string filename)  // This function should be used to decrypt files
        {
            string contents = "";
            string decryptExtension = ".decrypt";

            Storage gpgstore = new Storage(StoragePath);

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);

            UserId userid = new UserId();
            userid.Email = email;
            foreach (KeyPair keyPair in gpg.GetKeys(gpgstore))
            {
                if (keyPair.Userid.Email == email)
                {
                    userid = keyPair.Userid;
                }
            }

            // Decrypt runs outside the try, so its exceptions reach the caller. On success the
            // plaintext replaces filename and the method returns an empty string.
            gpg.Decrypt(userid, filename, filename + decryptExtension, false);

            try
            {
                File.Delete(filename);
                File.Move(filename + decryptExtension, filename);
                Logger.Debug("move " + filename + decryptExtension + " to " + filename);
            }
            catch (IOException e)
            {
                Logger.Error(e.Message);
            }

            return contents;
        }
        public override KeyPair[] GetKeys(KeyFilter keyfilter, bool showDlInternalUser)
        {
            Storage gpgstore = new Storage(StoragePath);
            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            KeyPair[] myKeys = gpg.GetKeys(gpgstore);
            List<KeyPair> filtered = new List<KeyPair>();
            foreach (KeyPair keyPair in myKeys)
            {
                // Filters apply per key in this order: PublicOnly drops keys that have an
                // exportable private key, PrivateOnly drops keys without one, and the internal
                // user's key is dropped unless showDlInternalUser is true. Each private-key check
                // runs a full export, so the cost grows with the number of keys.
                if (keyfilter == KeyFilter.PublicOnly && GetPrivateKey(keyPair.Userid.Email).Length > 0)
                {
                    continue;
                }
                else if (keyfilter == KeyFilter.PrivateOnly && GetPrivateKey(keyPair.Userid.Email).Length <= 0)
                {
                    continue;
                }
                else if ((keyPair.Userid.Email == DlInternalUser.UserId.Email && ! showDlInternalUser))
                {
                    continue;
                }
                filtered.Add(keyPair);
            }

            return filtered.ToArray();
        }
        public override bool CreateNewKey(UserId userid)
        {
            bool keyexists = false;
            Storage gpgstore = new Storage(GetStoragePath());

            PgpProcessor gpg = new PgpProcessor(_gpgPath, DebugEnabled, Logger);
            // The duplicate check uses the default GetKeys, which includes the internal user, so
            // an email already present anywhere makes this return false without generating a key.
            foreach (KeyPair existingKey in GetKeys())
            {
                if (userid.Email == existingKey.Userid.Email)
                {
                    keyexists = true;
                }
            }
            if (keyexists)
            {
                return false;
            }

            // A null or whitespace-only comment is replaced with the email, matching what the
            // three-argument overload sets.
            if (userid.Comment == null || userid.Comment.Trim() == "")
            {
                userid.Comment = userid.Email;
            }

            // Generates an RSA key pair with the W2048 word-size setting and records it in
            // gpgstore.
            gpg.GenKeyPair(new KeyPair(userid, OpenPGgp.Cryptmode.Rsa, OpenPGgp.Wordsize.W2048), gpgstore);

            return true;
        }
    }
}
