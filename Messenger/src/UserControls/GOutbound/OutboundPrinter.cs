using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using DLLanguage;
using DLLanguage.Properties;
using Messenger.MyEventArgs;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace Messenger.UserControls.GOutbound
{
    /// <summary>
    /// Editor of a printer export (Way "PRINTER"): the printer, paper format "A4"/"A5",
    /// orientation "P"/"L" and paper source the printer export passes to the print tool, and the
    /// sender and ward whose messages are printed.
    /// </summary>
    public partial class OutboundPrinter : UserControl, IInOutBoundControl, IUserControlWb, IDlTranslateable, IOutboundToGui
    {
        private static readonly string[] Orientations = { "P", "L" };

        public int OutboundId { get; set; }
        public BaseInOutboundItem Inbound { get; set; }

        public event EventHandler<AddInboundItemEventArgs> AddItemClicked;

        public OutboundPrinter()
        {
            InitializeComponent();

            // The installed printers are offered; a printer name can also be typed.
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    comboBoxPrinter.Items.Add(printer);
            }
            catch (Exception)
            {
                // No print system on this machine: the name is typed.
            }
            comboBoxFormat.SelectedIndex = 0;
            comboBoxOrientation.SelectedIndex = 0;

            new UcInfoOnMouseOver(comboBoxPrinter, labelInfo, "Wählen Sie hier den Drucker aus, auf dem die Anhänge gedruckt werden sollen.");
            new UcInfoOnMouseOver(textEditPaperSource, labelInfo, "Optional: der Papierschacht des Druckers.");
            new UcInfoOnMouseOver(textSenderPrinter, labelInfo, "Möchten Sie nur Nachrichten für einen bestimmten Einsender drucken, tragen Sie hier das Kürzel an\r\n Für alle tragen Sie '*' ein");
            new UcInfoOnMouseOver(textWardPrinter, labelInfo, "Möchten Sie nur Nachrichten für eine bestimmte Station drucken, tragen Sie hier das Kürzel an");

            Translate();
        }

        public void Translate()
        {
            simpleButtonAddInbound.Text = Resources.WORD_ADD;
            simpleButtonUpdate.Text = Resources.WORD_CHANGE;
        }

        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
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

        public void ClearInputFields()
        {
            OutboundId = 0;
            Inbound = null;

            comboBoxPrinter.Text = "";
            comboBoxFormat.SelectedIndex = 0;
            comboBoxOrientation.SelectedIndex = 0;
            textEditPaperSource.Text = "";
            textSenderPrinter.Text = "";
            textWardPrinter.Text = "";

            simpleButtonUpdate.Visible = false;
        }

        private BaseInOutboundItem GuiToOutbound()
        {
            return new BaseInOutboundItem
            {
                InboundName = Inbound.Name,
                Way = "PRINTER",
                MessageTyp = "",
                KeyRing = "",
                Printer = comboBoxPrinter.Text.Trim(),
                PrinterFormat = comboBoxFormat.SelectedItem as string ?? "A4",
                PrinterOrientation = Orientations[Math.Max(0, comboBoxOrientation.SelectedIndex)],
                PrinterPaperSource = textEditPaperSource.Text.Trim(),
                Institute = textSenderPrinter.Text.Trim(),
                Ward = textWardPrinter.Text.Trim()
            };
        }

        public void OutboundToGui(BaseInOutboundItem outbound)
        {
            simpleButtonUpdate.Visible = outbound.Id > 0;

            comboBoxPrinter.Text = outbound.Printer;
            comboBoxFormat.SelectedItem = outbound.PrinterFormat == "A5" ? "A5" : "A4";
            comboBoxOrientation.SelectedIndex = outbound.PrinterOrientation == "L" ? 1 : 0;
            textEditPaperSource.Text = outbound.PrinterPaperSource;
            textSenderPrinter.Text = outbound.Institute;
            textWardPrinter.Text = outbound.Ward;

            OutboundId = outbound.Id;
        }
    }
}
