namespace Messenger.FileTypes
{
    /// <summary>
    /// A file type of the program, known by its file suffix (without dot).
    /// </summary>
    public interface IDlFileType
    {
        string FileSuffix();
    }
}
