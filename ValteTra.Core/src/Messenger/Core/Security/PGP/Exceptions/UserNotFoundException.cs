/*
 * An exception for a user email that cannot be found, with the email included in its message.
 */
using System;

namespace Messenger.Core.Security.PGP.Exceptions
{
	public class UserNotFoundException : Exception
	{
		public UserNotFoundException(string email) : base("UserNotFoundException | Can't found user: " + email)
		{
		}
	}
}
