/*
 * Form panel for entering an e-mail inbound login (server, user, password, port, SSL, encryption,
 * inbox and manual-fetch flags). The constructor fills the server dropdown from stored EMAIL
 * inbounds and attaches help texts for infoLabel. Add packs the fields into a BaseInOutboundItem
 * and raises AddItemClicked. InboundId is the shared state: InboundToGui sets it while loading an
 * existing item, and ClearInputFields resets it to 0, which decides whether Add reports a new
 * item.
 */
using DevExpress.XtraEditors;
using DLLanguage;
using Messenger.MyEventArgs;
using System;
using System.Windows.Forms;
using ValteTra.Core.Processing;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using System.Linq;
using Messenger.UserControls.Inbound;

namespace Messenger.UserControls
{
    public partial class InboundEmail : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IInboundToGui
    {
        /// <summary>
        /// A value of 0 means the fields describe a new entry, and any other value means they
        /// describe a stored one.
        /// </summary>
        public int InboundId { get; set; }

        public InboundEmail(string privateKeyEmail)
        {
            InitializeComponent();

            // The key sits in a hidden textbox and reaches KeyRing only when the encrypt box is
            // checked.
            tbPrivateKey.Text = privateKeyEmail;

            checkEditEncrypt.Text = DLLanguage.Properties.Resources.ENCRYPTED + "?";

            sbEMAILAdd.Click += AddEmail_Click;

            // Each call pairs one input with infoLabel and a help text, and the helper objects are
            // not kept in fields.
            new UcInfoOnMouseOver(textEditEmailName, infoLabel, "Geben Sie hier einen eindeutigen Bezeichner ein.");
            new UcInfoOnMouseOver(textEditServerMail, infoLabel, "Geben Sie hier bitte die POP3-Addresse Ihres Mailservers ein.\r\nBsp.: pop3.mailserver.example");
            new UcInfoOnMouseOver(textEditUsernameEmail, infoLabel, "Geben Sie hier Ihren POP3 Benutzernamen an.");
            new UcInfoOnMouseOver(textEditEMailPassword, infoLabel, "Geben Sie hier Ihr POP3 Passwort an.");
            new UcInfoOnMouseOver(textEditEMailPort, infoLabel, "Geben Sie hier den Port Ihres POP3 Mailserver an.\r\nStandard: 110");
            new UcInfoOnMouseOver(checkEditMailSSL, infoLabel, "Werden die Daten über eine gesicherte SSL Verbindung geladen?");
            new UcInfoOnMouseOver(checkEditEncrypt, infoLabel, "Wenn Ihnen die Daten verschlüsselt zur Verfügung gestellt werden, müssen Sie dieses Häkchen aktivieren");
            new UcInfoOnMouseOver(checkEditFillInboxEMail, infoLabel, "Möchten Sie eingehende Nachrichten im Posteingang speichern?");
            new UcInfoOnMouseOver(checkEditExecuteManualy, infoLabel, "Importe werden in der Regel autom. abgerufen. Wenn Sie den Import manuell abrufen möchten, aktivieren Sie diese Option.");

            // Distinct runs on the untrimmed names, so "pop" and "pop " both become suggestions;
            // blank or whitespace-only names are skipped.
            TableInbound.SelectAll()
                .Where(x => x.Way.Equals(InboundWayType.EMAIL.ToString(), StringComparison.InvariantCultureIgnoreCase))
                .Select(x => x.Server)
                .Distinct()
                .ForEach(x =>
                {
                    if (x.Trim() != string.Empty)
                        textEditServerMail.Properties.Items.Add(x);
                });

            // This runs after InitializeComponent, so the resource captions replace the designer
            // texts.
            Translate();
        }

        //ADD EMAIL LOGIN TO INBOUND CONFIG
        private void AddEmail_Click(object sender, EventArgs e)
        {
            // Flags are stored as "True"/"False" via bool.ToString; server, user and password are
            // trimmed, but name and port are not.
            var newInbound = new BaseInOutboundItem
            {
                Name = textEditEmailName.Text,
                Way = "EMAIL",
                MessageTyp = "",
                KeyRing = checkEditEncrypt.Checked ? tbPrivateKey.Text : "",
                FillInbox = checkEditFillInboxEMail.Checked.ToString(),
                Server = textEditServerMail.Text.Trim(),
                User = textEditUsernameEmail.Text.Trim(),
                Password = textEditEMailPassword.Text.Trim(),
                Port = textEditEMailPort.Text,
                Ssl = checkEditMailSSL.Checked.ToString(),
                OnlyManually = checkEditExecuteManualy.Checked.ToString()
            };

            // IsNew is true while InboundId is 0, so after ClearInputFields or before any
            // InboundToGui call; with no subscriber nothing happens.
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs { Item = newInbound, IsNew = InboundId == 0 });
        }

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        /// <summary>
        /// Returns the panel to add mode, so the next Add is reported as new and the button shows
        /// the add caption and icon again.
        /// </summary>
        public void ClearInputFields()
        {
            InboundId = 0;
            textEditEmailName.Text = "";
            checkEditFillInboxEMail.Checked = false;
            textEditServerMail.Text = "";
            textEditUsernameEmail.Text = "";
            textEditEMailPassword.Text = "";
            textEditEMailPort.Text = "";
            checkEditMailSSL.Checked = false;
            checkEditEncrypt.Checked = false;
            checkEditExecuteManualy.Checked = false;
            sbEMAILAdd.Text = DLLanguage.Properties.Resources.WORD_ADD;
            sbEMAILAdd.ImageOptions.Image = Properties.Resources.add_button_16x16;
        }

        public void Translate()
        {
            sbEMAILAdd.Text = DLLanguage.Properties.Resources.WORD_ADD;
            checkEditFillInboxEMail.Text = DLLanguage.Properties.Resources.WORD_FILL_INBOX;
        }

        public void InboundToGui(BaseInOutboundItem inbound)
        {
            textEditEmailName.Text = inbound.Name;
            // Only whether a non-blank key exists is shown, not the key itself.
            checkEditEncrypt.Checked = inbound.KeyRing != null && inbound.KeyRing.Trim() != "";
            checkEditFillInboxEMail.Checked = inbound.FillInboxBool;
            textEditServerMail.Text = inbound.Server;
            textEditUsernameEmail.Text = inbound.User;
            // The password is reread from the stored row with the same Id, not taken from the
            // item; for Id 0 or less it is empty, and a missing row yields null.
            textEditEMailPassword.Text = inbound.Id > 0 ? TableInbound.SelectAll().FirstOrDefault(x => x.Id == inbound.Id)?.Password : string.Empty;
            textEditEMailPort.Text = inbound.Port;
            checkEditMailSSL.Checked = inbound.SslBool;
            checkEditExecuteManualy.Checked = inbound.OnlyManuallyBool;
            // After this, a nonzero Id makes the next Add report IsNew false.
            InboundId = inbound.Id;
            sbEMAILAdd.Text = DLLanguage.Properties.Resources.WORD_CHANGE;
            sbEMAILAdd.ImageOptions.Image = Properties.Resources.save_edit_16x16;
        }
    }
}
