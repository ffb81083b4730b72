/*
 * Holds one PGP key pair's owner, mode and word size, which are fixed at construction, plus key
 * ring indexes and a fingerprint that are set afterwards.
 */
namespace ValteTra.Core.Security.PGP
{
    public class KeyPair
	{
		private UserId _userid;
		private OpenPGgp.Cryptmode _cryptmode;
		private OpenPGgp.Wordsize _wordsize;
		private string _pubKeyRingIndex;
		private string _privKeyRingIndex;
		private string _fingerprint;

		public KeyPair(UserId userid, OpenPGgp.Cryptmode cryptmode, OpenPGgp.Wordsize wordsize)
		{
			_userid = userid;
			_cryptmode = cryptmode;
			_wordsize = wordsize;
		}

		public OpenPGgp.Cryptmode Cryptmode
		{
			get { return _cryptmode; }
		}

		public OpenPGgp.Wordsize Wordsize
		{
			get { return _wordsize; }
		}

		public UserId Userid
		{
			get { return _userid; }
		}

		public string PubKeyRingIndex
		{
			get { return _pubKeyRingIndex; }
			set { _pubKeyRingIndex = value; }
		}

		public string PrivKeyRingIndex
		{
			get { return _privKeyRingIndex; }
			set { _privKeyRingIndex = value; }
		}

		public string Fingerprint
		{
			get { return _fingerprint; }
			set { _fingerprint = value; }
		}

	    /// <summary>
	    /// Gives three lines separated by CRLF. An unset Fingerprint formats as empty text, so a
	    /// new pair ends with a bare "Fingerprint: " line.
	    /// </summary>
	    public override string ToString()
	    {
            return string.Format("Name:        {0}\r\nEmail:       {1}\r\nFingerprint: {2}", _userid.Name, _userid.Email, Fingerprint);
	    }
    }
}
