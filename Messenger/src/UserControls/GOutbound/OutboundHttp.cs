/*
 * A user control for editing one HTTP outbound item. OutboundToGui fills the fields from an item,
 * and GuiToOutbound builds a new item back from those fields. Both the Add and Update buttons
 * raise AddItemClicked with that built item; Update also carries OutboundId. SetExternalUsers must
 * run before OutboundToGui because the recipient lookup reads its list. Inbound must be set before
 * either button is clicked.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DLLanguage;
using ValteTra.Core;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.MyEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Messenger.UserControls.GOutbound
{
    public partial class OutboundHttp : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IOutboundToGui
    {
        /// <summary>
        /// Id of the item last loaded by OutboundToGui; 0 marks a new item, and ClearInputFields
        /// resets it to 0.
        /// </summary>
        public int OutboundId { get; set; }
        public BaseInOutboundItem Inbound { get; set; }

        public OutboundHttp()
        {
            InitializeComponent();

            // Each helper shows its hint text in _labelInfo; the instances are not kept in fields.
            new UcInfoOnMouseOver(TextEditHttpPostLink, _labelInfo,  "Geben Sie hier bitte den Pfad zum Http Serverscript ein");
            new UcInfoOnMouseOver(TextEditUploadField, _labelInfo,  "Geben Sie hier bitte die Form Variable für den Dateiupload ein");
            new UcInfoOnMouseOver(_searchLookUpEdit1, _labelInfo,  "Wählen Sie hier den Schlüssel Ihres Kommunikationspartners aus um die Daten für diesen zu verschlüsseln.");
         
            // Default form field name for the upload; ClearInputFields restores the same value.
            TextEditUploadField.Text = "FILENAME";

            _searchLookUpEdit1.EditValue = null;

            // Clearing first matters because InitializeComponent already added these two entries;
            // without it each would be listed twice.
            ComboBoxEditType.Items.Clear();
            ComboBoxEditType.Items.Add("File");
            ComboBoxEditType.Items.Add("DL-Webserver");
            ComboBoxEditType.SelectedIndex = 0;
            
            
            // Offers each distinct server of the stored HTTP outbounds as an MRU suggestion; blank
            // or whitespace-only servers are skipped.
            TableOutbound.SelectAll().Where(x => x.Way == "HTTP").Select(x => x.Server).Distinct().ForEach(x =>
            {
                if (x.Trim() != "")
                    TextEditHttpPostLink.Properties.Items.Add(x);
            });
    
            Translate();
        }

        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
            _searchLookUpEdit1.Properties.DataSource = users;
        }



        public void ClearInputFields()
        {

            OutboundId = 0;

            Inbound = null;

            _searchLookUpEdit1View.ClearSelection();
            _searchLookUpEdit1.EditValue = null;
            _textWardPath.Text = "";
            _textSenderPath.Text = "";
            TextEditUploadField.Text = "FILENAME";

            _teUser.Text = "";
            _tePassword.Text = "";

            simpleButtonUpdate.Visible = false;


        }

      

        private void button1_Click(object sender, EventArgs e)
        {
            AddItemClicked?.Invoke(this, new AddInboundItemEventArgs { Item = GuiToOutbound() });
        }

        /// <summary>
        /// Builds the same item as Add but stamps it with OutboundId so the handler can treat it as
        /// a change; does nothing when no handler is attached.
        /// </summary>
        private void simpleButtonUpdate_Click(object sender, EventArgs e)
        {
            if (AddItemClicked != null)
            {
                var item = GuiToOutbound();
                item.Id = OutboundId;
                AddItemClicked.Invoke(this, new AddInboundItemEventArgs { Item = item });
            }
        }

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked = null;


        public void Translate()
        {
            _simpleButtonSaveMail.Text = DLLanguage.Properties.Resources.WORD_ADD;
            simpleButtonUpdate.Text = DLLanguage.Properties.Resources.WORD_CHANGE;
        }
      
        /// <summary>
        /// With no recipient selected, KeyRing is an empty string; with no type selected,
        /// MessageTyp falls back to "File".
        /// </summary>
        private BaseInOutboundItem GuiToOutbound()
        {
            return new BaseInOutboundItem
            {
                InboundName = Inbound.Name,
                Way = "HTTP",
                KeyRing = _searchLookUpEdit1.EditValue != null ? ((ExternalUsers)_searchLookUpEdit1.EditValue).Email : "",
                Ward = _textWardPath.Text.Trim(),
                Institute = _textSenderPath.Text.Trim(),
                OutHttpFileUploadFieldName = TextEditUploadField.Text.Trim(),
                MessageTyp = ComboBoxEditType.SelectedItem as string ?? "File",
                Server = TextEditHttpPostLink.Text.Trim(),
                User = _teUser.Text.Trim(),
                Password = _tePassword.Text.Trim()
            };

        }

        public void OutboundToGui(BaseInOutboundItem outbound)
        {
            
               // Update is shown only for stored items (Id > 0); Add remains available in both
               // cases.
               simpleButtonUpdate.Visible = outbound.Id > 0;

                TextEditHttpPostLink.Text = outbound.Server;
                TextEditUploadField.Text = outbound.OutHttpFileUploadFieldName;
                ComboBoxEditType.SelectedItem = outbound.MessageTyp;
                _textSenderPath.Text = outbound.Institute;
                _textWardPath.Text = outbound.Ward;
                TextEditUploadField.Text =outbound.OutHttpFileUploadFieldName;

               
                _teUser.Text = outbound.User;

                // The password comes from OutboundStorage by Id, not from the passed item; new
                // items get an empty box, and an unmatched Id gives null.
                _tePassword.Text = outbound.Id > 0 ? OutboundStorage.GetInstance().IbArray.FirstOrDefault(x => x.Id == outbound.Id)?.Password : String.Empty;

                // The recipient is matched by email against the list from SetExternalUsers; no
                // match leaves it null, which shows the "not encrypted" text.
                _searchLookUpEdit1.EditValue =  ( _searchLookUpEdit1.Properties.DataSource as IEnumerable<ExternalUsers>)
                    .FirstOrDefault(item => item.Email == outbound.KeyRing);

                OutboundId = outbound.Id;        
        }
    }
}
