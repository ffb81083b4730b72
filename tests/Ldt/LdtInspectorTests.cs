using System.IO;
using System.Linq;
using System.Windows.Forms;
using LdtUserControls;
using Xunit;

namespace ValteTra.Tests.Ldt
{
    /// <summary>The inspector as ldtInspector.exe starts it: its main form on a file.</summary>
    public class LdtInspectorTests
    {
        private static DataGridView Grid(Control form, string name) => (DataGridView)form.Controls.Find(name, true).Single();

        private static object Cell(DataGridView grid, int row, string property) =>
            grid.Rows[row].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == property).Value;

        [Fact]
        public void FileFromCommandLineOrFileSelectShowsRecordsReportPatientAndResults()
        {
            var v2 = LdtSample.Report("LDT1001.02", "15032024", "01011970", "Müller");
            var v3 = LdtSample.Report("LDT1014.01", "20240316", "19801231", "Schmidt");
            try
            {
                using (var form = new ldtInspector.MainForm(v2))
                {
                    form.Show();
                    Application.DoEvents();
                    var records = Grid(form, "dataGridViewRecords");

                    Assert.Equal("Erstellungs-Datum: 15.03.2024, Enthaltene Datensätze: 3", records.Parent.Text);
                    Assert.Equal(new object[] { "8220", "8201", "8221" }, Enumerable.Range(0, 3).Select(i => Cell(records, i, "Type")));
                    Assert.Equal("15.03.2024 14:30", Cell(records, 1, "ReportDateTime"));
                    Assert.Equal("Müller, Anna, * 01.01.1970", Cell(records, 1, "GetPatientInfo"));

                    records.CurrentCell = records.Rows[1].Cells[0];
                    var results = Grid(form, "dataGridViewResults");
                    Assert.Equal(new object[] { "HB", 13.5f, "g/dl", "GLU", 95f, "mg/dl" },
                        Enumerable.Range(0, 2).SelectMany(i => new[] { Cell(results, i, "Shortname"), Cell(results, i, "Value"), Cell(results, i, "Dimension") }));
                    Assert.Contains(Grid(form, "dataGridViewRecordDetails").Rows.Cast<DataGridViewRow>(), r => "A1001".Equals(r.Cells[1].Value));

                    // A file picked with the file select control replaces the shown one.
                    ((UCLdtFileSelect)form.Controls.Find("ucLdtFileSelect", true).Single()).LoadLdtFile(v3);
                    Assert.Equal("Erstellungs-Datum: 16.03.2024, Enthaltene Datensätze: 3", records.Parent.Text);
                    Assert.Equal("Schmidt, Anna, * 31.12.1980", Cell(records, 1, "GetPatientInfo"));
                }
            }
            finally
            {
                File.Delete(v2);
                File.Delete(v3);
            }
        }
    }
}
