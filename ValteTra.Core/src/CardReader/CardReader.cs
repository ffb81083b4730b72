using System;
using System.Linq;
using System.Text;
using Fenronix.CardReader.Results;

namespace Fenronix.CardReader
{
    /// <summary>
    /// Reads the German health-insurance card (KVK) in the first PC/SC card terminal: selects the
    /// KVK application, reads its data and decodes the tagged fields. Throws when no terminal,
    /// no card or no KVK data is found.
    /// </summary>
    public class CardReader
    {
        private static readonly byte[] SelectKvk = { 0x00, 0xA4, 0x04, 0x00, 0x06, 0xD2, 0x76, 0x00, 0x00, 0x01, 0x01 };
        private static readonly byte[] ReadBinary = { 0x00, 0xB0, 0x00, 0x00, 0x00 };

        public Card ReadCard()
        {
            using (var session = new PcscSession())
            {
                string reader = session.ListReaders().FirstOrDefault()
                                ?? throw new InvalidOperationException("no card reader found");
                session.Connect(reader);
                CheckStatus(session.Transmit(SelectKvk), "select KVK");
                byte[] data = CheckStatus(session.Transmit(ReadBinary), "read KVK data");

                Card card = ParseKvk(data);
                card.ReaderName = reader;
                return card;
            }
        }

        /// <summary>
        /// Strips the status word; 90 00 is success, 62 82 means the card ended before the
        /// requested length (all data read).
        /// </summary>
        private static byte[] CheckStatus(byte[] response, string step)
        {
            if (response.Length < 2)
                throw new InvalidOperationException(step + ": no response from card");
            int sw = (response[response.Length - 2] << 8) | response[response.Length - 1];
            if (sw != 0x9000 && sw != 0x6282)
                throw new InvalidOperationException($"{step}: card answered {sw:X4}");
            return response.Take(response.Length - 2).ToArray();
        }

        /// <summary>
        /// The KVK data is a template with tag 0x60 holding one TLV field per item (tags 0x80 to
        /// 0x90), text in DIN 66003.
        /// </summary>
        internal static Card ParseKvk(byte[] data)
        {
            int start = Array.IndexOf(data, (byte)0x60);
            if (start < 0 || start + 2 > data.Length)
                throw new InvalidOperationException("card holds no KVK data");

            int pos = start + 1;
            int end = Math.Min(data.Length, ReadLength(data, ref pos) + pos);
            var card = new Card();
            while (pos + 2 <= end)
            {
                byte tag = data[pos++];
                int length = ReadLength(data, ref pos);
                string value = DecodeDin66003(data, pos, Math.Min(length, end - pos));
                pos += length;

                switch (tag)
                {
                    case 0x80: card.InsuranceName = value; break;
                    case 0x81: card.InsuranceNumber = value; break;
                    case 0x8F: card.InsuranceRegion = value; break;
                    case 0x82: card.InsuredNumber = value; break;
                    case 0x83: card.InsuredStatus = value; break;
                    case 0x90: card.StatusSupplement = value; break;
                    case 0x84: card.Title = value; break;
                    case 0x85: card.FirstName = value; break;
                    case 0x86: card.NameSuffix = value; break;
                    case 0x87: card.LastName = value; break;
                    case 0x88: card.DateOfBirth = value; break;
                    case 0x89: card.Street = value; break;
                    case 0x8A: card.CountryCode = value; break;
                    case 0x8B: card.PostalCode = value; break;
                    case 0x8C: card.City = value; break;
                    case 0x8D: card.ValidUntil = value; break;
                }
            }
            return card;
        }

        private static int ReadLength(byte[] data, ref int pos)
        {
            int length = data[pos++];
            if (length == 0x81 && pos < data.Length)
                length = data[pos++];
            return length;
        }

        /// <summary>
        /// DIN 66003 is ASCII with the German letters in place of [ \ ] { | } ~ and @.
        /// </summary>
        private static string DecodeDin66003(byte[] data, int offset, int count)
        {
            var text = new StringBuilder(count);
            for (int i = offset; i < offset + count; i++)
            {
                char c = (char)data[i];
                int special = "@[\\]{|}~".IndexOf(c);
                text.Append(special >= 0 ? "\u00A7\u00C4\u00D6\u00DC\u00E4\u00F6\u00FC\u00DF"[special] : c);
            }
            return text.ToString().Trim();
        }
    }
}
