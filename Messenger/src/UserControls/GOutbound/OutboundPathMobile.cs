/*
 * Edits one path-based outbound entry of the "DL-Webserver-Mobile" message type, made up of a
 * folder, a sender code, a ward code, a username and a password. The Add and Update buttons both
 * build a BaseInOutboundItem through GuiToOutbound and raise AddItemClicked. Update also copies
 * OutboundId onto the item, while Add leaves Id unset. OutboundToGui fills the fields, stores the
 * id and shows Update. ClearInputFields resets the id, Inbound and every field, and hides Update
 * again.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ValteTra.Core.Common.FolderBrowser;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using DLLanguage;
using DLLanguage.Properties;
using Messenger.MyEventArgs;

#endregion

namespace Messenger.UserControls.GOutbound
{
    public partial class OutboundPathMobile : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IOutboundToGui
    {

        public OutboundPathMobile()
        {
            InitializeComponent();
            // Each helper pairs one input with the shared labelInfo area and a German hint text.
            // The instances are not kept in fields.
            new UcInfoOnMouseOver(textSenderPath, labelInfo,
                "Möchten Sie nur Nachrichten für einen bestimmten Einsender weiterleiten, tragen Sie hier das Kürzel an\r\n Für alle tragen Sie '*' ein");
            new UcInfoOnMouseOver(textWardPath, labelInfo, "Möchten Sie nur Nachrichten für eine bestimmte Station weiterleiten, tragen Sie hier das Kürzel an");
            new UcInfoOnMouseOver(textEditPath, labelInfo, "Geben Sie hier das Verzeichnis an, wo die Dateien abgelegt werden sollen");
            new UcInfoOnMouseOver(textEditPathUsername, labelInfo, "Für den Nachrichtentyp \"DLWebserver\" geben Sie hier bitte den Benutzernamen an.");
            new UcInfoOnMouseOver(textEditPathPassword, labelInfo, "Für den Nachrichtentyp \"DLWebserver\" geben Sie hier bitte das Passwort an.");
            // Runs after InitializeComponent, so the localized captions replace the designer texts
            // "Add" and "Update".
            Translate();
        }


        #region Getter-Setter

        /// <summary>
        /// Holds 0 until OutboundToGui loads an entry, and ClearInputFields sets it back to 0. Only
        /// the Update path writes it into the item.
        /// </summary>
        public int OutboundId { get; set; }
        /// <summary>
        /// Must be non-null before either button is clicked, because GuiToOutbound reads
        /// Inbound.Name. ClearInputFields sets it to null.
        /// </summary>
        public BaseInOutboundItem Inbound { get; set; }

        #endregion

        #region Events

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        #endregion

        #region AddInbound

        private void simpleButtonAddInbound_Click(object sender, EventArgs e)
        {
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs() { Item = GuiToOutbound() });
        }

        private void simpleButtonUpdate_Click(object sender, EventArgs e)
        {
            // With no subscriber, Update does nothing and does not even build the item.
            if (AddItemClicked != null)
            {
                var outbound = GuiToOutbound();
                outbound.Id = OutboundId;
                AddItemClicked(this, new AddInboundItemEventArgs() { Item = outbound });
            }
        }

        #endregion

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            FolderSelectDialog fsd = new FolderSelectDialog();
            fsd.ShowDialog();
            textEditPath.Text = fsd.SelectedPath;
        }


        public void ClearInputFields()
        {
            OutboundId = 0;
            Inbound = null;

            textEditPath.Text = "";
            textWardPath.Text = "";
            textSenderPath.Text = "";
            textEditPathUsername.Text = "";
            textEditPathPassword.Text = "";

            // Hides Update so that only Add applies to the cleared form until OutboundToGui runs
            // again.
            simpleButtonUpdate.Visible = false;
        }

        /// <summary>
        /// With "File" selected, only the folder field stays enabled. Any other selection enables
        /// all five inputs.
        /// </summary>
        private void comboBoxEditType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedType = (string)((ComboBox)sender).SelectedItem;
            if (selectedType == "File")
            {
                textSenderPath.Enabled = false;
                textWardPath.Enabled = false;
                textEditPath.Enabled = true;
                textEditPathUsername.Enabled = false;
                textEditPathPassword.Enabled = false;
            }
            else
            {
                textSenderPath.Enabled = true;
                textWardPath.Enabled = true;
                textEditPath.Enabled = true;
                textEditPathUsername.Enabled = true;
                textEditPathPassword.Enabled = true;
            }
        }

        public void Translate()
        {
            simpleButtonAddInbound.Text = (Resources.WORD_ADD);
            simpleButtonUpdate.Text = (Resources.WORD_CHANGE);
        }

        private BaseInOutboundItem GuiToOutbound()
        {
            // Way, KeyRing and MessageTyp are fixed values. Every text field is trimmed, so "
            // C:\out " is stored as "C:\out".
            return new BaseInOutboundItem()
            {
                InboundName = Inbound.Name,
                Way = "PATH",
                KeyRing = "",

                Path = textEditPath.Text.Trim(),
                Ward = textWardPath.Text.Trim(),
                Institute = textSenderPath.Text.Trim(),
                MessageTyp = "DL-Webserver-Mobile",

                User = textEditPathUsername.Text.Trim(),
                Password = textEditPathPassword.Text.Trim()
            };
        }

        public void OutboundToGui(BaseInOutboundItem outbound)
        {
            simpleButtonUpdate.Visible = true;

            textEditPath.Text = outbound.Path;
            textWardPath.Text = outbound.Ward;
            textSenderPath.Text = outbound.Institute;
            textEditPathUsername.Text = outbound.User;
            // The password is not read from the passed item but looked up by Id in
            // OutboundStorage. An Id of 0 or less gives an empty string, and an Id with no
            // matching entry gives null.
            textEditPathPassword.Text = outbound.Id > 0 ? OutboundStorage.GetInstance().IbArray.FirstOrDefault(x => x.Id == outbound.Id)?.Password : string.Empty;

            OutboundId = outbound.Id;
        }

        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
        }

        /// <summary>
        /// Folder button inside textEditPath: the path from FolderSelectDialog replaces the folder
        /// text.
        /// </summary>
        private void buttonEdit1_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            FolderSelectDialog fsd = new FolderSelectDialog();
            fsd.ShowDialog();
            textEditPath.Text = fsd.SelectedPath;
        }
    }
}
