/*
 * Provides the editor for one HTTP inbound entry. The constructor builds the form, fills the
 * server dropdown from stored HTTP inbounds and wires the button. InboundToGui loads an existing
 * entry and ClearInputFields resets the form to a blank one; both set InboundId. AddHttp_Click
 * reads InboundId to mark the entry as new or changed, then raises AddItemClicked with a
 * BaseInOutboundItem built from the fields, leaving storage to the event's subscribers.
 */
using Messenger.MyEventArgs;
using System;
using ValteTra.Core.BusinessLayer;
using System.Linq;
using System.Windows.Forms;
using ValteTra.Core.Processing;
using Messenger.UserControls.Inbound;
using ValteTra.Core.Common;
using DLLanguage.Properties;

namespace Messenger.UserControls
{
    public partial class InboundHttp : UserControl, IInOutBoundControl, IUserControlWb, DLLanguage.IDlTranslateable, Inbound.IInboundToGui
    {
        public InboundHttp(string privateKeyEmail)
        {
            InitializeComponent();

            // The hidden text box holds the key passed in; it becomes the item's KeyRing only when
            // encryption is ticked.
            tbPrivateKey.Text = privateKeyEmail;
            checkEditEncrypt.Text = Resources.ENCRYPTED + "?";
            textEditFileType.Text = "*";
            simpleButtonAddInbound.Click += AddHttp_Click;

            //// Infolabel
            new UcInfoOnMouseOver(textEditIDNameHttp, infoLabel, "Geben Sie hier einen eindeutigen Bezeichner ein");
            // Each helper shows its hint in infoLabel while the mouse is over the named control.
            new UcInfoOnMouseOver(textEditServer, infoLabel, "Geben Sie hier den HTTP Pfad zu Ihrem Server an." + "\r\n" + "Beispiel:" + "\r\n" + "http://server.example");
            new UcInfoOnMouseOver(textEditUsername, infoLabel, "Wenn der HTTP Server einen Benutzernamen benötigt, tragen Sie diesen hier ein");
            new UcInfoOnMouseOver(textEditPassword, infoLabel, "Wenn der HTTP Server ein Passwort benötigt, tragen Sie dieses hier ein");
            new UcInfoOnMouseOver(textEditHttpIntitut, infoLabel, "Geben Sie hier das Institutskürzel ein, für das Sie Dateien abholen möchten.");
            new UcInfoOnMouseOver(textEditPort, infoLabel, "Falls Sie den Standardport (Port 80) für den HTTP Server verwenden können Sie dieses Feld leer lassen. Andernfalls tragen Sie hier bitte Ihre alternative Portnummer ein");
            new UcInfoOnMouseOver(textEditFileType, infoLabel, "Welchen Dateityp möchten Sie empfangen? Beispiele: *, *.*, *.hl7, *.ldt, *.pdf");
            new UcInfoOnMouseOver(checkEditEncrypt, infoLabel, "Wenn Ihnen die Daten verschlüsselt zur Verfügung gestellt werden, müssen Sie dieses Häkchen aktivieren");
            new UcInfoOnMouseOver(checkEditFillInboxhttp, infoLabel, "Möchten Sie eingehende Nachrichten im Posteingang speichern?");
            new UcInfoOnMouseOver(checkEditExecuteManualy, infoLabel, "Importe werden in der Regel autom. abgerufen. Wenn Sie den Import manuell abrufen möchten, aktivieren Sie diese Option.");

            // Offers previously used servers: only rows whose Way equals "HTTP" ignoring case are
            // used, duplicates are removed, and blank or whitespace-only servers are skipped.
            TableInbound.SelectAll()
                .Where(x => x.Way.Equals(InboundWayType.HTTP.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                .Select(x => x.Server)
                .Distinct()
                .ForEach(x =>
                {
                    if (x.Trim() != "")
                        textEditServer.Properties.Items.Add(x);
                });

            // Runs last so the localized button and label texts replace the designer defaults.
            Translate();
        }

        private void AddHttp_Click(object sender, EventArgs e)
        {
            // Name, file type and port are taken as typed, while server, user, password and
            // institute are trimmed; the check boxes are stored as "True" or "False" strings.
            BaseInOutboundItem item = new BaseInOutboundItem()
            {
                Name = textEditIDNameHttp.Text,
                Way = "HTTP",
                MessageTyp = textEditFileType.Text,
                Server = textEditServer.Text.Trim(),
                User = textEditUsername.Text.Trim(),
                Password = textEditPassword.Text.Trim(),
                KeyRing = checkEditEncrypt.Checked ? tbPrivateKey.Text : "",
                Port = textEditPort.Text,
                FillInbox = checkEditFillInboxhttp.Checked.ToString(),
                Institute = textEditHttpIntitut.Text.Trim(),
                OnlyManually = checkEditExecuteManualy.Checked.ToString()
            };

            // InboundId is 0 after construction or ClearInputFields, so the item counts as new;
            // after InboundToGui loads a saved entry with, say, Id 7, the same click reports IsNew
            // false.
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs
            {
                Item = item,
                IsNew = InboundId == 0,
            });
        }

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        public int InboundId { get; set; }

        public void ClearInputFields()
        {
            // Resetting the id returns the control to add mode, which the button text and icon
            // below also show.
            InboundId = 0;
            textEditIDNameHttp.Text = "";
            textEditServer.Text = "";
            textEditUsername.Text = "";
            textEditPassword.Text = "";
            textEditPort.Text = "";
            checkEditFillInboxhttp.Checked = false;
            textEditHttpIntitut.Text = "";
            checkEditEncrypt.Checked = false;
            checkEditExecuteManualy.Checked = false;
            simpleButtonAddInbound.Text = Resources.WORD_ADD;
            simpleButtonAddInbound.ImageOptions.Image = Properties.Resources.add_button_16x16;
            textEditFileType.Text = "";
        }

        public void Translate()
        {
            simpleButtonAddInbound.Text = Resources.WORD_ADD;
            checkEditFillInboxhttp.Text = Resources.WORD_FILL_INBOX;
            labelControl7.Text = Resources.WORD_FILETYPE;
        }

        public void InboundToGui(BaseInOutboundItem inbound)
        {
            textEditServer.Text = inbound.Server;
            textEditIDNameHttp.Text = inbound.Name;
            textEditPort.Text = inbound.Port;
            // AddHttp_Click writes this value with Checked.ToString(), so entries saved here
            // round-trip; any other text or null counts as unchecked.
            checkEditFillInboxhttp.Checked = inbound.FillInboxBool;
            // Encryption shows as ticked exactly when the stored KeyRing has non-whitespace text,
            // the inverse of how AddHttp_Click fills KeyRing.
            checkEditEncrypt.Checked = !string.IsNullOrWhiteSpace(inbound.KeyRing);
            textEditUsername.Text = inbound.User;
            // The password is looked up again in the inbound table by Id rather than taken from
            // the passed item; for Id 0 or less the field gets an empty string, and when no row
            // matches it gets null.
            textEditPassword.Text = inbound.Id > 0 ? TableInbound.SelectAll().FirstOrDefault(x => x.Id == inbound.Id)?.Password : string.Empty;
            textEditHttpIntitut.Text = inbound.Institute;
            checkEditExecuteManualy.Checked = inbound.OnlyManuallyBool;
            textEditFileType.Text = inbound.MessageTyp;

            // Storing the id makes the next click report an update instead of a new entry.
            InboundId = inbound.Id;

            simpleButtonAddInbound.Text = Resources.WORD_CHANGE;
            simpleButtonAddInbound.ImageOptions.Image = Properties.Resources.save_edit_16x16;
        }
    }
}
