using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid;

using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Core.Security.PGP;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;

namespace Messenger.Forms
{
    /// <summary>
    /// Fills combo boxes and DevExpress grids with connections and PGP key emails.
    /// </summary>
    public class GuiTools
    {

        /// <summary>
        /// Inbound in ein Combo-Box über geben.
        /// </summary>
        /// <param name="combobox">
        /// The combobox.
        /// </param>
        /// <param name="withStarForAll">
        /// if set to <c>true</c> [with star for all].
        /// </param>
        public static void Inbound2ComboBox(ComboBox combobox, bool withStarForAll)
        {
            // Cleared first so repeated calls list each entry once.
            combobox.Items.Clear();
            if (withStarForAll)
            {
                // With the star, real names start at index 1.
                combobox.Items.Add("*");
            }

            foreach (BaseInOutboundItem item in InboundStorage.GetInstance().IbArray)
            {
                combobox.Items.Add(item.Name);
            }
        }

        /// <summary>
        /// Holt die Schlüsselpaar und gibt diese an ein Combo-Box.
        /// </summary>
        /// <param name="combobox">
        /// The combobox.
        /// </param>
        /// <param name="keyfilter">
        /// The keyfilter.
        /// </param>
        /// <param name="showDlInternalUser">
        /// Die DL-interne User anzeigen.
        /// </param>
        public static void KeyPair2ComboBox(ComboBox combobox, KeyFilter keyfilter, bool showDlInternalUser)
        {
            // A new PGP handle is created on each call.
            AGpgHandle gpg = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.None, false, LogSingleton.Instance);
            combobox.Items.Clear();
            IList<KeyPair> keys = gpg.GetKeys(keyfilter, showDlInternalUser);

            foreach (KeyPair k in keys)
            {
                // Only the email is listed, so keys sharing an email appear twice.
                combobox.Items.Add(k.Userid.Email);
            }
        }

        /// <summary>
        /// Inbound in ein DevXpressDataGrid übergeben.
        /// </summary>
        /// <param name="inOrOutbound">
        /// The obj list.
        /// </param>
        /// <param name="gridControl">
        /// The grid control.
        /// </param>
        public static void Inbound2DevXPressDataGrid(IEnumerable<BaseInOutboundItem> inOrOutbound, GridControl gridControl)
        {
            List<BaseInOutboundItem> newList = new List<BaseInOutboundItem>();

            foreach (BaseInOutboundItem q in inOrOutbound)
            {
                // Clones keep the masked password out of the stored items; edits in the grid
                // change only the clones.
                BaseInOutboundItem cloneItem = q.Clone();
                // Any set password shows as five stars regardless of length; an empty or null
                // password shows empty.
                cloneItem.Password = !String.IsNullOrEmpty(q.Password) ? "*****" : "";
                newList.Add(cloneItem);
            }

            gridControl.DataSource = newList;
            gridControl.RefreshDataSource();
        }


        /// <summary>
        /// Outbound in ein DevXpressDataGrid übergeben.
        /// </summary>
        /// <param name="outbound">
        /// The obj list.
        /// </param>
        /// <param name="gridControl">
        /// The grid control.
        /// </param>
        public static void Outbound2DevXPressDataGrid(IEnumerable<BaseInOutboundItem> outbound, GridControl gridControl)
        {
            // Same masking and cloning as the inbound grid.
            List<BaseInOutboundItem> newList = new List<BaseInOutboundItem>();

            foreach (BaseInOutboundItem q in outbound)
            {
                BaseInOutboundItem cloneItem = q.Clone();
                cloneItem.Password = !String.IsNullOrEmpty(q.Password) ? "*****" : "";
                newList.Add(cloneItem);
            }

            gridControl.DataSource = newList;
            gridControl.RefreshDataSource();
        }
    }
}
