namespace Messenger.Forms
{
    /// <summary>
    /// Index of a tree icon in the image list of the export queue (DlgExportQue.imageList1).
    /// </summary>
    public enum ImageId
    {
        Heart = 0,
        ArrowLeft = 1,
        FolderOpen = 2,
        Alert = 3,
        Info = 4
    }
}
