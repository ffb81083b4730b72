/*
 * Keeps key pairs in insertion order in a list that GetKeyPairList hands out directly, so callers'
 * changes alter the ring itself.
 */
using System.Collections.Generic;

namespace ValteTra.Core.Security.PGP
{
    public class KeyRing
	{
		private List<KeyPair> _keypairs;

		public KeyRing()
		{
			_keypairs = new List<KeyPair>();
		}

		public List<KeyPair> GetKeyPairList()
		{
			return _keypairs;
		}

		/// <summary>
		/// Always returns true, and duplicates are appended as well.
		/// </summary>
		public bool AddKeyPair(KeyPair kp)
		{
			_keypairs.Add(kp);
			return true;
		}
	}
}
