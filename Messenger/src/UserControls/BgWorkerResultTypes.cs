/*
 * Explicit codes 1 to 3, so the default value 0 matches no member.
 */
namespace Messenger.UserControls
{
    enum BgWorkerResultTypes
    {
        KeyAlreadyExists = 1,
        KeyGeneratedOk = 2,
        InsertUserOrPassword = 3
    }
}
