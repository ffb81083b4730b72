using System;
using System.IO;
using System.Text;
using Messenger.Core.Security.PGP;
using Messenger.IDatabaselayer;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.Native;
using ValteTra.Core.Storages;
using ValteTra.Tests.Core;
using Xunit;

namespace ValteTra.Tests.Pgp
{
    /// <summary>
    /// The native key store (data/pgp of the install folder) as the GUI and the service use it:
    /// through PgpHandleFactory, with the passphrases in the recipients table.
    /// </summary>
    public class NativePgpHandleTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pgp-" + Guid.NewGuid().ToString("N"));
        private readonly string _keyStore = Path.Combine(StartupPathFromRegistry.StartupPath, "data", "pgp");

        public NativePgpHandleTests()
        {
            Directory.CreateDirectory(_dir);
            Directory.CreateDirectory(MDirectories.TmpCrypt);
            if (Directory.Exists(_keyStore))
                Directory.Delete(_keyStore, true);
            DbFluentModelFactory.ConnectionStringName = Path.Combine(_dir, "dlm.db3");
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
                context.Database.EnsureCreated();
        }

        public void Dispose()
        {
            Directory.Delete(_keyStore, true);
            Directory.Delete(_dir, true);
        }

        private static AGpgHandle Own => PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

        /// <summary>As GExternalUsers adds a recipient: the key pair first, then the row with its passphrase.</summary>
        private static void AddRecipient(string name, string email, string passphrase)
        {
            Assert.False(Own.CheckForUser(email));
            Assert.True(Own.CreateNewKey(name, email, passphrase));
            TableExternalUser.AddExternalUser(new ExternalUsers { Name = name, Email = email, Passphrase = passphrase });
        }

        [Fact]
        public void NewKeyPairEncryptsAnExportAndDecryptsItAsInbound()
        {
            AddRecipient("Labor Nord", "labor@example.org", "geheim");
            Assert.False(Own.CreateNewKey("Labor Nord", "labor@example.org", "anders"));
            Assert.Equal(new[] { "labor@example.org" }, Own.GetPrivateKeyEmailList(false));
            var user = TableExternalUser.GetExternalUserByEmail("labor@example.org");
            Assert.Contains("BEGIN PGP PUBLIC KEY BLOCK", user.PublicKey);
            Assert.Contains("BEGIN PGP PRIVATE KEY BLOCK", user.PrivateKey);

            var file = Path.Combine(_dir, "befund.ldt");
            var plain = FileHandlerTests.Latin9.GetBytes("01380008230\r\nÄrztin Müller\r\n");
            File.WriteAllBytes(file, plain);
            Own.WriteFile("labor@example.org", file);
            Assert.StartsWith("-----BEGIN PGP MESSAGE-----", File.ReadAllText(file));

            Own.ReadFile("labor@example.org", file);
            Assert.Equal(plain, File.ReadAllBytes(file));
        }

        [Fact]
        public void ExportedPublicKeyLetsThePartnerEncryptForUs()
        {
            AddRecipient("Praxis Süd", "praxis@example.org", "pw");
            var partner = new NativePgpHandle(false, _dir, LogSingleton.Instance);

            var userid = partner.ImportKey(Own.GetPublicKey("praxis@example.org"));
            Assert.Equal("Praxis Süd", userid.Name);
            Assert.Equal("praxis@example.org", userid.Email);
            Assert.Single(partner.GetKeys(KeyFilter.PublicOnly));
            Assert.Empty(partner.GetKeys(KeyFilter.PrivateOnly));

            partner.WriteFile("praxis@example.org", new FileList { name = "auftrag.lst", content = "Auftrag 4711 Größe" }, _dir);
            var received = Path.Combine(_dir, "auftrag.lst");
            Own.ReadFile("praxis@example.org", received);
            Assert.Equal(FileHandlerTests.Latin9.GetBytes("Auftrag 4711 Größe"), File.ReadAllBytes(received));
        }

        [Fact]
        public void FailuresSendNoPlaintextAndKeepEncryptedFiles()
        {
            AddRecipient("Labor", "labor@example.org", "geheim");
            var file = Path.Combine(_dir, "befund.ldt");

            // No key for the address: the file is removed rather than left unencrypted.
            File.WriteAllText(file, "Befund");
            Own.WriteFile("unbekannt@example.org", file);
            Assert.False(File.Exists(file));

            // A wrong passphrase in the table: decrypting throws and the file stays encrypted.
            File.WriteAllText(file, "Befund");
            Own.WriteFile("labor@example.org", file);
            var encrypted = File.ReadAllText(file);
            TableExternalUser.Update(new ExternalUsers { Name = "Labor", Email = "labor@example.org", Passphrase = "falsch" });
            Assert.ThrowsAny<Exception>(() => Own.ReadFile("labor@example.org", file));
            Assert.Equal(encrypted, File.ReadAllText(file));

            Assert.Equal("", Own.ImportKey("kein Schlüssel").Email);
            Assert.True(Own.DeleteKey("labor@example.org"));
            Assert.False(Own.DeleteKey("labor@example.org"));
            Assert.Equal("", Own.GetPrivateKey("labor@example.org"));

            // The old key store's user list, read by the move to native keys: unreadable, it stays for the next start.
            var list = Path.Combine(_dir, "storage.xml");
            File.WriteAllText(list, "kein Schlüssel");
            Assert.ThrowsAny<Exception>(() => new ValteTra.Core.Security.PGP.Storage(list));
            Assert.Equal("kein Schlüssel", File.ReadAllText(list));
        }
    }
}
