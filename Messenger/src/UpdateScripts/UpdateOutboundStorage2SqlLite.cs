/*
 * Moves the serialized outbound list in outbound.dlx into the OUTBOUND table and then renames the
 * file, which makes UpdateConditions false. The data goes through the same FromInboundArrayList
 * converter as the inbound import, and each item is written with TableOutbound.Insert. The backup
 * is outbound.dlx_bak, or that name with the current tick count appended when the backup already
 * exists.
 */
using System;
using System.Collections;
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Processing;
using Messenger.BackwardCompatibility;

namespace Messenger.UpdateScripts
{
    public class UpdateOutboundStorage2SqlLite : AUpdateScript
    {
        private readonly string _storagefile = MDirectories.Data + "\\outbound.dlx";

        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("check if inbound storage file exists");
            // Returns false and changes nothing when there is no file to import.
            if (!File.Exists(_storagefile))
                return false;

            WriteUpdateLog("load storagefile " + _storagefile);
            var data = (ArrayList) Serializer.DeSerializeObject(_storagefile);
            var outboundItems = CompatibilityToPre170.FromInboundArrayList(data);

            // The file is renamed only after every insert has returned; if an insert throws, the
            // file stays and UpdateConditions remains true.
            foreach (var outboundItem in outboundItems)
            {
                WriteUpdateLog("insert inbound item with name " + outboundItem.Name + " to table OUTBOUND");
                TableOutbound.Insert(outboundItem);
            }
            WriteUpdateLog("Move the inbound storage file (" + _storagefile + ")");
            if (!File.Exists(_storagefile + "_bak"))
            {
                File.Move(_storagefile, _storagefile + "_bak");
            }
            else
            {
                File.Move(_storagefile, $"{_storagefile}_bak_{DateTime.Now.Ticks}");
            }

            return true;
        }

        public override bool UpdateConditions()
        {
            return File.Exists(_storagefile);
        }

        public override string GetScriptDescription()
        {
            return "Exporte in Datenbank importieren";
        }
    }
}
