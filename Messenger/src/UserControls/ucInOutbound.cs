/*
 * Fills a tree list with processing routes read through TableInbound and TableOutbound, plus
 * generated log entries beneath them. The constructor first indexes the outbounds by inbound name,
 * then BuildTree lays out one root per inbound with its outbounds as children. Under each outbound
 * and under each inbound it appends 30 entries whose file names and dates come from two Random
 * fields, each entry with a child repeating a route description. Route icons come from
 * GetImageByWay and file entries use image index 4.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Messenger.UserControls
{
    using ValteTra.Core.Processing;
    using ValteTra.Core.BusinessLayer;

    using DevExpress.XtraTreeList.Nodes;


    public partial class UcInOutbound : UserControl
    {


        public UcInOutbound()
        {
            InitializeComponent();
            InitializeHashTables();
            this.BuildTree();
        }

        private void InitializeHashTables()
        {
            IEnumerable<BaseInOutboundItem> inbounds = TableInbound.SelectAll();
            IEnumerable<BaseInOutboundItem> outbounds = TableOutbound.SelectAll();

            foreach (BaseInOutboundItem inbound in inbounds)
            {
                // A later inbound of the same name replaces the earlier one.
                _htInbound[inbound.Name] = inbound;
            }

            // Keyed by InboundName and keeping only the first outbound met for each inbound, which
            // BuildTree later shows under every export entry of that inbound.
            foreach (BaseInOutboundItem outbound in outbounds)
            {
                if (!_htOutbound.ContainsKey(outbound.InboundName))
                {
                    _htOutbound.Add(outbound.InboundName, outbound);
                }
            }

        }

        private string GenRandomDate()
        {
            // Random.Next excludes its upper bound, so the offset is 1 to 999,999 seconds, at most
            // about 11.6 days after now; the invariant culture keeps the text independent of the
            // user's locale.
            int offsetSecond = _randDate.Next(1, 1000000);
            DateTime date = DateTime.Now;
            date = date.AddSeconds(offsetSecond);
            return date.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private string GenRandomFilename(string date)
        {
            // The number lies between 2000000 and 2999998, so a result reads like
            // "2345678_<date>.hl7".
            int labfid = _randLabfid.Next(2000000, 2999999);

            return String.Format("{0}_{1}.hl7", labfid, date);
        }

        private void BuildTree()
        {
            // Paired with EndUnboundLoad at the end so every node added in between is loaded as
            // one batch.
            treeListLog.BeginUnboundLoad();
 
            treeListLog.Nodes.Clear();
            IEnumerable<BaseInOutboundItem> inbounds = TableInbound.SelectAll();
            IEnumerable<OutboundItem> outbounds;

            foreach (BaseInOutboundItem inbound in inbounds)
            {
                // Parent id -1 makes this a root node, and the way chooses both its normal and its
                // selected icon.
                TreeListNode inboundNode = treeListLog.AppendNode(new object[] { inbound.Name, ""}, -1, GetImageByWay(inbound.Way), GetImageByWay(inbound.Way),0);

                outbounds = TableOutbound.SelectByInboundName(inbound.Name);

                foreach (OutboundItem outbound in outbounds)
                {
                    TreeListNode outboundNode = treeListLog.AppendNode(new object[] { outbound.MessageTyp + " -> ( Einsender = '" + outbound.Institute + "' ) " + outbound.Path, "" }, inboundNode.Id, GetImageByWay(outbound.Way), GetImageByWay(outbound.Way));

                    for (int i = 0; i < 30; i++ )
                    {
                        string datestr;
                        string filename;
                        datestr = GenRandomDate();
                        filename = GenRandomFilename(datestr);
                        Thread.Sleep(1);
                        // Image index 4 is the "DocumentHS.png" entry of the image list, used for
                        // every generated file entry.
                        TreeListNode importNode = treeListLog.AppendNode(new object[] { filename, datestr }, outboundNode.Id, 4, 4);
                        treeListLog.AppendNode(new object[] { outbound.MessageTyp + " -> ( Einsender = '" + outbound.Institute + "' ) " + outbound.Path, ""}, importNode.Id, GetImageByWay(outbound.Way), GetImageByWay(outbound.Way));
                    }
                }

                for (int i = 0; i < 30; i++)
                {
                    string datestr;
                    string filename;
                    datestr = GenRandomDate();
                    filename = GenRandomFilename(datestr);
                    Thread.Sleep(1);
                    TreeListNode exportNode = treeListLog.AppendNode(new object[] { filename, datestr }, inboundNode.Id, 4, 4);
                    // Looked up from the table built in InitializeHashTables; an inbound with no
                    // outbound gets export entries without a child node.
                    BaseInOutboundItem firstOutbound = (BaseInOutboundItem) _htOutbound[inbound.Name];
                    if (firstOutbound != null)
                    {
                        treeListLog.AppendNode(new object[] { firstOutbound.MessageTyp + " -> ( Einsender = '" + firstOutbound.Institute + "' ) " + firstOutbound.Path, "" }, exportNode.Id, GetImageByWay(firstOutbound.Way), GetImageByWay(firstOutbound.Way));
                    }
                }
            }

            treeListLog.EndUnboundLoad();
        }

        private int GetImageByWay(string way)
        {
            // Comparing the uppercased way makes the match case-insensitive, so "Http" and "http"
            // both give Http; any other value falls through to Unknown.
            if(way.ToUpperInvariant() == "HTTP")
            {
                return (int)NodeImage.Http;
            }
            else if (way.ToUpperInvariant() == "MOBILE")
            {
                return (int)NodeImage.Mobile;
            }
            else if (way.ToUpperInvariant() == "PATH")
            {
                return (int)NodeImage.Directory;
            }
            else if (way.ToUpperInvariant() == "EMAIL")
            {
                return (int)NodeImage.Email;
            }

            return (int)NodeImage.Unknown;
        }
    }
}
