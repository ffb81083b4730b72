namespace ValteTra.Core.Http
{
    /// <summary>
    ///     Type of PostData Item
    /// </summary>
    public enum PostDataParamType
    {
        /// <summary>
        /// Field is member zero, so an unset value reads as Field.
        /// </summary>
        Field,
        File
    }
}
