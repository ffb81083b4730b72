using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Messenger.Forms;
using Messenger.UpdateScripts;
using Messenger.UserControls;
using Messenger.UserControls.Inbox;
using Messenger.UserControls.MainMenu;
using Messenger.UserControls.UCExternalUsers;
using Messenger.IDatabaselayer;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using NamedPipeWrapper;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using Fenronix.Desktop;
using ValteTra.Core.FileTypes;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.Gui
{
    /// <summary>
    /// The GUI start as Program runs it: the splash's schema step on a fresh folder, then (behind
    /// the licence step, which no test passes) the main window.
    /// </summary>
    public class GuiStartTests
    {
        [Fact]
        public void SchemaStepCreatesEveryTableAndRecordsTheMigrations()
        {
            var database = Path.Combine(NewDatabase(), "dlm.db3");

            Assert.True(File.Exists(database));
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            using (var connection = new SqliteConnection("data source=" + database))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "select name from sqlite_master where type='table'";
                var tables = new System.Collections.Generic.List<string>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(reader.GetString(0));
                }

                // SQLite table names are case-insensitive (the model's "Log" is the table LOG).
                foreach (var table in context.Model.GetEntityTypes().Select(t => t.GetTableName()))
                {
                    Assert.Contains(table, tables, StringComparer.OrdinalIgnoreCase);
                }

                Assert.Contains("__EFMigrationsHistory", tables);
                Assert.Empty(context.Database.GetPendingMigrations());
                // The schema step counts as done: a second start finds nothing to do.
                Assert.False(new UpdateDatabase().UpdateConditions());
            }
        }

        [Fact]
        public void MainWindowShowsItsMenuOpensEachPageAndAnswersThePipe()
        {
            NewDatabase();

            using (var main = new Main(null))
            {
                main.Show();
                Application.DoEvents();

                var captions = main.MainMenuBar.LinksPersistInfo.Cast<DevExpress.XtraBars.LinkPersistInfo>().Select(l => l.Item.Caption).ToList();
                Assert.Equal(new[] { "Posteingang", "Importe", "Exporte", "Empfänger", "Übersicht", "Warteschlange" }, captions);

                Assert.IsType<GInbox>(main.ShowPage(MenuItems.Inbox));
                Assert.IsType<GInbound>(main.ShowPage(MenuItems.Inbound));
                Assert.IsType<GAddOutbound>(main.ShowPage(MenuItems.Outbound));
                Assert.IsType<GExternalUsers>(main.ShowPage(MenuItems.Recipients));
                var overview = main.ShowPage(MenuItems.Overview);
                Assert.IsType<UcInOutbound>(overview);
                Assert.Same(overview, main.CurrentPage);
                Assert.Single(overview.Parent.Controls.Cast<Control>());

                var queue = main.ShowExportQueue();
                Assert.True(queue.Visible);
                Assert.Same(queue, main.ShowExportQueue());
                queue.Close();

                // A second instance asks the first one to come to the front (Program.StartClient).
                main.Hide();
                var client = new NamedPipeClient<string>(ApplicationParameter.Instance.ProcessInformation.GetNamedPipeSessionId<Main>());
                client.Start();
                Assert.True(client.WaitForConnection(30000));
                client.PushMessage("SetForeGround");
                PumpUntil(() => main.Visible);
                client.Stop();
                Assert.True(main.Visible);

                main.Close();
            }
        }

        [Fact]
        public void FileDroppedIntoTheHotFolderOpensTheOrderEntryWithIt()
        {
            NewDatabase();
            var hotFolder = Path.Combine(Path.GetTempPath(), "valtetra-anfo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(hotFolder);
            // The splash creates tmp/ beside the program; the trigger moves the order there.
            Directory.CreateDirectory(Path.Combine(StartupPathFromRegistry.StartupPath, "tmp"));
            var config = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId, true);
            config.ANFO_PATH = hotFolder;
            config.ANFO_URL = "http://127.0.0.1:9/oe/orderxp.php";
            config.ANFO_USER = "praxis";
            config.ANFO_PASS = "geheim";
            config.Save(ApplicationParameter.Instance.WorkstationId);

            using (var main = new Main(null))
            {
                main.Show();
                Application.DoEvents();
                File.WriteAllText(Path.Combine(hotFolder, "order.gdt"), "8000 6200");

                Func<CefSharpBrowserForm> browser = () => Application.OpenForms.OfType<CefSharpBrowserForm>().FirstOrDefault();
                PumpUntil(() => browser() != null);

                Assert.NotNull(browser());
                Assert.Equal("8000 6200", browser().Argument.FileContent);
                Assert.Equal("http://127.0.0.1:9/oe/orderxp.php?user=praxis&pass=geheim&mode=orderentry", browser().Argument.UriToNavigate.ToString());
                Assert.False(File.Exists(Path.Combine(hotFolder, "order.gdt")));
                browser().Close();
                main.Close();
            }
        }
    }
}
