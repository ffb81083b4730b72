using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Messenger.Storages;
using Messenger.UserControls;
using ValteTra.Core.BusinessLayer;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>The import page (GInbound) with its directory, POP3 and HTTP editors.</summary>
    public class ImportChannelPageTests
    {
        [Fact]
        public void AddsAndEditsImportsOfEveryWayAndRefusesATakenName()
        {
            var folder = NewDatabase();
            var page = new GInbound();
            using (Host(page))
            {
                var man = Get<InOutControlManager>(page, "_man");
                Add(man, "PATH", "sbLPathAdd", v => { Set(v, "textEditIDNamePath", "IN-PATH"); Set(v, "textEditPath", folder); Get<CheckEdit>(v, "checkEditFillInboxPath").Checked = true; });
                Add(man, "EMAIL", "sbEMAILAdd", v => { Set(v, "textEditEmailName", "IN-MAIL"); Set(v, "textEditServerMail", "127.0.0.1"); Set(v, "textEditEMailPort", "110"); });
                Add(man, "HTTP", "simpleButtonAddInbound", v => { Set(v, "textEditIDNameHttp", "IN-HTTP"); Set(v, "textEditServer", "http://127.0.0.1:1/lab"); Set(v, "textEditPassword", "secret"); });

                var imports = TableInbound.SelectAll().OrderBy(i => i.Name).ToList();
                Assert.Equal(new[] { ("IN-HTTP", "HTTP"), ("IN-MAIL", "EMAIL"), ("IN-PATH", "PATH") }, imports.Select(i => (i.Name, i.Way)));
                Assert.Equal(("*", "*.*", "True"), (imports[2].MessageTyp, imports[2].Extesion, imports[2].FillInbox));
                var view = Get<GridView>(page, "gridViewInbound");
                Assert.Equal(3, view.DataRowCount);

                // Edit: a double-click loads the import into its editor, the change keeps its Id.
                var http = imports[0];
                view.FocusedRowHandle = Handle(view, "Id", http.Id);
                Call(page, "gridControlInbound_DoubleClick", page, EventArgs.Empty);
                var editor = man.GetControlByName("HTTP").ViewControl;
                Assert.Equal("secret", Get<Control>(editor, "textEditPassword").Text);
                Set(editor, "textEditServer", "http://127.0.0.1:2/lab");
                Click(Get<Control>(editor, "simpleButtonAddInbound"));
                Assert.Equal("http://127.0.0.1:2/lab", TableInbound.SelectAll().Single(i => i.Id == http.Id).Server);

                // A new import may not take another import's name.
                var said = Answering(() => Add(man, "PATH", "sbLPathAdd", v => { Set(v, "textEditIDNamePath", "IN-MAIL"); Set(v, "textEditPath", folder); }), Button("OK"));
                Assert.Contains("eindeutigen Namen", said[0]);
                Assert.Equal(3, TableInbound.SelectAll().Count());
                Assert.Equal(3, view.DataRowCount);
            }
        }
    }
}
