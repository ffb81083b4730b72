/*
 * Shows stored external recipients in a grid and lets the user add one (a key pair is generated on
 * a background thread), delete the selected ones, import public keys from .pubkey or .asc files,
 * and export the public key of a selected recipient. TableExternalUser is the grid's data source,
 * and every action that changes it ends by calling LoadTable to rebind the grid. Key operations go
 * through a native PGP handle that each action creates for itself. Adding follows a fixed path:
 * the form's ClickItemAdd event disables the Add button, DoWork creates the key and the record,
 * and RunWorkerCompleted restores the UI and reports the result.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValteTra.Core.Storages;
using ValteTra.Core.Security;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using DLLanguage;
using System.ComponentModel;
using System.Collections.Generic;
using DLLanguage.Properties;
using System.IO;
using Messenger.Core.Security.PGP;
using Messenger.Core.Security.XML;

namespace Messenger.UserControls.UCExternalUsers
{
    public partial class GExternalUsers : Messenger.UserControls.ASearchControlClient, IDlTranslateable
    {
        /// <summary>
        /// When false, the add event returns at once, so no key is generated and nothing is stored.
        /// </summary>
        private readonly bool _addToStorage;

        public GExternalUsers(bool addToStorage)
        {
            _addToStorage = addToStorage;
            // Must run before the next lines, because they use the grid, columns and buttons this
            // call creates.
            InitializeComponent();
            SearchControlClientclient = gridControlExternalUsers;

            Translate();
            LoadTable();

            btDelete.Text = Resources.DELETE_SELECTED_ITEMS;

            formExternalUsers1.ClickItemAdd += formExternalUsers1_ClickItemAdd;
        }

        public override string SearchNullText
        {
            // Fixed German placeholder text, unlike the other texts, which come from Resources.
            get { return "Suche in Empfängern..."; }
        }

        private void formExternalUsers1_ClickItemAdd(object sender, MyEventArgs.EventArgExternalUsers e)
        {
            if (!_addToStorage)
                return;

            // Stays disabled while the worker runs, because a second RunWorkerAsync on a busy
            // BackgroundWorker throws InvalidOperationException. RunWorkerCompleted enables it
            // again.
            formExternalUsers1.btAdd.Enabled = false;

            progressWithInfo1.Visible = true;
            // The value 50 is fixed. The worker reports no progress, so the bar only shows that
            // work is under way.
            progressWithInfo1.SetTextAndStatus(50, Resources.KEY_GENERATION);
            backgroundWorker1.RunWorkerAsync(e.Item);
        }

        private void LoadTable()
        {
            // Replaces the source with a fresh list from the store, and RefreshDataSource makes
            // the grid redraw it.
            gridControlExternalUsers.DataSource = TableExternalUser.GetExternalUsersWithoutOwnAndInternal(false);
            gridControlExternalUsers.RefreshDataSource();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            var errorOnDelete = new List<string>();

            // Row handles of the selection. With none selected the method returns without asking.
            var selectedRows = gridViewInBound.GetSelectedRows();
            if (selectedRows.Length == 0)
                return;

            if ((XtraMessageBox.Show(Resources.ASK_REALY_DELETE_SELECTED_ITEMS, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                var selection = new ArrayList();
                foreach (var row in selectedRows)
                {
                    // Takes the selected row's email and adds every stored record with that email,
                    // so all records sharing an email are handled together.
                    foreach (
                    var eu in
                    TableExternalUser.GetExternalUsers(true).Where(eu => ((ExternalUsers)gridViewInBound.GetRow(row)).Email == eu.Email))
                        selection.Add(eu);
                }

                foreach (var item in selection.Cast<ExternalUsers>())
                {
                    // A recipient whose email is still used as a keyring by outbound exports is
                    // kept. Instead, a message listing each export description is collected.
                    var connectedOutbounds = TableOutbound.SelectByKeyring(item.Email);

                    if (connectedOutbounds.Any())
                    {
                        var exports = connectedOutbounds.Select(c => "\tExport-ID: " + c.Description).ToList();

                        errorOnDelete.Add(String.Format(Resources.ErrorOnDeleteRecipientExportConnected, item, String.Join("\r\n", exports)));
                    }
                    else if (PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance).DeleteKey(item.Email))
                    {
                        // The record leaves the store only when DeleteKey returns true. Otherwise
                        // it stays, and no message is added.
                        TableExternalUser.Delete(item);
                    }
                }

                // Reloads after the whole loop, whatever each item's outcome was.
                LoadTable();

                if (errorOnDelete.Count > 0)
                {
                    // All collected messages are shown together in one warning, joined by new
                    // lines.
                    MessageBox.Show(String.Format(Resources.ErrorOnDeleteRecipient, String.Join(Environment.NewLine, errorOnDelete)), Resources.Warning, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it touches no controls and passes its result back
            // through e.Result.
            var eu = (ExternalUsers)e.Argument;
            eu.Own = false;
            AGpgHandle handle = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
            if (!handle.CheckForUser(eu.Email))
            {
                // Only for an email with no existing key: an 8-character passphrase is generated,
                // the key is created with it, and the record is stored. The log line masks the
                // passphrase.
                eu.Passphrase = PasswordGenerator.Generate(8);
                handle.CreateNewKey(eu.Name, eu.Email, eu.Passphrase);
                TableExternalUser.AddExternalUser(eu);
                LogSingleton.Instance.Debug("adding external user " + eu.Name + " " + eu.Email + " *****", LogModule.CoreModuleTableExternalUser);
                e.Result = eu;
            }
            else
            {
                // Null tells RunWorkerCompleted that a key already existed for this email.
                e.Result = null;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread and resets the progress display, the button and the input
            // fields in every case, including errors. Error is checked before Result, because
            // reading Result when Error is set throws.
            progressWithInfo1.label1.Text = "";
            progressWithInfo1.Visible = false;
            formExternalUsers1.btAdd.Enabled = true;
            formExternalUsers1.ClearInputFields();
            if (e.Error != null)
                XtraMessageBox.Show(e.Error.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (e.Result == null)
                XtraMessageBox.Show(Resources.KEY_ALREADY_EXISTS, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
            {
                XtraMessageBox.Show(string.Format(Resources.KEY_GENERATED_SUCCESSFULLY, e.Result as ExternalUsers), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The grid is reloaded only on success.
                LoadTable();
            }
        }

        public void Translate()
        {
            // Only these captions come from Resources. The key and password columns keep their
            // designer captions, and the export button text is fixed.
            GCCName.Caption = Resources.WORD_NAME;
            Email.Caption = Resources.WORD_EMAIL;
            SenderShort.Caption = Resources.WORD_SENDERSHORT;
            WardShort.Caption = Resources.WORD_WARDSHORT;
            Description.Caption = Resources.WORD_DESCRIPTION;
            btImport.Text = Resources.KEY_IMPORT_PUBLIC;
            button1.Text = "Öffentlichen Schlüssel exportieren";
            gridViewInBound.GroupPanelText = Resources.GROUP_WITH_COLUMN;
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.RestoreDirectory = true;
                ofd.Title = Resources.PLEASE_CHOOSE_A_VALTETRA_CONFIGFILE;
                ofd.Filter = @"Public Key ValteTra(*.pubkey)|*.pubkey|Public Key (*.asc)|*.asc";
                if ((ofd.ShowDialog() == DialogResult.OK) && ofd.FileName.Trim() != "")
                {
                    // Takes the extension without its dot and compares it case-insensitively, so
                    // "KEY.PUBKEY" goes to the pubkey branch. Any other extension skips both
                    // branches and only reloads.
                    string fileType = Path.GetExtension(ofd.FileName).Substring(1);

                    if (fileType.ToLowerInvariant() == "pubkey")
                    {
                        // A .pubkey file holds a whole encrypted ExternalUsers record, including
                        // its public key.
                        var eu = XmlCrypt.LoadDecrypted<ExternalUsers>(ofd.FileName, "SADLPUBKEY");

                        AGpgHandle handle = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

                        var localeu = TableExternalUser.GetExternalUserByEmail(eu.Email);

                        if ((localeu != null))
                        {
                            // Only Yes updates the record and imports the key. The success message
                            // below is shown for every answer.
                            if ((MessageBox.Show(string.Format(Resources.Q_USER_ALREADY_EXISTS_UPDATE, localeu.Email), Resources.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) ==
                                DialogResult.Yes))
                            {
                                // An empty imported passphrase keeps the local one. Files written
                                // by the export button have an empty passphrase, so re-importing
                                // such a file keeps the stored passphrase.
                                if (!string.IsNullOrEmpty(eu.Passphrase))
                                    localeu.Passphrase = eu.Passphrase;
                                localeu.Name = eu.Name;
                                localeu.Description = eu.Description;

                                TableExternalUser.Update(localeu);
                                handle.ImportKey(eu.PublicKey);
                            }
                        }
                        else
                        {
                            // New email: the key is imported first, then the record is stored with
                            // Own set to false.
                            handle.ImportKey(eu.PublicKey);

                            eu.Own = false;
                            TableExternalUser.AddExternalUser(eu);
                        }

                        XtraMessageBox.Show(Resources.KEY_IMPORT_OK);
                    }

                    if (fileType.ToLowerInvariant() == "asc")
                    {
                        var eu = new ExternalUsers();
                        // The raw armored text is imported into the keyring first. The name and
                        // email returned by the import then decide which record is stored or
                        // updated.
                        eu.PublicKey = File.ReadAllText(ofd.FileName);
                        AGpgHandle handle = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
                        var userinfo = handle.ImportKey(eu.PublicKey);

                        // If the name or the email is empty, nothing is stored and no message is
                        // shown, although the key was already imported.
                        if (userinfo.Name != "" && userinfo.Email != "")
                        {
                            var localeu = TableExternalUser.GetExternalUserByEmail(userinfo.Email);

                            if ((localeu != null))
                            {
                                if ((MessageBox.Show(string.Format(Resources.Q_USER_ALREADY_EXISTS_UPDATE, localeu.Email), Resources.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) ==
                                    DialogResult.Yes))
                                {
                                    localeu.Name = userinfo.Name;
                                    // Derived from the name: a name of X gives "X Public Key".
                                    localeu.Description = localeu.Name + " Public Key";

                                    TableExternalUser.Update(localeu);
                                }
                            }
                            else
                            {
                                eu.Name = userinfo.Name;
                                eu.Email = userinfo.Email;
                                eu.Description = eu.Name + " Public Key";

                                TableExternalUser.AddExternalUser(eu);
                            }

                            XtraMessageBox.Show(Resources.KEY_IMPORT_OK);
                        }
                    }
                }
            }
            // Runs after every outcome, including a cancelled dialog.
            LoadTable();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var selectedRows = gridViewInBound.GetSelectedRows();

            ExternalUsers eu = null;
            // Keeps the last selected row. With no rows selected, eu stays null and the warning
            // below is shown.
            foreach (var row in selectedRows)
            {
                eu = gridViewInBound.GetRow(row) as ExternalUsers;
            }

            if (eu != null)
            {
                AGpgHandle handle = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

                // The public key is read fresh from the keyring, and the passphrase is cleared so
                // that it is not written into the exported file.
                eu.PublicKey = handle.GetPublicKey(eu.Email);
                eu.Passphrase = "";

                using (var sfd = new SaveFileDialog())
                {
                    sfd.FileName = eu.Email.Replace(".", "_dot_").Replace("@", "_at_") + ".pubkey";
                    sfd.RestoreDirectory = true;
                    sfd.AddExtension = true;
                    sfd.SupportMultiDottedExtensions = true;
                    sfd.ValidateNames = true;
                    sfd.Filter = @"Messenger Public Key (*.pubkey)|*.pubkey|ASCII Public Key (*.asc)|*.asc";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        if (sfd.FileName != null && sfd.FileName.Trim() != "")
                        {
                            // FilterIndex starts at 1. The extension is forced to match the chosen
                            // filter, so "x.txt" saved with filter 2 becomes "x.asc".
                            switch (sfd.FilterIndex)
                            {
                                case 1:
                                    sfd.FileName = Path.ChangeExtension(sfd.FileName, ".pubkey");
                                    // Written with the same fixed key that the .pubkey import
                                    // reads with.
                                    XmlCrypt.SaveEncrypted(eu, sfd.FileName, "SADLPUBKEY");
                                    break;
                                case 2:
                                    sfd.FileName = Path.ChangeExtension(sfd.FileName, ".asc");

                                    if (sfd.FileName != null)
                                    {
                                        // Writes only the plain armored key text, with no record
                                        // data.
                                        File.WriteAllText(sfd.FileName, eu.PublicKey);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                XtraMessageBox.Show(Resources.PleaseSelectRecipient, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }
    }
}
