/*
 * Passes only a non-empty string naming a directory that exists when checked; any non-string value
 * fails.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Messenger.Validation
{
    public class DirectoryExistsValidationRule : ValidationRule
    {
        public override bool Validate(Control control, object value)
        {
            var path = value as string;
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }
    }
}
