/*
 * Opens the designer for, or prints, the barcode label project barcode.lbl in the data directory,
 * filled from JSON. Both public methods flatten the JSON into variables named by token path and
 * point the preview and printer-default folders at the workstation's temp directory. They bind a
 * one-record placeholder data source before designing or printing. CreateListLabel supplies the
 * engine settings they share, and each engine is disposed after use.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using combit.ListLabel22;
using combit.ListLabel22.DataProviders;
using combit.ListLabel22.Repository;
using ValteTra.Core.Common;
using Newtonsoft.Json.Linq;

namespace ValteTra.Core.Printer
{


    public static class ListLabelFactory
    {
        public static void DesignJsonBarcode(string jsonData)
        {
            using (ListLabel ll = CreateListLabel())
            {
                // Every token that is not a property becomes an entry keyed by its JSON path,
                // containers included. For {"a":{"b":1}} this gives "a" mapped to the inner
                // object's text and "a.b" mapped to "1".
                Dictionary<string, string> parameters = JObject.Parse(jsonData).Descendants().Where(t => t.Type != JTokenType.Property)
                    .ToDictionary(t => t.Path, t => t.ToString());

                ll.Core.LlSetOption(LlOption.HardwareBarcodes, 1);
                ll.Core.LlPreviewSetTempPath(MDirectories.TmpWorkstation(ApplicationParameter.Instance.WorkstationId));
                ll.Core.LlSetPrinterDefaultsDir(MDirectories.TmpWorkstation(ApplicationParameter.Instance.WorkstationId));
                ll.AutoProjectType = LlProject.Label;
                ll.AutoProjectFile = MDirectories.Data + "\\barcode.lbl";
                ll.AutoShowSelectFile = false;
                // A list holding one empty object gives the data source exactly one record, so the
                // label's content comes from the variables alone.
                ll.DataSource = new ObjectDataProvider(new List<object> { new object() });
                ll.Variables.AddFromDictionary(parameters);
                ll.Design();
            }
        }

        public static void PrintJsonBarcode(string printerName, string jsonData)
        {
            using (ListLabel ll = CreateListLabel())
            {
                Dictionary<string, string> parameters = JObject.Parse(jsonData).Descendants().Where(t => t.Type != JTokenType.Property)
                    .ToDictionary(t => t.Path, t => t.ToString());
                ll.Core.LlSetOption(LlOption.HardwareBarcodes, 1);
                ll.Core.LlPreviewSetTempPath(MDirectories.TmpWorkstation(ApplicationParameter.Instance.WorkstationId));
                ll.Core.LlSetPrinterDefaultsDir(MDirectories.TmpWorkstation(ApplicationParameter.Instance.WorkstationId));
                ll.AutoProjectType = LlProject.Label;
                ll.AutoProjectFile = MDirectories.Data + "\\barcode.lbl";
                ll.AutoShowSelectFile = false;
                ll.DataSource = new ObjectDataProvider(new List<object> { new object() });
                ll.Variables.AddFromDictionary(parameters);

                // The print options dialog is turned off, so output goes straight to printerName
                // without asking the user.
                ll.AutoShowPrintOptions = false;
                ll.Print(printerName, LlProject.Label, MDirectories.Data + "\\barcode.lbl");
            }

        }

        /// <summary>
        /// Returns a fresh, undisposed engine set up for label projects, with units of a thousandth
        /// of a millimetre, compressed storage and drilldown enabled.
        /// </summary>
        private static ListLabel CreateListLabel()
        {
            return new ListLabel
            {
                AutoPrinterSettingsStream = null,
                AutoProjectStream = null,
                AutoProjectType = LlProject.Label,
                CompressStorage = true,
                DrilldownAvailable = true,
                EMFResolution = 100,
                FileRepository = null,
                LockNextChar = '\u2060',
                MaxRTFVersion = 65280,
                NewDataBindingMode = true,
                PhantomSpace = '\u200B',
                PreviewControl = null,
                Unit = LlUnits.Millimeter_1_1000,
                UseHardwareCopiesForLabels = false,
                UseTableSchemaForDesignMode = false,
                LicensingInfo = "<LISTLABEL_LICENSING_INFO>"
            };
        }
    }
}
