using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DLLanguage;
using DLLanguage.Properties;
using Messenger.Forms;
using Messenger.MyEventArgs;
using Messenger.Storages;
using Messenger.UserControls.Inbound;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace Messenger.UserControls
{
    /// <summary>
    /// The import page: lists the import channels and hosts the editors for a directory, a POP3
    /// mailbox and an HTTP server import, switched by the icon panels as on the export page.
    /// </summary>
    public partial class GInbound : ASearchControlClient, IDlTranslateable
    {
        private readonly InOutControlManager _man;

        public override string SearchNullText => "Suche in Import...";

        public GInbound()
        {
            InitializeComponent();
            SearchControlClientclient = gridControlInbound;

            // The own key: an import marked "encrypted" is decrypted with it.
            var ownKeyEmail = DlAppConfig.GetPrivateKey("MASTER");

            _man = new InOutControlManager(panel1);
            _man.AddInOutControl(new InOutboundControl("PATH", pInDir, new InboundPath(ownKeyEmail), InboundAdded));
            _man.AddInOutControl(new InOutboundControl("EMAIL", pInMail, new InboundEmail(ownKeyEmail), InboundAdded));
            _man.AddInOutControl(new InOutboundControl("HTTP", pInHttp, new InboundHttp(ownKeyEmail), InboundAdded));

            pInDir.BackgroundImage = new BaseInOutboundItem { Way = "PATH" }.WayImage;
            pInMail.BackgroundImage = new BaseInOutboundItem { Way = "EMAIL" }.WayImage;
            pInHttp.BackgroundImage = new BaseInOutboundItem { Way = "HTTP" }.WayImage;

            Translate();
            ReloadData();
        }

        public void ReloadData()
        {
            GuiTools.Inbound2DevXPressDataGrid(InboundStorage.GetInstance().IbArray, gridControlInbound);
        }

        public void Translate()
        {
            ColName.Caption = Resources.WORD_INBOUNDNAME;
            ColMessageTyp.Caption = Resources.WORD_MESSAGETYPE;
            ColServer.Caption = Resources.WORD_SERVER;
            ColPort.Caption = Resources.WORD_PORT;
            ColUser.Caption = Resources.WORD_USERNAME;
            ColPassword.Caption = Resources.WORD_PASSWORD;
            ColInstitute.Caption = Resources.WORD_INSTITUTE;
            ColPath.Caption = Resources.WORD_PATH;
            ColKeyRing.Caption = Resources.WORD_KEYRING;
            ColWay.Caption = Resources.WORD_WAY;
            ColFillInbox.Caption = Resources.WORD_FILL_INBOX;
            btDelete.Text = Resources.DELETE_SELECTED_ITEMS;
            gridViewInbound.GroupPanelText = Resources.GROUP_WITH_COLUMN;
        }

        /// <summary>
        /// An editor's Add/Change: a new import needs a valid name no other import has; a change
        /// keeps the Id of the import the editor loaded.
        /// </summary>
        private void InboundAdded(object sender, AddInboundItemEventArgs e)
        {
            var item = e.Item;
            var name = item.Name ?? "";
            var id = e.IsNew ? 0 : ((IInboundToGui)sender).InboundId;
            var others = InboundStorage.GetInstance().IbArray.Where(x => x.Id != id);

            if (!BaseInOutboundItem.CheckIfInboundNameIsValid(name) || BaseInOutboundItem.CheckIfInboundNameExists(name, others))
            {
                XtraMessageBox.Show("Bitte geben Sie einen eindeutigen Namen ohne Komma, Tabulator, '|' oder Zeilenumbruch ein.",
                    Resources.WORD_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            item.Name = name.Trim();
            if (e.IsNew)
            {
                InboundStorage.GetInstance().AddInbound(item);
            }
            else
            {
                item.Id = id;
                TableInbound.Update(item);
            }

            (sender as IUserControlWb)?.ClearInputFields();
            ReloadData();
        }

        private void gridControlInbound_DoubleClick(object sender, EventArgs e)
        {
            if (!(gridViewInbound.GetFocusedRow() is BaseInOutboundItem item)) return;

            var c = _man.GetControlByName((item.Way ?? "").ToUpperInvariant());
            if (c == null) return;

            // Null event args keep the fields, which the editor then fills from the import.
            _man.pInOut_Click(c.Button, null);
            ((IInboundToGui)c.ViewControl).InboundToGui(item);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            var items = gridViewInbound.GetSelectedRows()
                .Select(h => gridViewInbound.GetRow(h) as BaseInOutboundItem)
                .Where(x => x != null)
                .ToList();
            if (items.Count == 0) return;

            var message = "Möchten Sie die gewählten Importe wirklich löschen?\r\n" + string.Join("\r\n", items.Select(x => x.Name));
            if (XtraMessageBox.Show(message, Resources.WORD_WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            foreach (var item in items)
                InboundStorage.GetInstance().RemoveInbound(item);
            ReloadData();
        }
    }
}
