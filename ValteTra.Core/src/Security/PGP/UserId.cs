/*
 * Plain holder of a user's name, email, comment and passphrase.
 */
namespace ValteTra.Core.Security.PGP
{
	public class UserId
	{
		public string Name { get; set; }
		public string Email { get; set; }
		public string Comment { get; set; }
		public string Passphrase { get; set; }
	}
}
