/*
 * Moves the serialized inbound list in inbound.dlx into the INBOUND table, one insert per item,
 * and then renames the file. UpdateConditions only checks that the file exists, so the rename is
 * what stops another run. The file becomes inbound.dlx_bak, or a name with the current tick count
 * appended when that backup already exists, so an earlier backup is never overwritten.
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
    public class UpdateInboundStorage2SqlLite : AUpdateScript
    {
        private readonly string _storagefile = MDirectories.Data + "\\inbound.dlx";

        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("check if inbound storage file exists");
            // Returns false and changes nothing when there is no file to import.
            if (!File.Exists(_storagefile))
                return false;

            WriteUpdateLog("load storagefile " + _storagefile);
            var data = (ArrayList) Serializer.DeSerializeObject(_storagefile);
            var inbItems = CompatibilityToPre170.FromInboundArrayList(data);

            // The file is renamed only after every insert has returned; if an insert throws, the
            // file stays and UpdateConditions remains true.
            foreach (var inboundItem in inbItems)
            {
                WriteUpdateLog("insert inbound item with name " + inboundItem.Name + " to table INBOUND");
                TableInbound.Insert(inboundItem);
            }
            WriteUpdateLog("Move the inbound storage file (" + _storagefile + ")");
            if (!File.Exists(_storagefile + "_bak"))
            {
                File.Move(_storagefile, _storagefile + "_bak");
            }
            else
            {
                // The tick suffix keeps repeated runs from colliding with an existing backup name.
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
            return "Importe in Datenbank importieren";
        }
    }
}
