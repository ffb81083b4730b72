// Stand-in for OpenPop.NET: a POP3 client over MailKit. Messages are numbered from 1, as in
// OpenPop. Without ssl the connection stays plain (no STARTTLS).
using System;
using System.Linq;
using MailKit.Security;
using OpenPop.Mime;
using MailKitPop3Client = MailKit.Net.Pop3.Pop3Client;

namespace OpenPop.Pop3
{
    public class Pop3Client
    {
        private readonly MailKitPop3Client _client = new MailKitPop3Client();

        public bool Connected => _client.IsConnected;

        public void Connect(string hostname, int port, bool useSsl)
        {
            _client.Connect(hostname, port, useSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
        }

        public void Authenticate(string username, string password)
        {
            _client.Authenticate(username, password);
        }

        public int GetMessageCount() => _client.Count;

        public Message GetMessage(int messageNumber, IProgress<int> progress = null)
        {
            return new Message(_client.GetMessage(messageNumber - 1));
        }

        public void DeleteAllMessages() => _client.DeleteAllMessages();

        public void DeleteMessage(int messageNumber) => _client.DeleteMessage(messageNumber - 1);

        /// <summary>Undoes the deletions marked in this session.</summary>
        public void Reset() => _client.Reset();

        public void Disconnect()
        {
            if (_client.IsConnected) _client.Disconnect(true);
        }
    }
}

namespace OpenPop.Mime
{
    using System.Collections.Generic;
    using System.IO;
    using MimeKit;

    public class Message
    {
        internal Message(MimeMessage message)
        {
            MimeMessage = message;
        }

        private MimeMessage MimeMessage { get; }

        /// <summary>Every part that is an attachment or carries a file name.</summary>
        public List<MessagePart> FindAllAttachments()
        {
            return MimeMessage.BodyParts
                .Where(x => x.IsAttachment || !string.IsNullOrEmpty((x as MimePart)?.FileName))
                .Select(x => new MessagePart(x))
                .ToList();
        }
    }

    public class MessagePart
    {
        private readonly MimeEntity _entity;

        internal MessagePart(MimeEntity entity)
        {
            _entity = entity;
        }

        public string FileName => (_entity as MimePart)?.FileName ?? _entity.ContentDisposition?.FileName ?? "(no name)";

        public void Save(FileInfo file)
        {
            using (var stream = file.Create())
            {
                Save(stream);
            }
        }

        private void Save(Stream stream)
        {
            if (_entity is MimePart part) part.Content?.DecodeTo(stream);
            else if (_entity is MimeKit.MessagePart message) message.Message.WriteTo(stream);
            else _entity.WriteTo(stream, true);
        }
    }
}
