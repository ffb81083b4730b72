using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Messenger.Core.Security.PGP;
using Messenger.Core.Security.PGP.Exceptions;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Security.PGP;

namespace ValteTra.Core.Security.Native
{
    /// <summary>
    /// Subclass of <see cref="AGpgHandle"/> that needs no gpg.exe: the OpenPGP keys are kept in a
    /// public and a secret keyring in data\pgp (pubring.pkr, secring.skr) and are found by the
    /// email of their first user id. The passphrases of the secret keys are not kept here but in
    /// <see cref="TableExternalUser"/>.
    /// Instance it via the Factory Method <see cref="PgpHandleFactory.Create(PgpHandleFactory.PgpApi, bool, IMessengerLog)"/>.
    /// </summary>
    public class NativePgpHandle : AGpgHandle
    {
        private readonly string _pubringPath;
        private readonly string _secringPath;

        public NativePgpHandle(bool debugEnabled, string startupPathFromRegistry, IMessengerLog logger) : base(debugEnabled, startupPathFromRegistry, logger)
        {
            StoragePath = Path.Combine(startupPathFromRegistry, "data", "pgp");
            _pubringPath = Path.Combine(StoragePath, "pubring.pkr");
            _secringPath = Path.Combine(StoragePath, "secring.skr");
        }

        /// <returns>The ASCII-armoured public key, or "" when no key has that email.</returns>
        public override string GetPublicKey(string email)
        {
            var ring = PublicRings(LoadPublic(), email).LastOrDefault();
            return ring == null ? "" : Armor(ring.GetEncoded());
        }

        /// <returns>The ASCII-armoured secret key (still protected by its passphrase), or "".</returns>
        public override string GetPrivateKey(string email)
        {
            var ring = LoadSecret().GetKeyRings().LastOrDefault(r => EmailOf(r.GetPublicKey()) == email);
            return ring == null ? "" : Armor(ring.GetEncoded());
        }

        /// <summary>
        /// Encrypts the file in place for the key of email. As with gpg.exe, a failure is only
        /// logged and the original is then removed all the same, so no plaintext goes out.
        /// </summary>
        public override string WriteFile(string email, string filename, bool binary)
        {
            try
            {
                File.WriteAllBytes(filename + CryptExtension, Encrypt(email, File.ReadAllBytes(filename), Path.GetFileName(filename), binary));
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }

            DeleteOriginalAndMoveCryptToOriginal(filename);
            return "";
        }

        /// <summary>
        /// Encrypts the list's content (ASCII-armoured) and puts it into absFullTargetPath under the
        /// list's file name.
        /// </summary>
        public override string WriteFile(string email, IFileList filelist, string absFullTargetPath)
        {
            try
            {
                var tempOrigInput = MDirectories.TmpCrypt + "\\" + Path.GetFileName(filelist.name);
                var data = Encoding.Default.GetBytes(filelist.content);
                File.WriteAllBytes(tempOrigInput + TempExtension, Encrypt(email, data, Path.GetFileName(filelist.name), false));
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }

            DeleteOriginalAndMoveTempToOriginal(filelist, absFullTargetPath);
            return "";
        }

        public override bool CheckForUser(string email)
        {
            return PublicRings(LoadPublic(), email).Any();
        }

