/*
 * Single-method contract that takes a string named privateKeyEmail to set the private key.
 */
namespace Messenger.UserControls
{
    interface IInboundControl
    {
        void SetPrivateKey(string privateKeyEmail);
    }
}
