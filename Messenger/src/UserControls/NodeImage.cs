/*
 * Node image kinds numbered 0 to 3, with Unknown set to -1.
 */
namespace Messenger.UserControls
{
    enum NodeImage
    {
        Unknown = -1,
        Http = 0,
        Mobile = 1,
        Directory = 2,
        Email = 3
    }
}
