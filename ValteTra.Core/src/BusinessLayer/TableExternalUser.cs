/*
 * Reads and writes rows of the Extusers table and converts them to and from
 * Storages.ExternalUsers, using email as the lookup key. Each method opens its own SQLite context
 * through DbFluentModelFactory and disposes it before returning, so no state is shared between
 * calls apart from the constant key. Passphrases are stored encrypted with DlRijndael under that
 * key and are decrypted on read. The key columns are written empty; public and private keys are
 * instead fetched by email from a native PGP handle whenever a user is read with keys.
 */
using ValteTra.Core.Security.Native;
using Messenger.Core.Security.Cryptography;
using Messenger.Core.Security.PGP;
using Messenger.IDatabaselayer;
using System.Collections.Generic;
using System.Linq;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableExternalUser
    {
        /// <summary>
        /// Key passed to DlRijndael for both EncryptPassphrase and DecryptPassphrase, so stored
        /// passphrases only decrypt while this value stays the same.
        /// </summary>
        private const string Passphrase = "CHANGE_ME_PASSPHRASE";

        public static void Delete(Storages.ExternalUsers externalUser)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                // Only the first row with a matching email is removed; if no row matches, nothing
                // is saved.
                var dbEntities = context.Extusers.Where(item => item.Email == externalUser.Email);

                if (!dbEntities.Any())
                    return;

                context.Remove(dbEntities.FirstOrDefault());

                context.SaveChanges();
            }
        }

        public static void AddExternalUser(Storages.ExternalUsers externalUser)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                var newExternalUserEntry = new Messenger.NetCore.Database.Entities.Extuser();
                newExternalUserEntry.Name = externalUser.Name;
                newExternalUserEntry.Email = externalUser.Email;
                newExternalUserEntry.Comment = externalUser.Description;
                // A null passphrase is stored as an empty string, which DecryptPassphrase later
                // hands back unchanged rather than trying to decrypt.
                newExternalUserEntry.Passphrase = externalUser.Passphrase != null
                    ? DlRijndael.EncryptString(externalUser.Passphrase, Passphrase)
                    : "";
                newExternalUserEntry.Sendershort = externalUser.SenderShort ?? "";
                newExternalUserEntry.Wardshort = externalUser.WardShort ?? "";
                newExternalUserEntry.Publickey = "";
                newExternalUserEntry.Privatekey = "";
                // Own marks the row that GetOwnAsPublic returns and that
                // GetExternalUsersWithoutOwnAndInternal filters out.
                newExternalUserEntry.Own = externalUser.Own;

                context.Add(newExternalUserEntry);
                context.SaveChanges();
            }
        }

        public static void Update(Storages.ExternalUsers externalUser)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                // Email is only the lookup key here and is never reassigned; if no row has this
                // email, the method returns without saving anything.
                var entity = context.Extusers.Where(x => x.Email == externalUser.Email).FirstOrDefault();

                if (entity == null)
                {
                    return;
                }

                entity.Name = externalUser.Name;
                entity.Comment = externalUser.Description;
                // Unlike AddExternalUser, the passphrase goes to EncryptString without a null
                // check.
                entity.Passphrase = DlRijndael.EncryptString(externalUser.Passphrase, Passphrase);
                entity.Sendershort = externalUser.SenderShort;
                entity.Wardshort = externalUser.WardShort;
                // The key columns are cleared on every update, because readers take keys from the
                // PGP handle and not from the table.
                entity.Publickey = "";
                entity.Privatekey = "";
                
                context.Update(entity);
                context.SaveChanges();
            }
        }

        public static Storages.ExternalUsers GetOwnAsPublic()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                // Takes the first row flagged Own and returns null when there is none.
                var dbEntity = context.Extusers.Where(item => item.Own == true).FirstOrDefault();
                if (dbEntity == null)
                    return null;

                var native = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false) as NativePgpHandle;
                // The passphrase and private key are blanked, so only public data leaves this
                // method; the public key is looked up by email.
                var newEntity = new Storages.ExternalUsers()
                {
                    Description = dbEntity.Comment,
                    Email = dbEntity.Email,
                    Name = dbEntity.Name,
                    Passphrase = "",
                    PrivateKey = "",
                    PublicKey = native.GetPublicKey(dbEntity.Email),
                    SenderShort = dbEntity.Sendershort,
                    WardShort = dbEntity.Wardshort,
                    Own = dbEntity.Own ?? false
                };
                return newEntity;
            }
        }

        public static Storages.ExternalUsers GetExternalUserByEmail(string email)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                var native = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false) as NativePgpHandle;
                // The projection runs inside the query. Decryption and key lookups happen
                // afterwards on the single materialized object, and null is returned when no row
                // matches.
                var newEntity = context.Extusers.Where(item => item.Email == email)
                    .Select(item => new Storages.ExternalUsers()
                    {
                        Description = item.Comment,
                        Email = item.Email,
                        Name = item.Name,
                        Passphrase = item.Passphrase,
                        SenderShort = item.Sendershort,
                        WardShort = item.Wardshort,
                        Own = item.Own ?? false
                    }).FirstOrDefault();

                if (newEntity == null)
                    return null;

                newEntity.Passphrase = DecryptPassphrase(newEntity.Passphrase);
                newEntity.PrivateKey = native.GetPrivateKey(newEntity.Email);
                newEntity.PublicKey = native.GetPublicKey(newEntity.Email);
                return newEntity;
            }
        }

        public static IEnumerable<Storages.ExternalUsers> GetExternalUsersWithoutOwnAndInternal(bool includeKeys = true)
        {
            // Excludes the Own row and the internal PGP user's email; ToList makes the filter run
            // once, so later enumeration does not repeat it.
            return GetExternalUsers(includeKeys).Where(item => !item.Own && item.Email != Security.PGP.DlInternalUser.UserId.Email)
                .ToList();
        }

        public static string EncryptPassphrase(string cleartextPassphrase)
        {
            return DlRijndael.EncryptString(cleartextPassphrase, Passphrase);
        }

        internal static string DecryptPassphrase(string encryptedPassphrase)
        {
            // Null, empty or whitespace-only values are returned as they are, so a row saved with
            // "" for a missing passphrase reads back as "".
            if (string.IsNullOrWhiteSpace(encryptedPassphrase))
            {
                return encryptedPassphrase;
            }
            return DlRijndael.DecryptString(encryptedPassphrase, Passphrase);
        }

        public static IEnumerable<Storages.ExternalUsers> GetExternalUsers(bool includeKeys = true)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                var native = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false) as NativePgpHandle;
                // ToList materializes the rows while the context is still open, before any
                // in-memory decryption and PGP lookups run.
                var externalUsers = context.Extusers
                    .Select(item => new Storages.ExternalUsers()
                    {
                        Description = item.Comment,
                        Email = item.Email,
                        Name = item.Name,
                        Passphrase = item.Passphrase,
                        SenderShort = item.Sendershort,
                        WardShort = item.Wardshort,
                        Own = item.Own ?? false
                    }).ToList();
                externalUsers.ForEach(item =>
                {
                    item.Passphrase = DecryptPassphrase(item.Passphrase);
                    // With includeKeys false, both keys are left empty and no PGP lookup is made
                    // per user, which keeps listing cheap.
                    item.PrivateKey = includeKeys ? native.GetPrivateKey(item.Email) : "";
                    item.PublicKey = includeKeys ? native.GetPublicKey(item.Email) : "";
                });
                return externalUsers;
            }
        }

        public static void Clear()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                // Marks every row for removal and deletes them all in one SaveChanges; an empty
                // table saves nothing.
                foreach (var i in context.Extusers.Select(item => item))
                    context.Extusers.Remove(i);

                context.SaveChanges();
            }
        }
    }
}
