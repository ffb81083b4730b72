using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Messenger.FileTypes;
using Messenger.Forms;
using Messenger.Storages;
using Messenger.UserControls;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Processing;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>The export page (GAddOutbound) with its five route editors.</summary>
    public class ExportRoutePageTests
    {
        private static void Focus(GridView view, int id)
        {
            view.FocusedRowHandle = Handle(view, "Id", id);
            Application.DoEvents();
        }

        [Fact]
        public void AddsEditsAndDeletesRoutesOfEveryWay()
        {
            var folder = NewDatabase();
            TableInbound.Insert(new BaseInOutboundItem { Name = "LAB", Way = "PATH", Path = folder, FillInbox = "True" });

            var page = new GAddOutbound();
            using (Host(page))
            {
                var lookup = Get<SearchLookUpEdit>(page, "searchLookUpEdit1");
                lookup.EditValue = ((List<BaseInOutboundItem>)lookup.Properties.DataSource).Single(x => x.Name == "LAB");
                var man = Get<InOutControlManager>(page, "_man");

                Add(man, "PATH", "simpleButtonAddInbound", v => { Set(v, "textEditPath", folder); Get<ComboBox>(v, "ComboBoxEditType").SelectedItem = "LDT-Merge"; });
                Add(man, "HTTP", "_simpleButtonSaveMail", v => { Set(v, "TextEditHttpPostLink", "http://127.0.0.1:1/lab"); Set(v, "_teUser", "u"); Set(v, "_tePassword", "secret"); });
                Add(man, "MOBILE", "simpleButtonAddInbound", v => { Set(v, "textEditPath", folder); Set(v, "textSenderPath", "*"); });
                Add(man, "PRINTER", "simpleButtonAddInbound", v => { Set(v, "comboBoxPrinter", "Labeldrucker"); Get<ComboBox>(v, "comboBoxOrientation").SelectedIndex = 1; });
                // A comma list of senders becomes one route per sender when the user says so.
                var asked = Answering(() => Add(man, "EMAIL", "simpleButtonSaveMail", v => { Set(v, "textEditMailserver", "127.0.0.1"); Set(v, "textEditMailSender", "A, B"); }), Button("Yes"));
                Assert.Equal("Mehrere Exporte erstellen?", asked[0]);

                var routes = TableOutbound.SelectAll().ToList();
                Assert.All(routes, r => Assert.Equal("LAB", r.InboundName));
                Assert.Equal(new[] { "EMAIL", "EMAIL", "HTTP", "PATH", "PATH", "PRINTER" }, routes.Select(r => r.Way).OrderBy(w => w));
                Assert.Equal(new[] { "A", "B" }, routes.Where(r => r.Way == "EMAIL").Select(r => r.Institute).OrderBy(i => i));
                Assert.Equal("LDT-Merge", routes.Single(r => r.Way == "PATH" && r.MessageTyp != "DL-Webserver-Mobile").MessageTyp);
                Assert.Equal("L", routes.Single(r => r.Way == "PRINTER").PrinterOrientation);
                Assert.All(routes, r => Assert.InRange(r.Id, 100000, 199999));
                Assert.True(File.Exists(MDirectories.BatchOutbound + "\\" + routes[0].Id + "_batch.xml"));
                var view = Get<GridView>(page, "gridViewInBound");
                Assert.Equal(6, view.DataRowCount);

                // Edit: a double-click loads the route into its editor (password from the store, not
                // the grid's mask); Update writes it back under the same Id, and the route keeps a name
                // (its Id, as when it was added), which the inbox's re-export menu shows.
                var http = routes.Single(r => r.Way == "HTTP");
                Focus(view, http.Id);
                Call(page, "gridControlOutbound_DoubleClick", page, EventArgs.Empty);
                var editor = man.GetControlByName("HTTP").ViewControl;
                Assert.Equal("secret", Get<Control>(editor, "_tePassword").Text);
                Set(editor, "TextEditHttpPostLink", "http://127.0.0.1:2/lab");
                Click(Get<Control>(editor, "simpleButtonUpdate"));
                var edited = TableOutbound.SelectAll().Single(r => r.Id == http.Id);
                Assert.Equal(("http://127.0.0.1:2/lab", "" + http.Id), (edited.Server, edited.Name));

                // Splitting a changed route replaces it by the new ones.
                Focus(view, http.Id);
                Call(page, "gridControlOutbound_DoubleClick", page, EventArgs.Empty);
                Set(editor, "_textSenderPath", "X,Y");
                Answering(() => Click(Get<Control>(editor, "simpleButtonUpdate")), Button("Yes"));
                var httpRoutes = TableOutbound.SelectAll().Where(r => r.Way == "HTTP").ToList();
                Assert.Equal(new[] { "X", "Y" }, httpRoutes.Select(r => r.Institute).OrderBy(i => i));
                Assert.DoesNotContain(httpRoutes, r => r.Id == http.Id);

                // Delete: the selected route, after the confirmation, with its batch file.
                var printer = routes.Single(r => r.Way == "PRINTER");
                Focus(view, printer.Id);
                Answering(() => Call(page, "button1_Click", page, EventArgs.Empty), Button("Yes"));
                Assert.DoesNotContain(TableOutbound.SelectAll(), r => r.Id == printer.Id);
                Assert.False(File.Exists(MDirectories.BatchOutbound + "\\" + printer.Id + "_batch.xml"));
                Assert.Equal(6, view.DataRowCount);
            }
        }

        [Fact]
        public void RecipientConfigurationCarriesTheImportThatFetchesTheRoute()
        {
            var folder = NewDatabase();
            var route = new BaseInOutboundItem { Name = "R", Way = "HTTP", InboundName = "LAB", Server = "http://127.0.0.1:1/lab", User = "u", Password = "secret", Institute = "PRAXIS", KeyRing = "" };
            TableOutbound.Insert(route);
            route = TableOutbound.SelectAll().Single();
            var masked = route.Clone();
            masked.Password = "*****";

            var file = Path.Combine(folder, "praxis.dlsx");
            using (var dialog = new NewSender(masked))
            {
                dialog.Show();
                Answering(() => Call(dialog, "simpleButtonSave_Click", dialog, EventArgs.Empty), PickFile(file));
            }

            var inbound = Dlsx.Load(file, "SADLSX").InboundItemListForConfigurationFile.Single();
            Assert.Equal(("Labor", "HTTP", "http://127.0.0.1:1/lab", "u", "secret", "PRAXIS"),
                (inbound.Name, inbound.Way, inbound.Server, inbound.User, inbound.Password, inbound.Institute));
        }
    }
}