        /// <summary>
        /// Imports ASCII-armoured public keys; a key already in the store is replaced.
        /// </summary>
        /// <returns>Name, email and comment of the first key; empty strings when the text holds no key.</returns>
        public override UserId ImportKey(string key)
        {
            try
            {
                var pub = LoadPublic();
                UserId userid = null;
                foreach (var ring in new PgpPublicKeyRingBundle(Decoded(key)).GetKeyRings())
                {
                    pub = Put(pub, ring);
                    userid = userid ?? ToUserId(ring.GetPublicKey());
                }
                SaveKeyrings(pub, null);
                if (userid != null)
                    return userid;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
            return new UserId { Name = "", Email = "", Comment = "" };
        }

        /// <summary>
        /// Imports an ASCII-armoured secret key (and its public part). A key that the passphrase
        /// does not open is not imported; the error is logged.
        /// </summary>
        public override void ImportPrivateKey(string key, string passphrase)
        {
            try
            {
                var pub = LoadPublic();
                var sec = LoadSecret();
                foreach (var ring in new PgpSecretKeyRingBundle(Decoded(key)).GetKeyRings())
                {
                    ring.GetSecretKey().ExtractPrivateKey((passphrase ?? "").ToCharArray());
                    sec = Put(sec, ring);
                    pub = Put(pub, PublicPart(ring));
                }
                SaveKeyrings(pub, sec);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Deletes every key (public and secret) whose email matches.
        /// </summary>
        /// <returns>false when no key had that email.</returns>
        public override bool DeleteKey(string email)
        {
            var pub = LoadPublic();
            var sec = LoadSecret();
            var rings = pub.GetKeyRings().Where(r => EmailOf(r.GetPublicKey()).Trim() == email).ToList();
            foreach (var ring in rings)
            {
                pub = PgpPublicKeyRingBundle.RemovePublicKeyRing(pub, ring);
                var secretRing = sec.GetSecretKeyRing(ring.GetPublicKey().KeyId);
                if (secretRing != null)
                    sec = PgpSecretKeyRingBundle.RemoveSecretKeyRing(sec, secretRing);
            }
            SaveKeyrings(pub, sec);
            return rings.Count > 0;
        }

        /// <summary>
        /// Decrypts the file in place with the secret key of email and the passphrase that
        /// <see cref="TableExternalUser"/> keeps for it. Errors (no key, wrong passphrase, damaged
        /// data) reach the caller and leave the file as it was.
        /// </summary>
        public override string ReadFile(string email, string filename)
        {
            var factory = new PgpObjectFactory(PgpUtilities.GetDecoderStream(new MemoryStream(File.ReadAllBytes(filename))));
            var first = factory.NextPgpObject();
            // gpg may put a marker packet before the encrypted data.
            var list = first as PgpEncryptedDataList ?? (PgpEncryptedDataList)factory.NextPgpObject();
            var sec = LoadSecret();
            foreach (var data in list.GetEncryptedDataObjects().OfType<PgpPublicKeyEncryptedData>())
            {
                var ring = sec.GetSecretKeyRing(data.KeyId);
                if (ring == null || EmailOf(ring.GetPublicKey()) != email)
                    continue;

                var passphrase = TableExternalUser.GetExternalUserByEmail(email)?.Passphrase ?? "";
                var privateKey = sec.GetSecretKey(data.KeyId).ExtractPrivateKey(passphrase.ToCharArray());
                var content = ReadLiteralData(new PgpObjectFactory(data.GetDataStream(privateKey)));
                if (data.IsIntegrityProtected() && !data.Verify())
                    throw new PgpException("integrity check failed for " + filename);

                File.WriteAllBytes(filename, content);
                return "";
            }
            throw new UserNotFoundException(email);
        }

        public override KeyPair[] GetKeys(KeyFilter keyfilter, bool showDlInternalUser)
        {
            var sec = LoadSecret();
            var keys = new List<KeyPair>();
            foreach (var ring in LoadPublic().GetKeyRings())
            {
                var master = ring.GetPublicKey();
                var userid = ToUserId(master);
                var hasPrivateKey = sec.Contains(master.KeyId);
                if ((keyfilter == KeyFilter.PrivateOnly && !hasPrivateKey) || (keyfilter == KeyFilter.PublicOnly && hasPrivateKey)
                    || (!showDlInternalUser && userid.Email == DlInternalUser.UserId.Email))
                    continue;

                var rsa = master.Algorithm == PublicKeyAlgorithmTag.RsaGeneral || master.Algorithm == PublicKeyAlgorithmTag.RsaSign;
                // The short key id, as gpg shows it ("2048R/<id>").
                var shortId = master.KeyId.ToString("X16").Substring(8);
                keys.Add(new KeyPair(userid, rsa ? OpenPGgp.Cryptmode.Rsa : OpenPGgp.Cryptmode.ElgamalDsa, (OpenPGgp.Wordsize)master.BitStrength)
                {
                    PubKeyRingIndex = shortId,
                    PrivKeyRingIndex = hasPrivateKey ? shortId : null,
                    Fingerprint = Hex.ToHexString(master.GetFingerprint()).ToUpperInvariant()
                });
            }
            return keys.ToArray();
        }

        /// <summary>
        /// Generates an RSA 2048 key pair (signing master key, encryption subkey) protected by
        /// userid.Passphrase, with the user id "Name (Comment) &lt;Email&gt;".
        /// </summary>
        /// <returns>false, and nothing generated, when a key with that email exists.</returns>
        public override bool CreateNewKey(UserId userid)
        {
            if (CheckForUser(userid.Email))
                return false;

            // An empty or whitespace comment is replaced by the email.
            if (userid.Comment == null || userid.Comment.Trim() == "")
                userid.Comment = userid.Email;

            var random = new SecureRandom();
            var rsa = new RsaKeyPairGenerator();
            rsa.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), random, (int)OpenPGgp.Wordsize.W2048, 25));
            var now = DateTime.UtcNow;
            var master = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, rsa.GenerateKeyPair(), now);
            var subkey = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, rsa.GenerateKeyPair(), now);

