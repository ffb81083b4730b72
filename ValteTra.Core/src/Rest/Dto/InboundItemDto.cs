/*
 * Transfer object for one file exchanged with the messenger REST service, carrying its bare name,
 * size, bytes and a hex digest. CreateFromFile fills Hash with SHA-1, ValidateHash recomputes
 * SHA-256, and GenerateHash and GenerateSha1Hash produce the lowercase hex for each algorithm.
 */
using System.IO;
using System.Security.Cryptography;

namespace ValteTra.Core.Rest.Dto
{
    public class InboundItemDto
    {
        /// <summary>
        /// Contains the Filename Only (without path)
        /// </summary>
        public string Filename { get; set; }
        public long Size { get; set; }
        public string Hash { get; set; }
        public byte[] Content { get; set; }

        public static bool ValidateHash(InboundItemDto item)
        {
            var hashvalue = "";
            var sha256Obj = new SHA256CryptoServiceProvider();
            foreach (var b in sha256Obj.ComputeHash(item.Content))
            {
                // "{0,2:x2}" writes each byte as two lowercase hex digits, e.g. 0x0A becomes "0a",
                // so 32 SHA-256 bytes give 64 characters.
                hashvalue += string.Format("{0,2:x2}", b);
            }
            // Case-insensitive comparison; a null Hash or Content throws.
            return item.Hash.ToLowerInvariant().Equals(hashvalue.ToLowerInvariant());
        }

        public static string GenerateHash(byte[] content)
        {
            var hashvalue = "";
            var sha256Obj = new SHA256CryptoServiceProvider();
            foreach (var b in sha256Obj.ComputeHash(content))
            {
                hashvalue += string.Format("{0,2:x2}", b);
            }
            return hashvalue.ToLowerInvariant();
        }

        public static string GenerateSha1Hash(byte[] content)
        {
            var hashvalue = "";
            var sha1 = new SHA1CryptoServiceProvider();
            foreach (var b in sha1.ComputeHash(content))
            {
                // SHA-1 yields 20 bytes, giving 40 hex characters.
                hashvalue += string.Format("{0,2:x2}", b);
            }
            return hashvalue.ToLowerInvariant();
        }

        public static InboundItemDto CreateFromFile(string filename)
        {
            var itemDto = new InboundItemDto
            {
                Content = File.ReadAllBytes(filename),
            };
            itemDto.Hash = GenerateSha1Hash(itemDto.Content);
            itemDto.Filename = Path.GetFileName(filename);
            // Size comes from the file system, so it can differ from Content.Length if the file
            // changes between the two reads.
            itemDto.Size = new FileInfo(filename).Length;
            return itemDto;
        }
    }
}
