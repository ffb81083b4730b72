namespace Messenger.Modules.bridania
{
    /// <summary>
    /// The view of the order-entry website a dropped file opens.
    /// </summary>
    public enum Imedmode
    {
        Orderentry,
        Result,
        Organizer
    }
}
