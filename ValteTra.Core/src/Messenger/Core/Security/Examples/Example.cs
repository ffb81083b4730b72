/*
 * Runs a full GnuPG walk-through inside its constructor against fixed paths. It clears earlier
 * output files, generates a 2048-bit RSA key pair, then signs, imports, encrypts and decrypts a
 * test file and exports both keys. It then deletes every listed key pair. Finally it reports
 * whether a gpg.conf exists in AppData and, if that config was not made by this code, backs up the
 * existing one, creates its own and restores the backup.
 */
using System;
using System.IO;
using ValteTra.Core.Security.PGP;
using Messenger.Core.Security.Logging;
using Messenger.Core.Security.PGP;
using OpenPGgp = ValteTra.Core.Security.PGP.OpenPGgp;

namespace Messenger.Core.Security.Examples
{
    public class Example
    {
        public Example()
        {
            UserId id = new UserId();
            id.Name = "Test User";
            id.Email = "test.user@mail.example";
            id.Comment = "Testkeygen";
            id.Passphrase = "PASSPHRASE_PLACEHOLDER";

            Storage storage = new Storage(@".\storage2.xml");

            // File.Delete does not throw when the file is missing, but it does throw if the
            // directory does not exist.
            File.Delete(@"C:\Program Files\GNU\GnuPG\test.out.txt");
            File.Delete(@"C:\Program Files\GNU\GnuPG\test2.txt");
            File.Delete(@"C:\Program Files\GNU\GnuPG\privatekey.asc");
            File.Delete(@"C:\Program Files\GNU\GnuPG\publickey.asc");

            PgpProcessor processor = new PgpProcessor(@"C:\Program Files\GNU\GnuPG", true, new FileLog(@"C:\Program Files\GNU\GnuPG"));

            // Keys are read into storage before generation and again afterwards. Every later
            // lookup by email comes after the second read.
            processor.GetKeys(storage);
            processor.GenKeyPair(new KeyPair(id, OpenPGgp.Cryptmode.Rsa, OpenPGgp.Wordsize.W2048), storage);
            // GetUserByEmail is called for each step instead of once. The fixed address must match
            // the UserId set above.
            processor.GetKeys(storage);
            processor.SignKey(storage.GetUserByEmail("test.user@mail.example"));
            processor.ImportPublicKey(@"C:\Program Files\GNU\GnuPG\0x8F1FE897.asc", storage);
            
            // Decrypt reads the file that Encrypt writes, so the two calls must stay in this
            // order.
            processor.Encrypt(storage.GetUserByEmail("test.user@mail.example"), @"C:\Program Files\GNU\GnuPG\test.txt", @"C:\Program Files\GNU\GnuPG\test.out.txt", false);
            processor.Decrypt(storage.GetUserByEmail("test.user@mail.example"), @"C:\Program Files\GNU\GnuPG\test.out.txt", @"C:\Program Files\GNU\GnuPG\test2.txt", false);

            processor.ExportPrivateKey(storage.GetUserByEmail("test.user@mail.example"), @"C:\Program Files\GNU\GnuPG\privatekey.asc", false);
            processor.ExportPublicKey(storage.GetUserByEmail("test.user@mail.example"), @"C:\Program Files\GNU\GnuPG\publickey.asc", false);

            // The key list is fetched fresh here, so the pair generated above is included in the
            // deletions.
            foreach (var key in processor.GetKeys(storage))
            {
                processor.DeleteKeyPair(key, storage);
            }


            Console.WriteLine("Prüfe gpg.conf");
            if (GpgConfig.GpgConfigExists(GpgConfig.DirectoryMode.AppData))
            {
                Console.WriteLine("gpg.conf existiert bereits für den aktuellen Benutzer");
            }
            else
            {
                Console.WriteLine("gpg.conf existiert NICHT für den aktuellen Benutzer");
            }

            Console.WriteLine();

            Console.WriteLine("Prüfe ob gpg.conf von DL erstellt");
            // This branch only runs after the existence check has been reported. It does not
            // itself require that the file exists.
            if (GpgConfig.IsEllavelGpgConfig(GpgConfig.DirectoryMode.AppData))
            {
                Console.WriteLine("gpg.conf wurde von DL erstellt");
            }
            else
            {
                Console.WriteLine("gpg.conf wurde NICHT von DL erstellt");
                // The backup comes before CreateGpgConfig so that the existing file is not lost
                // when the new one is written, and Restore runs last.
                Console.WriteLine("Backing up 3rd party gpg.conf file");
                GpgConfig.Backup3RdPartyGpgConf(GpgConfig.DirectoryMode.AppData);
                Console.WriteLine("Creating gpg.conf for ellavel");
                GpgConfig.CreateGpgConfig(@"C:\Program Files\GNU\GnuPG2", GpgConfig.DirectoryMode.AppData);
                Console.WriteLine("Restore 3rd party gpg.conf file");
                GpgConfig.Restore3RdPartyGpgConf(GpgConfig.DirectoryMode.AppData);
            }
        }
    }
}
