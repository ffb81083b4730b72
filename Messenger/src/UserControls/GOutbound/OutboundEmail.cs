/*
 * Lets the user edit one e-mail outbound (SMTP server, login, port, SSL, recipient key, institute
 * and ward codes, mail body file) and hands it on as a BaseInOutboundItem. The constructor fills
 * the server suggestions from stored EMAIL outbounds and attaches a hint text for infoLabel to
 * each input. SetExternalUsers must run before OutboundToGui, because OutboundToGui looks the
 * recipient key up in that list, and Inbound must be set before Add or Update is clicked, because
 * GuiToOutbound reads Inbound.Name. Both buttons build the item through GuiToOutbound and raise
 * AddItemClicked. Update also carries the OutboundId that OutboundToGui stored.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DLLanguage;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Forms;
using Messenger.MyEventArgs;
using Messenger.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Messenger.UserControls.GOutbound
{
    /// <summary>
    /// Designer für meine E-Mail Callings
    /// </summary>
    public partial class OutboundEmail : System.Windows.Forms.UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IOutboundToGui
    {
        /// <summary>
        /// Die OutboundItem Id
        /// </summary>
        public int OutboundId { get; set; }

        /// <summary>
        /// Das Inbounditem, auf dessen Aufrufbasis dieses Outbound läuft
        /// </summary>
        public BaseInOutboundItem Inbound { get; set; }
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="OutboundEmail"/> Klasse.
        /// </summary>
        public OutboundEmail()
        {
            // This must run first, because every following line uses controls that it creates.
            InitializeComponent();

            GuiTools.Inbound2ComboBox(this.comboBoxInBound, true);

            // Each UcInfoOnMouseOver pairs one input control with infoLabel and a hint text; the
            // created objects are not kept in fields.
            new UcInfoOnMouseOver(textEditMailserver, infoLabel, "Geben Sie hier Ihren SMTP Server an.");
            new UcInfoOnMouseOver(textEditMailUser, infoLabel, "Geben Sie hier Ihren SMTP Benutzernamen an.");
            new UcInfoOnMouseOver(textEditMailPassword, infoLabel, "Geben Sie hier Ihr SMTP Passwort an.");
            new UcInfoOnMouseOver(textEditMailPort, infoLabel, "Ihr SMTP Server Port");
            new UcInfoOnMouseOver(checkEditMailSLL, infoLabel, "Verwendet der SMTP Server eine SSL Verschlüsselung?");

            new UcInfoOnMouseOver(searchLookUpEdit1, infoLabel, "Wählen Sie hier den Schlüssel Ihres Kommunikationspartners aus um die Daten für diesen zu verschlüsseln.");
            new UcInfoOnMouseOver(comboBoxInBound, infoLabel, "Wählen Sie hier den Inbound aus, wovon die weiterzuleitenden Dateien stammen.");
            new UcInfoOnMouseOver(textEditMailSender, infoLabel, "Geben Sie hier das Institutskürzel Ihres Empfängers ein.");
            new UcInfoOnMouseOver(textEditMailWard, infoLabel, "Geben Sie hier das Stationskürzel Ihres Empfängers ein.");

            new UcInfoOnMouseOver(textEditMailBody, infoLabel, "Wählen Sie eine Datei mit dem E-Mail Text aus");

            // Clears the placeholder EditValue set by the designer, so the lookup starts with no
            // key selected and shows its NullText.
            searchLookUpEdit1.EditValue = null;
            // Servers of already stored EMAIL outbounds become suggestions in the server box;
            // Distinct adds a server shared by two outbounds only once.
            TableOutbound.SelectAll()
                .Where(x => x.Way == "EMAIL")
                .Select(x => x.Server)
                .Distinct().ForEach(x =>
            {
                // Blank or whitespace-only server names are not offered.
                if (x.Trim() != "")
                    textEditMailserver.Properties.Items.Add(x);
            });

            // Runs last so the translated captions replace the designer texts "Add" and "Update".
            Translate();
        }
        /// <summary>
        /// Sets the ExternalUsers
        /// </summary>
        /// <param name="users">A list of ExternalUsers</param>
        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
            // OutboundToGui searches this list by Email to restore the selected key, so it has to
            // be filled before an outbound is loaded.
            searchLookUpEdit1.Properties.DataSource = users;
        }
        /// <summary>
        /// Event, das ausgelöst wird, wenn das Add Button geclickt wird
        /// </summary>
        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        /// <summary>
        /// Unlike the Update handler, no Id is assigned here, so the receiver gets the item exactly
        /// as GuiToOutbound builds it.
        /// </summary>
        private void simpleButtonSaveMail_Click(object sender, EventArgs e)
        {
            // Die Gui nach einem BaseInOutboundItem auslesen
            BaseInOutboundItem item = GuiToOutbound();
            // und via event an die aufrufende Sammelstelle weitergeben
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs { Item = item });
        }

        private void simpleButtonUpdate_Click(object sender, EventArgs e)
        {
            // With no subscriber, no item is built at all.
            if (AddItemClicked != null)
            {
                BaseInOutboundItem item = GuiToOutbound();
                // The Id marks the item as an existing outbound; OutboundId was stored by
                // OutboundToGui.
                item.Id = this.OutboundId;
                AddItemClicked(this, new AddInboundItemEventArgs { Item = item });
            }
        }
        /// <summary>
        /// Leert alle Eingabefelder ihres UserControls
        /// </summary>
        public void ClearInputFields()
        {
            // After this reset, Inbound has to be set again before the next Add, since
            // GuiToOutbound reads Inbound.Name.
            OutboundId = 0;
            Inbound = null;
            comboBoxInBound.SelectedIndex = -1;
            searchLookUpEdit1View.ClearSelection();
            searchLookUpEdit1.EditValue = null;
            textEditMailPassword.Text = "";
            textEditMailPort.Text = "";
            textEditMailSender.Text = "";
            textEditMailserver.Text = "";
            textEditMailUser.Text = "";
            textEditMailWard.Text = "";
            simpleButtonUpdate.Visible = false; // damit der Updatebutton nach der 1. Anlage wieder verschwindet

        }

        /// <summary>
        /// Translate der Sprache für dieses UserControl
        /// </summary>
        public void Translate()
        {
            simpleButtonSaveMail.Text = DLLanguage.Properties.Resources.WORD_ADD;
            simpleButtonUpdate.Text = DLLanguage.Properties.Resources.WORD_CHANGE;
        }

        private void simpleButtonChooseMailBodyFile_Click(object sender, EventArgs e)
        {
            // Only .txt, .html and .htm files can be chosen as the mail body; the chosen path
            // lands in textEditMailBody.
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Text oder HTML Dokument|*.txt;*.html;*.htm"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
                this.textEditMailBody.Text = dialog.FileName;
        }

        private BaseInOutboundItem GuiToOutbound()
        {
            // All text fields except Port are trimmed. Ssl becomes "True" or "False" via
            // bool.ToString. KeyRing is the selected user's Email, or "" when no key is chosen.
            // The body file path is stored in Path.
            return new BaseInOutboundItem
            {
                InboundName = Inbound.Name,
                Way = "EMAIL",
                KeyRing = searchLookUpEdit1.EditValue != null ? ((ExternalUsers)searchLookUpEdit1.EditValue).Email : "",
                Ward = this.textEditMailWard.Text.Trim(),
                Institute = this.textEditMailSender.Text.Trim(),
                MessageTyp = "",
                User = this.textEditMailUser.Text.Trim(),
                Password = this.textEditMailPassword.Text.Trim(),
                Server = this.textEditMailserver.Text.Trim(),
                Port = this.textEditMailPort.Text,
                Ssl = checkEditMailSLL.Checked.ToString(),
                Path = this.textEditMailBody.Text.Trim()

            };
        }


        /// <summary>
        /// Schreibt das übergebene Outbound in die GUI.
        /// </summary>
        /// <param name="outbound">Outboundbase element</param>
        public void OutboundToGui(BaseInOutboundItem outbound)
        {
            // The Update button is shown only for items that already have a positive Id; a new
            // item with Id 0 hides it.
            this.simpleButtonUpdate.Visible = outbound.Id > 0;
            this.textEditMailBody.Text = outbound.Path;
            // For a stored item, the password comes from the matching entry in OutboundStorage
            // rather than from the passed item; with no match or Id 0 the box ends up empty.
            this.textEditMailPassword.Text = outbound.Id > 0 ? OutboundStorage.GetInstance().IbArray.FirstOrDefault(x => x.Id == outbound.Id)?.Password : string.Empty;
            this.textEditMailPort.Text = outbound.Port;
            this.textEditMailSender.Text = outbound.Institute;
            this.textEditMailserver.Text = outbound.Server;
            this.textEditMailUser.Text = outbound.User;
            this.textEditMailWard.Text = outbound.Ward;
            checkEditMailSLL.Checked = outbound.SslBool;
            // Selects the ExternalUsers entry whose Email equals KeyRing; if nothing matches,
            // FirstOrDefault gives null and the lookup shows no key.
            this.searchLookUpEdit1.EditValue = (this.searchLookUpEdit1.Properties.DataSource as IEnumerable<ExternalUsers>).FirstOrDefault(item => item.Email == outbound.KeyRing);
            // Kept so the Update handler can send the changed item back with the same Id.
            this.OutboundId = outbound.Id;
        }

        /// <summary>
        /// Handles the button inside the mail body box; only an OK result replaces the path, so
        /// cancelling keeps the old one.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Text oder HTML Dokument|*.txt;*.html;*.htm"
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.textEditMailBody.Text = dialog.FileName;
        }
    }
}
