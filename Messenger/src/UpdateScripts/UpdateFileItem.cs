/*
 * Goes through all inbox rows. Where a row's file exists and its FileList text content is not
 * blank, the text is converted to bytes with Encoding.Default, the text field is cleared and the
 * file is saved. Where the file is missing, the inbox row is deleted by file name.
 * UpdateConditions returns false unconditionally.
 */
using System.IO;
using System.Text;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.FileTypes;

namespace Messenger.UpdateScripts
{
    public class UpdateFileItem : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            foreach (var inboxItem in TableInbox.SelectAll())
            {
                if (File.Exists(inboxItem.FileName))
                {
                    FileList fileList = FileList.Load(inboxItem.FileName);

                    // Text that is null, empty or only whitespace is left as it is, so files
                    // already converted, whose content was set to "", are not written again.
                    if (fileList.content != null && fileList.content.Trim() != "")
                    {
                        WriteUpdateLog("convert FileList.content to FileList.byte[] (filename='" + inboxItem.FileName + "', name='" + fileList.name + "')");
                        fileList.ByteContent = Encoding.Default.GetBytes(fileList.content);
                        fileList.content = "";

                        FileList.Save(inboxItem.FileName, fileList);
                    }
                }
                else
                {
                    WriteUpdateLog("file: '" + inboxItem.FileName + "' not found, delete it from inbox");
                    TableInbox.DeleteByFileName(inboxItem.FileName);
                }
            }

            return true;
        }


        public override bool UpdateConditions()
        {
            return false;
        }

        public override string GetScriptDescription()
        {
            return "konvertiere Dateien";
        }
    }
}
