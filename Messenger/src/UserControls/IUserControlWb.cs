/*
 * Single-method contract for controls whose input fields can be cleared.
 */
namespace Messenger.UserControls
{
    interface IUserControlWb
    {
        void ClearInputFields();
    }
}
