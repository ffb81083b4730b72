using System.Linq;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Security.PGP;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// The internal user's row must hold the internal passphrase, or its key cannot be used. A
    /// row with another passphrase is rewritten (Update stores it encrypted).
    /// </summary>
    public class UpdateFixExternalUserPassphrase : AUpdateScript
    {
        public override string GetScriptDescription()
        {
            return "Passwort des internen Benutzers prüfen";
        }

        protected override bool ExecuteUpdate()
        {
            var userId = DlInternalUser.UserId;
            var user = TableExternalUser.GetExternalUsers(false).FirstOrDefault(p => p.Email == userId.Email);
            if (user == null)
            {
                return false;
            }

            WriteUpdateLog("set passphrase of internal user '" + userId.Email + "'");
            user.Passphrase = userId.Passphrase;
            TableExternalUser.Update(user);
            return true;
        }

        public override bool UpdateConditions()
        {
            var user = TableExternalUser.GetExternalUsers(false).FirstOrDefault(p => p.Email == DlInternalUser.UserId.Email);
            return user != null && user.Passphrase != DlInternalUser.UserId.Passphrase;
        }
    }
}
