using System;
using System.Drawing;
using System.Windows.Forms;

namespace Messenger.UserControls
{
    /// <summary>
    /// Asks whether a dropped PDF is printed directly or opened in the order entry. Both choices
    /// close with DialogResult.OK; ChoosenMode tells which one was picked.
    /// </summary>
    public class DlgAskOrderEntry : Form
    {
        public enum ChoosenModus
        {
            OrderEntry,
            Print
        }

        public ChoosenModus ChoosenMode { get; private set; } = ChoosenModus.OrderEntry;

        public DlgAskOrderEntry()
        {
            Text = "Auftrag";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(360, 90);

            var label = new Label { Text = "Soll das Dokument direkt gedruckt oder in der Auftragserfassung geöffnet werden?", Location = new Point(12, 12), Size = new Size(336, 32) };
            var print = new Button { Text = "Drucken", Location = new Point(12, 56), Width = 100 };
            var orderEntry = new Button { Text = "Auftragserfassung", Location = new Point(118, 56), Width = 130 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(254, 56), Width = 94 };
            print.Click += (s, e) => Choose(ChoosenModus.Print);
            orderEntry.Click += (s, e) => Choose(ChoosenModus.OrderEntry);

            Controls.AddRange(new Control[] { label, print, orderEntry, cancel });
            CancelButton = cancel;
        }

        private void Choose(ChoosenModus mode)
        {
            ChoosenMode = mode;
            DialogResult = DialogResult.OK;
        }
    }
}
