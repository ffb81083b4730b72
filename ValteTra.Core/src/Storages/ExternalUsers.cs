/*
 * Serializable record for a user's name, email, sender and ward short codes, key material and
 * passphrase, plus an Own flag.
 */
using System;

namespace ValteTra.Core.Storages
{
	[Serializable]
	public class ExternalUsers
	{
		public string Name { get; set; }
		public string Email { get; set; }
		public string SenderShort { get; set; }
		public string WardShort { get; set; }
		public string Description { get; set; }
		public string PublicKey { get; set; }
		public string PrivateKey { get; set; }
		public string Passphrase { get; set; }
		public bool Own { get; set; }

		/// <summary>
		/// Shows "Name &lt;Email&gt;", and a null part becomes empty, so a missing email gives
		/// "Name &lt;&gt;".
		/// </summary>
		public override string ToString()
		{
			return Name + " <" + Email + ">";
		}
	}
}
