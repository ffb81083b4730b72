/*
 * Imports each user id from the legacy storage.xml into the external-user table when no row with
 * that email exists. Name, comment and passphrase are kept, and null values become empty strings;
 * key and short fields are left empty. Rows that already exist stay untouched, even when their
 * data differs. Afterwards storage.xml is renamed to storage.xml_bak, which makes UpdateConditions
 * false.
 */
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Security.PGP;
using ValteTra.Core.Storages;

namespace Messenger.UpdateScripts
{
    public class UpdateStorageToDatabase : AUpdateScript
    {
        private readonly string _storageFilename = Path.Combine(MDirectories.Data, "storage.xml");

        public override string GetScriptDescription()
        {
            return "import storage to database";
        }

        protected override bool ExecuteUpdate()
        {
            var storage = new Storage(_storageFilename);
            storage.Load();

            foreach (var userId in storage.UserIdList)
            {
                // Matching is by email only; an existing row skips the entry completely.
                var externalUser = TableExternalUser.GetExternalUserByEmail(userId.Email);

                if (externalUser != null)
                {
                    //there is nothing to do
                    continue;
                }

                //no external user with given email

                externalUser = new ExternalUsers
                {
                    Description = userId.Comment ?? "",
                    Email = userId.Email,
                    Name = userId.Name ?? "",
                    Passphrase = userId.Passphrase ?? "",
                    PrivateKey = "",
                    PublicKey = "",
                    SenderShort = "",
                    WardShort = ""
                };

                TableExternalUser.AddExternalUser(externalUser);
            }

            if (File.Exists(_storageFilename))
            {
                // There is no tick-suffix fallback here, so File.Move throws IOException if
                // storage.xml_bak already exists.
                File.Move(_storageFilename, _storageFilename + "_bak");
            }

            return true;
        }


        public override bool UpdateConditions()
        {
            return File.Exists(_storageFilename);
        }
    }
}