            var generator = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, master,
                userid.Name + " (" + userid.Comment + ") <" + userid.Email + ">", SymmetricKeyAlgorithmTag.Aes256, HashAlgorithmTag.Sha256,
                (userid.Passphrase ?? "").ToCharArray(), true, KeyFlags(PgpKeyFlags.CanCertify | PgpKeyFlags.CanSign), null, random);
            generator.AddSubKey(subkey, KeyFlags(PgpKeyFlags.CanEncryptCommunications | PgpKeyFlags.CanEncryptStorage), null, HashAlgorithmTag.Sha256);

            SaveKeyrings(Put(LoadPublic(), generator.GeneratePublicKeyRing()), Put(LoadSecret(), generator.GenerateSecretKeyRing()));
            return true;
        }

        /// <summary>
        /// Takes every key of the GnuPG keyrings in the install folder (pubring.gpg, secring.gpg,
        /// as gpg.conf names them) into this store. Secret keys keep their passphrases.
        /// </summary>
        public void ImportFromGnuPg()
        {
            var pub = LoadPublic();
            var sec = LoadSecret();
            var gpgPubring = Path.Combine(StartupPathFromRegistry, "pubring.gpg");
            var gpgSecring = Path.Combine(StartupPathFromRegistry, "secring.gpg");

            if (File.Exists(gpgPubring))
                foreach (var ring in new PgpPublicKeyRingBundle(File.ReadAllBytes(gpgPubring)).GetKeyRings())
                    pub = Put(pub, ring);

            if (File.Exists(gpgSecring))
                foreach (var ring in new PgpSecretKeyRingBundle(File.ReadAllBytes(gpgSecring)).GetKeyRings())
                {
                    sec = Put(sec, ring);
                    if (!pub.Contains(ring.GetPublicKey().KeyId))
                        pub = Put(pub, PublicPart(ring));
                }

            SaveKeyrings(pub, sec);
            Logger.Info("imported GnuPG keyrings from " + StartupPathFromRegistry);
        }

        private byte[] Encrypt(string email, byte[] data, string name, bool binary)
        {
            var ring = PublicRings(LoadPublic(), email).LastOrDefault() ?? throw new UserNotFoundException(email);
            // The encryption subkey comes after the master key.
            var key = ring.GetPublicKeys().Last(k => k.IsEncryptionKey);

            var generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
            generator.AddMethod(key);
            var output = new MemoryStream();
            using (var target = binary ? output : (Stream)new ArmoredOutputStream(output))
            using (var encrypted = generator.Open(target, new byte[1 << 16]))
            using (var compressed = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip).Open(encrypted))
            using (var literal = new PgpLiteralDataGenerator().Open(compressed, PgpLiteralData.Binary, name, data.Length, DateTime.UtcNow))
            {
                literal.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        private static byte[] ReadLiteralData(PgpObjectFactory factory)
        {
            for (var item = factory.NextPgpObject(); item != null; item = factory.NextPgpObject())
            {
                if (item is PgpCompressedData compressed)
                    return ReadLiteralData(new PgpObjectFactory(compressed.GetDataStream()));
                if (item is PgpLiteralData literal)
                {
                    var content = new MemoryStream();
                    literal.GetInputStream().CopyTo(content);
                    return content.ToArray();
                }
                // Signature packets of signed messages are skipped.
            }
            throw new PgpException("no data in message");
        }

        private PgpPublicKeyRingBundle LoadPublic() => new PgpPublicKeyRingBundle(File.Exists(_pubringPath) ? File.ReadAllBytes(_pubringPath) : new byte[0]);

        private PgpSecretKeyRingBundle LoadSecret() => new PgpSecretKeyRingBundle(File.Exists(_secringPath) ? File.ReadAllBytes(_secringPath) : new byte[0]);

        /// <param name="sec">null leaves the secret keyring as it is.</param>
        private void SaveKeyrings(PgpPublicKeyRingBundle pub, PgpSecretKeyRingBundle sec)
        {
            Directory.CreateDirectory(StoragePath);
            File.WriteAllBytes(_pubringPath, pub.GetEncoded());
            if (sec != null)
                File.WriteAllBytes(_secringPath, sec.GetEncoded());
        }

        private static PgpPublicKeyRingBundle Put(PgpPublicKeyRingBundle bundle, PgpPublicKeyRing ring)
        {
            var old = bundle.GetPublicKeyRing(ring.GetPublicKey().KeyId);
            return PgpPublicKeyRingBundle.AddPublicKeyRing(old == null ? bundle : PgpPublicKeyRingBundle.RemovePublicKeyRing(bundle, old), ring);
        }

        private static PgpSecretKeyRingBundle Put(PgpSecretKeyRingBundle bundle, PgpSecretKeyRing ring)
        {
            var old = bundle.GetSecretKeyRing(ring.GetPublicKey().KeyId);
            return PgpSecretKeyRingBundle.AddSecretKeyRing(old == null ? bundle : PgpSecretKeyRingBundle.RemoveSecretKeyRing(bundle, old), ring);
        }

        private static PgpPublicKeyRing PublicPart(PgpSecretKeyRing ring)
        {
            var encoded = new MemoryStream();
            foreach (var key in ring.GetPublicKeys())
                key.Encode(encoded);
            return new PgpPublicKeyRing(encoded.ToArray());
        }

        private static IEnumerable<PgpPublicKeyRing> PublicRings(PgpPublicKeyRingBundle bundle, string email) => bundle.GetKeyRings().Where(r => EmailOf(r.GetPublicKey()) == email);

        private static string EmailOf(PgpPublicKey key) => ToUserId(key).Email;

        /// <summary>
        /// Splits the first user id, "Name (Comment) &lt;Email&gt;"; a bare address is taken as the email.
        /// </summary>
        private static UserId ToUserId(PgpPublicKey key)
        {
            // User ids are UTF-8; GetUserIds() would read them as Latin-1.
            var raw = key.GetRawUserIds().FirstOrDefault();
            var id = raw == null ? "" : Encoding.UTF8.GetString(raw);
            var match = Regex.Match(id, @"^(?<name>[^(<]*?)\s*(\((?<comment>[^)]*)\))?\s*(<(?<email>[^>]*)>)?\s*$");
            var email = match.Groups["email"].Success ? match.Groups["email"].Value : (id.Contains("@") ? id.Trim() : "");
            return new UserId { Name = email == id.Trim() ? "" : match.Groups["name"].Value.Trim(), Comment = match.Groups["comment"].Value, Email = email };
        }

        private static Stream Decoded(string armored) => PgpUtilities.GetDecoderStream(new MemoryStream(Encoding.UTF8.GetBytes(armored)));

        private static string Armor(byte[] data)
        {
            var output = new MemoryStream();
            using (var armor = new ArmoredOutputStream(output))
            {
                armor.Write(data, 0, data.Length);
            }
            return Encoding.ASCII.GetString(output.ToArray());
        }

        private static PgpSignatureSubpacketVector KeyFlags(int flags)
        {
            var subpackets = new PgpSignatureSubpacketGenerator();
            subpackets.SetKeyFlags(false, flags);
            return subpackets.Generate();
        }
    }
}
