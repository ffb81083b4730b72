/*
 * Update script that imports the GnuPG key store into the native PGP handle. It then checks each
 * native key against the legacy storage.xml and the external-user table. For a key listed in
 * storage.xml, it adds a missing table row with the stored passphrase, or logs a warning when the
 * passphrases differ. For a key missing from storage.xml, it deletes one matching table row that
 * has no private key and lacks a passphrase or a public key. The marker file usingnative.info
 * stops later runs, and an exception before the marker is written returns false and leaves the
 * condition true.
 */
using System.IO;
using System.Linq;
using ValteTra.Core;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.Native;
using ValteTra.Core.Security.PGP;
using ValteTra.Core.Storages;
using Messenger.Core.Security.PGP;
using Messenger.Storages;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// Converts from Gpg to native PGP
    /// </summary>
    public class UpdateGpg2NativePgp : AUpdateScript
    {
        /// <summary>
        /// Marker file: once it exists, UpdateConditions returns false and the script no longer
        /// runs.
        /// </summary>
        private readonly string _filenameUsingNative = Path.Combine(MDirectories.Data, "usingnative.info");

        public override string GetScriptDescription()
        {
            return "Umstellung auf natives PGP";
        }

        protected override bool ExecuteUpdate()
        {

            try
            {
                var nativeHandle = (NativePgpHandle)PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
                WriteUpdateLog("import gpg storage");
                // The import must come before GetKeys so that the native key list includes the
                // keys taken over from GnuPG.
                nativeHandle.ImportFromGnuPg();

                var nativeKeys = nativeHandle.GetKeys();

                var gpg2Storage = new Storage(Path.Combine(MDirectories.Data, "storage.xml"));
                gpg2Storage.Load();

                WriteUpdateLog($"read {nativeKeys.Length} {"key".Pluralize("s", nativeKeys.Length)} from native pgp");
                WriteUpdateLog($"read {gpg2Storage.UserIdList.Length} entries from storage.xml");

                // With fewer than two entries in both sources (for example one key and one storage
                // entry), only the marker is written. It returns false, and the marker still
                // prevents another run.
                if (gpg2Storage.UserIdList.Length < 2 && nativeKeys.Length < 2)
                {
                    File.Create(_filenameUsingNative);
                    return false;
                }

                // The first storage.xml entry whose email differs from the internal user's email;
                // a new row is flagged Own only when this entry's email matches the key's email.
                var privateUserId = gpg2Storage.UserIdList.FirstOrDefault(p => p.Email != DlInternalUser.UserId.Email);
                WriteUpdateLog("iterate nativekeys");
                foreach (var keyPair in nativeKeys)
                {
                    var email = keyPair.Userid.Email;

                    WriteUpdateLog("check storages for key " + email);

                    // The same email is looked up in three places: storage.xml, the database table
                    // and the legacy extusers.dlx file.
                    var gpgUser = gpg2Storage.UserIdList.FirstOrDefault(x => x.Email == email);
                    var externalUser = TableExternalUser.GetExternalUserByEmail(email);
                    var obsoStorageUser = ObsoleteExternalUserStorage.GetInstance().EuEnumerable.FirstOrDefault(x => x.Email == email);


                    if (gpgUser != null)
                    {
                        if (externalUser != null)
                        {
                            // The existing database row is kept unchanged; a passphrase mismatch
                            // is only logged.
                            if (gpgUser.Passphrase != externalUser.Passphrase)
                            {
                                WriteUpdateLog("Warning: password mismatch for user '" + gpgUser.Email + "' found");
                            }
                        }
                        else
                        {
                            // A matching entry in the legacy file is not migrated; it is only
                            // noted in the log before the storage.xml data is added.
                            if (obsoStorageUser != null)
                            {
                                WriteUpdateLog("Warning: ignore key <" + obsoStorageUser.Email +
                                               "> found in obsolete external user storage (extusers.dlx)");
                            }
                            WriteUpdateLog("add key <" + gpgUser.Email + "> to database");
                            // Public and private key fields are left empty; only name, comment and
                            // passphrase come from storage.xml, and null values become empty
                            // strings.
                            TableExternalUser.AddExternalUser(
                                new ExternalUsers
                                {
                                    Description = gpgUser.Comment ?? "",
                                    Email = gpgUser.Email,
                                    Name = gpgUser.Name ?? "",
                                    Passphrase = gpgUser.Passphrase ?? "",
                                    PrivateKey = "",
                                    PublicKey = "",
                                    SenderShort = "",
                                    WardShort = "",
                                    Own = privateUserId?.Email == keyPair.Userid.Email
                                });
                        }
                    }
                    else
                    {
                        //no key pair found 
                        WriteUpdateLog("can't find key '" + email + "' in storage.xml");

                        //find keys in database without private key and with empty passphrase or public key
                        var externalUserToDelete = TableExternalUser.GetExternalUsers(true)
                            .FirstOrDefault(p =>
                                p.PrivateKey.IsNullOrWhiteSpace() &&
                                (p.Passphrase.IsNullOrWhiteSpace() || p.PublicKey.IsNullOrWhiteSpace()) &&
                                p.Email == email);

                        // Only the first match is removed, and rows that have a private key are
                        // never deleted here.
                        if (externalUserToDelete != null)
                        {
                            WriteUpdateLog("remove invalid key '" + email + "'");
                            TableExternalUser.Delete(externalUserToDelete);
                        }


                    }
                }

                // Written only after every key has been processed without an exception.
                File.Create(_filenameUsingNative);
            }
            catch (System.Exception ex)
            {
                WriteUpdateLog(ex.Message);
                WriteUpdateLog(ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs for as long as the marker file is missing.
        /// </summary>
        public override bool UpdateConditions()
        {
            return !File.Exists(_filenameUsingNative);
        }
    }
}
