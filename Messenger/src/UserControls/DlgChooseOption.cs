/*
 * Shows one large button per option and reports the key of the clicked one. SetOptions fills the
 * panel, sizes every button to the largest and fits the form width; the caller then shows the
 * dialog and reads SelectedOption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WordWrap = DevExpress.Utils.WordWrap;

namespace Messenger.UserControls
{
    public partial class DlgChooseOption : Form
    {
        public string SelectedOption { get; private set; }
        public DlgChooseOption()
        {
            InitializeComponent();
        }

        public void SetOptions(string title, Dictionary<string, string> optionDictionary)
        {
            Text = title;
            flowLayoutPanel1.Controls.Clear();

            // First throws on an empty dictionary; the first key is also the result when the
            // dialog closes without a click.
            SelectedOption = optionDictionary.Keys.First();

            foreach (var option in optionDictionary)
            {
                var btnOption = new SimpleButton()
                {
                    AllowHtmlDraw = DefaultBoolean.True
                };

                btnOption.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                btnOption.AutoSize = true;
                btnOption.Text = option.Value;
                // Text shows the value; Tag keeps the key that the click handler reads back.
                btnOption.Tag = option.Key;
                btnOption.Font = new Font(this.Font.FontFamily, 16f);
                btnOption.Click += (object sender, EventArgs args) =>
                {
                    SelectedOption = (sender as SimpleButton)?.Tag.ToString();
                    // Setting DialogResult on a modal form closes it.
                    DialogResult = DialogResult.OK;
                };

                flowLayoutPanel1.Controls.Add(btnOption);
            }

            Application.DoEvents();

            var maxWidth = flowLayoutPanel1.Controls.OfType<SimpleButton>().Max(p => p.Width);
            var maxHeight = flowLayoutPanel1.Controls.OfType<SimpleButton>().Max(p => p.Height);
            // Width follows the widest button: a widest button of 300 gives a form 322 wide.
            Width = maxWidth + 22;

            foreach (var btnOption in flowLayoutPanel1.Controls.OfType<SimpleButton>())
            {
                var control = (Control)btnOption;
                // AutoSize is turned off first so the fixed size set next sticks, giving every
                // button the same size.
                control.AutoSize = false;
                control.Width = maxWidth;
                control.Height = maxHeight;
            }


            CenterToScreen();
        }
    }
}
