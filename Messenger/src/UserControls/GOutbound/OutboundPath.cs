using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DLLanguage;
using DLLanguage.Properties;
using Messenger.MyEventArgs;
using ValteTra.Core.Common.FolderBrowser;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace Messenger.UserControls.GOutbound
{
    /// <summary>
    /// Editor of a directory export (Way "PATH"). The write format is one of the message types
    /// the file export handles; the mobile format has its own editor (OutboundPathMobile).
    /// </summary>
    public partial class OutboundPath : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IOutboundToGui
    {
        public int OutboundId { get; set; }
        public BaseInOutboundItem Inbound { get; set; }

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        public OutboundPath()
        {
            InitializeComponent();

            ComboBoxEditType.Items.AddRange(new object[] { "File", "DL-Webserver", "LDT-Merge", "HL7-To-PDF", "Barcode-Filename", "Barcode-JSON", "Barcode-Split" });
            ComboBoxEditType.SelectedIndex = 0;
            searchLookUpEdit1.EditValue = null;

            new UcInfoOnMouseOver(textEditPath, labelInfo, "Geben Sie hier das Verzeichnis an, wo die Dateien abgelegt werden sollen");
            new UcInfoOnMouseOver(textSenderPath, labelInfo, "Möchten Sie nur Nachrichten für einen bestimmten Einsender weiterleiten, tragen Sie hier das Kürzel an\r\n Für alle tragen Sie '*' ein");
            new UcInfoOnMouseOver(textWardPath, labelInfo, "Möchten Sie nur Nachrichten für eine bestimmte Station weiterleiten, tragen Sie hier das Kürzel an");
            new UcInfoOnMouseOver(textEditPathUsername, labelInfo, "Für den Nachrichtentyp \"DL-Webserver\" geben Sie hier bitte den Benutzernamen an.");
            new UcInfoOnMouseOver(textEditPathPassword, labelInfo, "Für den Nachrichtentyp \"DL-Webserver\" geben Sie hier bitte das Passwort an.");
            new UcInfoOnMouseOver(textEditSemaphore, labelInfo, "Endung einer Semaphore-Datei, die nach jeder Datei geschrieben wird (leer: keine).");
            new UcInfoOnMouseOver(textEditBarcodeTypes, labelInfo, "Für die Barcode-Formate: die zu lesenden Barcode-Typen (leer: alle).");
            new UcInfoOnMouseOver(searchLookUpEdit1, labelInfo, "Wählen Sie hier den Schlüssel Ihres Kommunikationspartners aus um die Daten für diesen zu verschlüsseln.");

            Translate();
        }

        public void Translate()
        {
            simpleButtonAddInbound.Text = Resources.WORD_ADD;
            simpleButtonUpdate.Text = Resources.WORD_CHANGE;
        }

        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
            searchLookUpEdit1.Properties.DataSource = users;
        }

        private void simpleButtonAddInbound_Click(object sender, EventArgs e)
        {
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs { Item = GuiToOutbound() });
        }

        private void simpleButtonUpdate_Click(object sender, EventArgs e)
        {
            if (AddItemClicked == null) return;
            var outbound = GuiToOutbound();
            outbound.Id = OutboundId;
            AddItemClicked(this, new AddInboundItemEventArgs { Item = outbound });
        }

        private void textEditPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var fsd = new FolderSelectDialog();
            if (fsd.ShowDialog() == DialogResult.OK)
                textEditPath.Text = fsd.SelectedPath;
        }

        /// <summary>
        /// "File" writes the file as it is, so only the folder applies; the other formats also
        /// use sender, ward and the web-server login.
        /// </summary>
        private void ComboBoxEditType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isFile = (string)ComboBoxEditType.SelectedItem == "File";
            textSenderPath.Enabled = !isFile;
            textWardPath.Enabled = !isFile;
            textEditPathUsername.Enabled = !isFile;
            textEditPathPassword.Enabled = !isFile;
        }

        public void ClearInputFields()
        {
            OutboundId = 0;
            Inbound = null;

            ComboBoxEditType.SelectedIndex = 0;
            textEditPath.Text = "";
            textSenderPath.Text = "";
            textWardPath.Text = "";
            textEditPathUsername.Text = "";
            textEditPathPassword.Text = "";
            textEditSemaphore.Text = "";
            textEditBarcodeTypes.Text = "";
            searchLookUpEdit1.EditValue = null;
            checkEditOverwrite.Checked = false;

            simpleButtonUpdate.Visible = false;
        }

        /// <summary>
        /// Inbound must be set (the hosting page does so when the editor is shown). KeyRing is the
        /// chosen recipient's e-mail, or "" for no encryption.
        /// </summary>
        private BaseInOutboundItem GuiToOutbound()
        {
            return new BaseInOutboundItem
            {
                InboundName = Inbound.Name,
                Way = "PATH",
                MessageTyp = ComboBoxEditType.SelectedItem as string ?? "File",
                KeyRing = searchLookUpEdit1.EditValue is ExternalUsers user ? user.Email : "",
                Path = textEditPath.Text.Trim(),
                Institute = textSenderPath.Text.Trim(),
                Ward = textWardPath.Text.Trim(),
                User = textEditPathUsername.Text.Trim(),
                Password = textEditPathPassword.Text.Trim(),
                Semaphore = textEditSemaphore.Text.Trim(),
                BarcodeTypes = textEditBarcodeTypes.Text.Trim(),
                Overwrite = checkEditOverwrite.Checked.ToString()
            };
        }

        public void OutboundToGui(BaseInOutboundItem outbound)
        {
            simpleButtonUpdate.Visible = outbound.Id > 0;

            ComboBoxEditType.SelectedItem = outbound.MessageTyp;
            textEditPath.Text = outbound.Path;
            textSenderPath.Text = outbound.Institute;
            textWardPath.Text = outbound.Ward;
            textEditPathUsername.Text = outbound.User;
            // The grid shows masked passwords, so the stored one is read by Id.
            textEditPathPassword.Text = outbound.Id > 0 ? OutboundStorage.GetInstance().GetOutboundById(outbound.Id)?.Password : string.Empty;
            textEditSemaphore.Text = outbound.Semaphore;
            textEditBarcodeTypes.Text = outbound.BarcodeTypes;
            checkEditOverwrite.Checked = outbound.OverwriteBool;
            searchLookUpEdit1.EditValue = (searchLookUpEdit1.Properties.DataSource as IEnumerable<ExternalUsers>)?
                .FirstOrDefault(item => item.Email == outbound.KeyRing);

            OutboundId = outbound.Id;
        }
    }
}
