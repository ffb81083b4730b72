/*
 * Keeps the user list in an encrypted XML file that XmlCrypt reads and writes with a fixed
 * password. The file constructor loads the list, or creates the file with an empty list. Every
 * change builds a new array and, by default, saves at once. Email is the key for duplicate checks,
 * removal and lookup.
 */
using System;
using System.Collections.Generic;
using Messenger.Core.Security.PGP.Exceptions;
using Messenger.Core.Security.XML;
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Security.PGP
{
    public class Storage : IStorageItem
	{
		/// <summary>
		/// Serialized as a "userid" element holding one "UserID" item per entry.
		/// </summary>
		[System.Xml.Serialization.XmlArray("userid")]
		[System.Xml.Serialization.XmlArrayItem("UserID")]
		public UserId[] UserIdList;

		private string _filename;

		public Storage(string filename)
		{
			_filename = filename;
			UserIdList = new UserId[] { };

			// A missing file is created holding the empty list; other load failures are passed on.
			try
			{
				Load();
			}
			catch (Exception) when (!System.IO.File.Exists(_filename))
			{
				Save();
			}
		}

        /// <summary>
        /// Leaves the file name and the list null. The XML serialization attributes on UserIdList
        /// call for a public parameterless constructor to create instances.
        /// </summary>
        public Storage()
        {
        }

        public void AddUser(UserId user)
		{
            AddUser(user, true);
        }

		/// <summary>
		/// Passing doSave false lets several users be added before one explicit Save. An Email
		/// already in the list throws before anything changes, and the comparison is
		/// case-sensitive.
		/// </summary>
		public void AddUser(UserId user, bool doSave)
		{
			foreach (UserId u in UserIdList)
			{
				if (u.Email.Equals(user.Email))
				{
					throw new Exception("user " + user.Email + " is already in your list. The Email is the uique identifier");
				}
			}

			var newUserIdList = new List<UserId>();
			foreach (UserId u in UserIdList)
			{
				newUserIdList.Add(u);
			}

			newUserIdList.Add(user);

			UserIdList = newUserIdList.ToArray();

			if (doSave)
			{
				Save();
			}
		}

		/// <summary>
		/// Drops every entry whose Email matches and saves even when nothing was removed.
		/// </summary>
		public void RemoveUser(UserId user)
		{
			var newUserIdList = new List<UserId>();

			foreach (UserId u in UserIdList)
			{
				if (!user.Email.Equals(u.Email))
				{
					newUserIdList.Add(u);
				}
			}
			UserIdList = newUserIdList.ToArray();
			Save();
		}

		/// <summary>
		/// Throws UserNotFoundException rather than returning null when no Email matches exactly.
		/// </summary>
		public UserId GetUserByEmail(string email)
		{
			foreach (UserId user in UserIdList)
			{
				if (user.Email.Equals(email))
				{
					return user;
				}
			}

			throw new UserNotFoundException(email);
		}

		/// <summary>
		/// Returns the stored array itself, not a copy.
		/// </summary>
		public UserId[] GetUsers()
		{
			return UserIdList;
		}

		public void Load()
		{
            Storage newStorage = XmlCrypt.LoadDecrypted<Storage>(_filename, "XML_STORAGE_PASSWORD_PLACEHOLDER");
			UserIdList = newStorage.UserIdList;
		}

		public void Save()
		{
            XmlCrypt.SaveEncrypted(this, _filename, "XML_STORAGE_PASSWORD_PLACEHOLDER");
		}

        public string Suffix => "xml";
    }
}
