/*
 * Provides one shared UserId for the internal user. The first access copies the defaults set by
 * the private constructor into a plain UserId, so callers never receive a DlInternalUser instance.
 */
namespace ValteTra.Core.Security.PGP
{
    public class DlInternalUser : UserId
    {
        private static UserId _user;

        private DlInternalUser()
        {
            Name = "EllaVel";
            Email = "dlinternaluser";
            Comment = "Internal User";
            Passphrase = "INTERNAL_USER_PASSPHRASE_PLACEHOLDER";
        }

        public static UserId UserId
        {
            get
            {
                // Every later call returns this same object, and its properties stay settable, so
                // a change made by one caller is seen by all.
                if (_user == null)
                {
                    DlInternalUser du = new DlInternalUser();
                    _user = new UserId();
                    _user.Comment = du.Comment;
                    _user.Email = du.Email;
                    _user.Name = du.Name;
                    _user.Passphrase = du.Passphrase;
                }
                return _user;
            }
        }
    }
}
