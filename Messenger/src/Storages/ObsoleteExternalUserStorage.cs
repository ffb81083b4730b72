/*
 * Creates one instance on first use. It reads external users from a serialized file in the data
 * directory and converts the stored ArrayList through CompatibilityToPre170. EuEnumerable re-reads
 * the file on every access, so it returns the file's current contents. Add and remove go to the
 * external-user table when _inDbMode is set; otherwise they re-serialize the current list to the
 * file. _inDbMode is readonly and never assigned, so it keeps its default false. GetOwnAsPublic
 * builds an ExternalUsers from the first private key that the native PGP handle reports.
 */
using System.Collections;
using System.IO;
using Messenger.BackwardCompatibility;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Storages;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;
using Messenger.Core.Security.PGP;

namespace Messenger.Storages
{
    public class ObsoleteExternalUserStorage : IStorageItem
    {
        /// <summary>
        /// Created by the first GetInstance call and returned on every later call.
        /// </summary>
        private static ObsoleteExternalUserStorage _instance;

        private System.Collections.Generic.IEnumerable<ExternalUsers> _externalUsers;
        private readonly bool _inDbMode;

        /// <summary>
        /// The path is joined with a literal backslash, not Path.Combine.
        /// </summary>
        private readonly string _storagefile = MDirectories.Data + "\\extusers.dlx";

        private ObsoleteExternalUserStorage()
        {
            LoadData();
        }

        private void LoadData()
        {
            // A missing file leaves _externalUsers as it was, which is null if the file was never
            // read, so EuEnumerable can return null.
            if (!File.Exists(_storagefile))
                return;

            // The deserialized object must be an ArrayList; any other type makes the cast throw.
            _externalUsers = CompatibilityToPre170.FromExternalUsersArrayList((ArrayList) Serializer.DeSerializeObject(_storagefile));
        }

        private void StoreData()
        {
            // In database mode the file is never written, so the table holds the data.
            if (_inDbMode)
                return;

            Serializer.SerializeObject(_storagefile, CompatibilityToPre170.ToExternalUsersArrayList(_externalUsers));
        }

        private void AddItem(ExternalUsers user)
        {
            if (_inDbMode)
            {
                TableExternalUser.AddExternalUser(user);
                return;
            }

            StoreData();
        }

        /// <summary>
        /// Convert own public key to external user
        /// </summary>
        /// <returns></returns>
        public ExternalUsers GetOwnAsPublic()
        {
            var owngpgUser = new ExternalUsers();
            AGpgHandle gpg = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false,LogSingleton.Instance);
            // Needs at least one private key: indexing [0] throws when GetKeys returns none, and
            // any further keys are ignored.
            UserId ownUid=gpg.GetKeys(KeyFilter.PrivateOnly, false)[0].Userid;
            owngpgUser.Name = ownUid.Name;
            owngpgUser.Email = ownUid.Email;
            owngpgUser.Description = ownUid.Comment;
            // The public key is looked up by the own user id's email, not by key id.
            owngpgUser.PublicKey = gpg.GetPublicKey(ownUid.Email);
            return owngpgUser;
        }

        private void RemoveItem(ExternalUsers user)
        {
            if (_inDbMode)
            {
                TableExternalUser.Delete(user);
                return;
            }

            StoreData();
        }

        public static ObsoleteExternalUserStorage GetInstance()
        {
            return _instance ?? (_instance = new ObsoleteExternalUserStorage());
        }
            
        public System.Collections.Generic.IEnumerable<ExternalUsers> EuEnumerable
        {
            get
            {
                // The file is re-read on every get, so changes to extusers.dlx show up on the next
                // access.
                LoadData();
                return _externalUsers;
            }
        }
        #region IStorageItem Members

        public string Suffix => "dlx";
        #endregion
    }
}
