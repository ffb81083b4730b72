using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Messenger.Core.Security.PGP;
using Messenger.UserControls.UCExternalUsers;
using ValteTra.Core.BusinessLayer;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>The recipients page (GExternalUsers): add with a new key pair, export, delete, import.</summary>
    public class RecipientPageTests
    {
        [Fact]
        public void AddsExportsDeletesAndImportsARecipientWithItsKey()
        {
            var folder = NewDatabase();
            var email = "praxis-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.example";
            var keys = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false);

            var page = new GExternalUsers(true);
            using (Host(page))
            {
                var form = Get<FormExternalUsers>(page, "formExternalUsers1");
                Set(form, "tbName", "Praxis Test");
                Set(form, "tbEmail", email);
                Set(form, "tbSenderShort", "PRX");
                var said = Answering(() => Click(form.btAdd), Button("OK"));
                Assert.Contains(email, said[0]);
                Assert.Equal("PRX", TableExternalUser.GetExternalUserByEmail(email).SenderShort);
                Assert.True(keys.CheckForUser(email));
                var view = Get<GridView>(page, "gridViewInBound");
                Assert.Equal(1, view.DataRowCount);
                Assert.Equal("", Get<Control>(form, "tbEmail").Text);

                // Export the public key as a .pubkey file.
                view.FocusedRowHandle = 0;
                var pubkey = Path.Combine(folder, "praxis.pubkey");
                Answering(() => Call(page, "button1_Click", page, EventArgs.Empty), PickFile(pubkey));
                Assert.True(File.Exists(pubkey));

                // Imported again over the same recipient: the file carries no passphrase, so his stays.
                var passphrase = TableExternalUser.GetExternalUserByEmail(email).Passphrase;
                Assert.NotEmpty(passphrase);
                Answering(() => Call(page, "btImport_Click", page, EventArgs.Empty), PickFile(pubkey), Button("Yes"), Button("OK"));
                Assert.Equal(passphrase, TableExternalUser.GetExternalUserByEmail(email).Passphrase);

                // Delete: row and key go.
                view.FocusedRowHandle = 0;
                Answering(() => Call(page, "btDelete_Click", page, EventArgs.Empty), Button("Yes"));
                Assert.Null(TableExternalUser.GetExternalUserByEmail(email));
                Assert.False(keys.CheckForUser(email));
                Assert.Equal(0, view.DataRowCount);

                // Import the exported file: the recipient and his public key are back.
                Answering(() => Call(page, "btImport_Click", page, EventArgs.Empty), PickFile(pubkey), Button("OK"));
                Assert.Equal("Praxis Test", TableExternalUser.GetExternalUserByEmail(email).Name);
                Assert.True(keys.CheckForUser(email));
                Assert.Equal(1, view.DataRowCount);
            }
        }
    }
}
