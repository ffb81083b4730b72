using System;
using System.Drawing;
using System.Windows.Forms;

namespace Messenger.UserControls
{
    /// <summary>
    /// Asks for one line of text (e.g. a password). OK returns DialogResult.OK and the text in Value.
    /// </summary>
    public class TextPrompt : Form
    {
        private readonly TextBox textBox;

        public TextPrompt(string caption, bool isPassword)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 90);

            var label = new Label { Text = caption, Location = new Point(12, 12), AutoSize = true };
            textBox = new TextBox { Location = new Point(12, 32), Width = 296, UseSystemPasswordChar = isPassword };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 60) };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(233, 60) };

            Controls.AddRange(new Control[] { label, textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value => textBox.Text;
    }
}
