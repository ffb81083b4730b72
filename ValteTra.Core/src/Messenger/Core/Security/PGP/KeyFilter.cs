namespace Messenger.Core.Security.PGP
{
    /// <summary>
    ///     Filter for keys
    /// </summary>
    public enum KeyFilter
    {
        /// <summary>
        /// PrivateOnly is member zero, so default(KeyFilter) is PrivateOnly, not All.
        /// </summary>
        PrivateOnly,
        PublicOnly,
        All
    }
}
