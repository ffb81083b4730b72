/*
 * Holds the three parts of a JSON Web Token as strings.
 */
using System.Security.Cryptography;

namespace ValteTra.Core.Rest
{
    public class Jwt
    {
        public string Header { get; set; }
        public string Payload { get; set; }
        public string Signature { get; set; }
    }
}
