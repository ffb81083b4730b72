using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DLLanguage;
using DLLanguage.Properties;
using Messenger.MyEventArgs;
using ValteTra.Core.Storages;

namespace Messenger.UserControls.UCExternalUsers
{
    /// <summary>
    /// The input fields for a new recipient. Add raises ClickItemAdd with the entered recipient;
    /// the hosting page creates the key and stores it.
    /// </summary>
    public partial class FormExternalUsers : UserControl, IDlTranslateable
    {
        public event EventHandler<EventArgExternalUsers> ClickItemAdd;

        public FormExternalUsers()
        {
            InitializeComponent();
            Translate();
        }

        public void Translate()
        {
            labelName.Text = Resources.WORD_NAME;
            labelEmail.Text = Resources.WORD_EMAIL;
            labelSenderShort.Text = Resources.WORD_SENDERSHORT;
            labelWardShort.Text = Resources.WORD_WARDSHORT;
            labelDescription.Text = Resources.WORD_DESCRIPTION;
            btAdd.Text = Resources.WORD_ADD;
        }

        public void ClearInputFields()
        {
            tbName.Text = "";
            tbEmail.Text = "";
            tbSenderShort.Text = "";
            tbWardShort.Text = "";
            tbDescription.Text = "";
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // Name and e-mail make up the key's user id, so both are needed.
            if (tbName.Text.Trim() == "" || tbEmail.Text.Trim() == "")
            {
                XtraMessageBox.Show("Bitte geben Sie Name und E-Mail ein.", Resources.WORD_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ClickItemAdd?.Invoke(this, new EventArgExternalUsers
            {
                Item = new ExternalUsers
                {
                    Name = tbName.Text.Trim(),
                    Email = tbEmail.Text.Trim(),
                    SenderShort = tbSenderShort.Text.Trim(),
                    WardShort = tbWardShort.Text.Trim(),
                    Description = tbDescription.Text.Trim()
                }
            });
        }
    }
}
