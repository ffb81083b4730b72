using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Messenger.FileTypes;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace Messenger.Forms
{
    /// <summary>
    /// Makes the configuration file (.dlsx) for the recipient of an export route: one import that
    /// fetches what the route delivers (same folder, or same HTTP server and login), the lab's
    /// public key, the recipient's key pair when the route encrypts, and which pages the
    /// recipient's program shows. The recipient loads it with "/dlsx_import".
    /// </summary>
    public class NewSender : XtraForm
    {
        private const string DefaultPassword = "SADLSX";
        private readonly BaseInOutboundItem _outbound;

        public NewSender(BaseInOutboundItem outbound)
        {
            // The grid row carries a masked password, so the stored route is used where it exists.
            _outbound = OutboundStorage.GetInstance().GetOutboundById(outbound.Id) ?? outbound;
            InitializeComponent();
            Text = "Empfänger Konfiguration erstellen: " + _outbound.Description;
            textEditName.Text = "Labor";
        }

        /// <summary>
        /// The import on the recipient's side, or null where the route has none (printer, mobile).
        /// </summary>
        private BaseInOutboundItem CreateRecipientInbound()
        {
            var inbound = new BaseInOutboundItem
            {
                Name = textEditName.Text.Trim(),
                Way = _outbound.Way,
                // Any non-empty key ring is replaced by the recipient's own key on import.
                KeyRing = string.IsNullOrEmpty(_outbound.KeyRing) ? "" : _outbound.KeyRing,
                FillInbox = checkEditFillInbox.Checked.ToString(),
                OnlyManually = false.ToString(),
                Institute = _outbound.Institute ?? ""
            };
            switch (_outbound.Way)
            {
                case "PATH" when _outbound.MessageTyp != "DL-Webserver-Mobile":
                    inbound.Path = _outbound.Path;
                    inbound.Extesion = "*.*";
                    inbound.MessageTyp = "*";
                    return inbound;
                case "HTTP":
                    inbound.Server = _outbound.Server;
                    inbound.Port = _outbound.Port;
                    inbound.User = _outbound.User;
                    inbound.Password = _outbound.Password;
                    inbound.MessageTyp = "*";
                    return inbound;
                case "EMAIL":
                    // The recipient fetches from his own mailbox; he completes server and login.
                    inbound.MessageTyp = "";
                    inbound.Port = "110";
                    inbound.Ssl = _outbound.Ssl;
                    return inbound;
                default:
                    return null;
            }
        }

        private Dlsx CreateConfiguration()
        {
            var inbound = CreateRecipientInbound();
            return new Dlsx
            {
                IsClient = true,
                ShowInbound = checkEditShowInbound.Checked,
                ShowOutbound = checkEditShowOutbound.Checked,
                ShowSenders = checkEditShowSenders.Checked,
                ShowNewsenderconfiguration = false,
                AnfoUrl = textEditAnfoUrl.Text.Trim(),
                LaborUser = TableExternalUser.GetOwnAsPublic(),
                ExternUser = string.IsNullOrEmpty(_outbound.KeyRing) ? null : TableExternalUser.GetExternalUserByEmail(_outbound.KeyRing),
                Inbounds = inbound == null ? new BaseInOutboundItem[0] : new[] { inbound }
            };
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            if (!BaseInOutboundItem.CheckIfInboundNameIsValid(textEditName.Text) || textEditName.Text.Trim() == "")
            {
                XtraMessageBox.Show("Bitte geben Sie einen gültigen Namen für den Import ein.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (CreateRecipientInbound() == null)
            {
                XtraMessageBox.Show("Für diesen Export gibt es keinen passenden Import beim Empfänger.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var sfd = new SaveFileDialog { Filter = "ValteTra Konfiguration (*.dlsx)|*.dlsx", FileName = (_outbound.Institute ?? "empfaenger").Replace("*", "alle") + ".dlsx", RestoreDirectory = true })
            {
                if (sfd.ShowDialog() != DialogResult.OK) return;
                var password = textEditPassword.Text == "" ? DefaultPassword : textEditPassword.Text;
                CreateConfiguration().Save(sfd.FileName, password);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditAnfoUrl = new DevExpress.XtraEditors.TextEdit();
            this.checkEditFillInbox = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowInbound = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowOutbound = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowSenders = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 2;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Padding = new System.Windows.Forms.Padding(8);
            this.AddRow("Name des Imports", this.textEditName);
            this.AddRow("Passwort der Datei (leer: Standard)", this.textEditPassword);
            this.AddRow("Auftragsportal (URL)", this.textEditAnfoUrl);
            this.checkEditFillInbox.Checked = true;
            this.checkEditFillInbox.Properties.Caption = "Posteingang füllen";
            this.AddRow("", this.checkEditFillInbox);
            this.checkEditShowInbound.Properties.Caption = "Importe anzeigen";
            this.AddRow("", this.checkEditShowInbound);
            this.checkEditShowOutbound.Properties.Caption = "Exporte anzeigen";
            this.AddRow("", this.checkEditShowOutbound);
            this.checkEditShowSenders.Properties.Caption = "Empfänger anzeigen";
            this.AddRow("", this.checkEditShowSenders);
            this.simpleButtonSave.Text = "Speichern ...";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            this.AddRow("", this.simpleButtonSave);
            // 
            // NewSender
            // 
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.table);
            this.Name = "NewSender";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.table.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void AddRow(string label, System.Windows.Forms.Control control)
        {
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Controls.Add(new System.Windows.Forms.Label { Text = label, AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left }, 0, this.table.RowCount);
            this.table.Controls.Add(control, 1, this.table.RowCount);
            this.table.RowCount++;
        }

        private System.Windows.Forms.TableLayoutPanel table;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditAnfoUrl;
        private DevExpress.XtraEditors.CheckEdit checkEditFillInbox;
        private DevExpress.XtraEditors.CheckEdit checkEditShowInbound;
        private DevExpress.XtraEditors.CheckEdit checkEditShowOutbound;
        private DevExpress.XtraEditors.CheckEdit checkEditShowSenders;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
    }
}
