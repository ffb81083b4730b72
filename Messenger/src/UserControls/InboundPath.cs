/*
 * Provides a panel for defining an inbound item that picks up files from a directory. The user
 * enters a name, a folder, an extension filter, a message type and flags, and the Add button packs
 * them into a BaseInOutboundItem raised through AddItemClicked. InboundToGui loads an existing
 * item for editing and switches the button to change mode. ClearInputFields returns the panel to
 * defaults and sets InboundId to 0, which is what marks the next item as new. Picking a message
 * type presets the extension filter, and the folder picker refuses the Windows directory and the
 * root "C:\".
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValteTra.Core.Common.FolderBrowser;
using DLLanguage;
using DLLanguage.Properties;
using ValteTra.Core.Processing;
using Messenger.MyEventArgs;
using Messenger.UserControls.Inbound;

namespace Messenger.UserControls
{
    public partial class InboundPath : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IInboundToGui
    {
        /// <summary>
        /// Raised by AddPath_Click with the collected item; IsNew in the args tells subscribers
        /// whether to add or update.
        /// </summary>
        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;
        /// <summary>
        /// Zero means a new item. InboundToGui sets it from the loaded item and ClearInputFields
        /// resets it.
        /// </summary>
        public int InboundId { get; set; }

        /// <summary>
        /// privateKeyEmail is kept in a hidden text box and copied into KeyRing only when
        /// encryption is checked.
        /// </summary>
        public InboundPath(string privateKeyEmail)
        {
            InitializeComponent();
            this.tbPrivateKey.Text = privateKeyEmail;
            this.checkEditEncrypt.Text = Resources.ENCRYPTED + "?";
            this.sbLPathAdd.Click += AddPath_Click;
            // The SelectedIndexChanged handler is already attached, so moving from no selection to
            // "*" runs it, which enables encryption and sets the extension to "*.*".
            this.comboBoxMessageTypeLocal.SelectedIndex = 0;

            // Each call pairs a control with infoLabel and a hint text; the created objects are
            // not kept in any field.
            new UcInfoOnMouseOver(this.textEditIDNamePath, infoLabel, "Geben Sie hier einen eindeutigen Bezeichner ein.");
            new UcInfoOnMouseOver(this.textEditPath, infoLabel, "Geben Sie hier den Pfad an wovon die Daten abgeholt werden sollen.");
            new UcInfoOnMouseOver(this.textEditFileExtension, infoLabel, "Für alle Dateitypen geben Sie bitte *.* ein.\r\nMöchten Sie hier nur einen bestimmten Dateitypen abholen, geben Sie bitte einen Filter im Format *.ENDUNG an.\r\nBsp.: *.hl7");
            new UcInfoOnMouseOver(this.comboBoxMessageTypeLocal, infoLabel, "Welchen Nachrichtentyp möchten Sie empfangen? Für alle Typen ändern Sie bitte nicht den Wert dieses Feldes.");
            new UcInfoOnMouseOver(this.checkEditEncrypt, infoLabel, "Wenn Ihre Nachrichten verschlüsselt zur Verfügung gestellt werden, müssen Sie dieses Häkchen aktivieren");
            new UcInfoOnMouseOver(this.checkEditFillInboxPath, infoLabel, "Möchten Sie eingehende Nachrichten im Posteingang speichern?");
            new UcInfoOnMouseOver(this.checkEditExecuteManualy, infoLabel, "Importe werden in der Regel autom. abgerufen. Wenn Sie den Import manuell abrufen möchten, aktivieren Sie diese Option.");

            Translate();
        }

        private void AddPath_Click(object sender, EventArgs e)
        {
            // Way is fixed to "PATH" and both flags are stored as "True" or "False". KeyRing is
            // empty when unchecked, and InboundToGui reads an empty KeyRing back as not encrypted.
            var inbound = new BaseInOutboundItem
            {
                Name = this.textEditIDNamePath.Text,
                Way = "PATH",
                MessageTyp = this.comboBoxMessageTypeLocal.Text,
                KeyRing = this.checkEditEncrypt.Checked ? this.tbPrivateKey.Text : "",
                Extesion = this.textEditFileExtension.Text,
                Path = this.textEditPath.Text,
                FillInbox = this.checkEditFillInboxPath.Checked.ToString(),
                OnlyManually = this.checkEditExecuteManualy.Checked.ToString()
            };

            // IsNew is true only while InboundId is 0, that is after construction or
            // ClearInputFields; after loading an item with Id 5 it is false.
            var args = new AddInboundItemEventArgs
            {
                Item = inbound,
                IsNew = this.InboundId == 0
            };

            // With no subscriber the click has no effect.
            if (this.AddItemClicked != null)
            {
                this.AddItemClicked.Invoke(this, args);
            }
        }

        public void ClearInputFields()
        {
            this.textEditIDNamePath.Text = "";
            // If the index was already 0, no change event fires, so the extension is also reset
            // explicitly on the next line.
            this.comboBoxMessageTypeLocal.SelectedIndex = 0;
            this.textEditFileExtension.Text = "*.*";
            this.textEditPath.Text = "";
            this.checkEditEncrypt.Checked = false;
            this.checkEditFillInboxPath.Checked = false;
            this.checkEditExecuteManualy.Checked = false;

            // Makes the next Add count as new and restores the add caption and icon that
            // InboundToGui replaced.
            InboundId = 0;
            this.sbLPathAdd.Text = Resources.WORD_ADD;
            sbLPathAdd.ImageOptions.Image = Messenger.Properties.Resources.add_button_16x16;
        }

        private void comboBoxMessageTypeLocal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, "JOB" unchecks and disables encryption and sets "*.job", while "HL7"
            // enables encryption and sets "*.hl7". Leaving JOB re-enables the box but does not
            // re-check it.
            switch (this.comboBoxMessageTypeLocal.SelectedItem.ToString())
            {
                case "JOB":
                    this.checkEditEncrypt.Checked = false;
                    this.checkEditEncrypt.Enabled = false;
                    this.textEditFileExtension.Text = "*.job";
                    break;
                case "HL7":
                    this.checkEditEncrypt.Enabled = true;
                    this.textEditFileExtension.Text = "*.hl7";
                    break;
                case "LDT":
                    this.checkEditEncrypt.Enabled = true;
                    this.textEditFileExtension.Text = "*.ldt";
                    break;
                case "*":
                    this.checkEditEncrypt.Enabled = true;
                    this.textEditFileExtension.Text = "*.*";
                    break;
                default:
                    break;
            }
        }

        public void Translate()
        {
            this.sbLPathAdd.Text = Resources.WORD_ADD;
            this.checkEditFillInboxPath.Text = Resources.WORD_FILL_INBOX;
        }

        public void InboundToGui(BaseInOutboundItem inbound)
        {
            // A nonzero Id turns the next Add into an update.
            this.InboundId = inbound.Id;
            this.textEditPath.Text = inbound.Path;
            this.textEditFileExtension.Text = inbound.Extesion;
            this.textEditIDNamePath.Text = inbound.Name;
            this.checkEditEncrypt.Checked = !String.IsNullOrWhiteSpace(inbound.KeyRing);
            // FillInbox is stored as bool.ToString() ("True"/"False") in AddPath_Click; any other
            // text or null counts as unchecked.
            this.checkEditFillInboxPath.Checked = inbound.FillInboxBool;
            this.checkEditExecuteManualy.Checked = inbound.OnlyManuallyBool;
            // The type is set last. When it differs from the current selection,
            // SelectedIndexChanged fires and replaces the extension loaded above with the type's
            // default, so the stored extension is set again afterwards. For JOB it also unchecks
            // encryption.
            this.comboBoxMessageTypeLocal.SelectedItem = inbound.MessageTyp;
            this.textEditFileExtension.Text = inbound.Extesion;

            // Signals edit mode; ClearInputFields switches back.
            this.sbLPathAdd.Text = Resources.WORD_CHANGE;
            sbLPathAdd.ImageOptions.Image = Messenger.Properties.Resources.save_edit_16x16;
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var folderBrowser = new FolderSelectDialog();
            folderBrowser.ShowDialog();
            this.textEditPath.Text = folderBrowser.SelectedPath;

            // Rejects any path under C:\WINDOWS regardless of case, such as "c:\windows\temp", as
            // well as exactly "C:\". Other roots such as "D:\" are accepted. After the warning the
            // field is emptied.
            if (this.textEditPath.Text.StartsWith("C:\\WINDOWS", StringComparison.OrdinalIgnoreCase) || this.textEditPath.Text == "C:\\")
            {                
                XtraMessageBox.Show("Die Auswahl des Verzeichnisses " + this.textEditPath.Text + " ist nicht erlaubt", Resources.WORD_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textEditPath.Text = "";
            }
        }
    }
}
