// Stand-in for NamedPipeWrapper: one connected pipe. Each message is a 4-byte length followed by
// the message in binary serialisation; a reader thread raises one event per message read.
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace NamedPipeWrapper
{
    internal delegate void ConnectionEventHandler<T>(NamedPipeConnection<T> connection);

    public delegate void ConnectionMessageEventHandler<T>(NamedPipeConnection<T> connection, T message);

    public class NamedPipeConnection<T>
    {
        private readonly PipeStream _stream;
        private readonly object _writeLock = new object();
        private int _closed;

        private readonly string _name;

        internal NamedPipeConnection(string name, PipeStream stream)
        {
            _name = name;
            _stream = stream;
        }

        internal bool IsConnected => _closed == 0 && _stream.IsConnected;

        internal event ConnectionMessageEventHandler<T> ReceiveMessage;
        internal event ConnectionEventHandler<T> Disconnected;

        internal void Open()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "pipe reader " + _name }.Start();
        }

        internal void PushMessage(T message)
        {
            byte[] payload;
            using (var buffer = new MemoryStream())
            {
                new BinaryFormatter().Serialize(buffer, message);
                payload = buffer.ToArray();
            }
            var length = BitConverter.GetBytes(payload.Length);
            lock (_writeLock)
            {
                _stream.Write(length, 0, length.Length);
                _stream.Write(payload, 0, payload.Length);
                _stream.Flush();
            }
        }

        internal void Close()
        {
            if (Interlocked.Exchange(ref _closed, 1) == 1) return;
            try { _stream.Dispose(); }
            catch (IOException) { }
            Disconnected?.Invoke(this);
        }

        private void ReadLoop()
        {
            try
            {
                while (_closed == 0)
                {
                    var length = ReadExactly(4);
                    if (length == null) break;
                    var payload = ReadExactly(BitConverter.ToInt32(length, 0));
                    if (payload == null) break;
                    var message = (T)new BinaryFormatter().Deserialize(new MemoryStream(payload));
                    ReceiveMessage?.Invoke(this, message);
                }
            }
            catch (Exception)
            {
                // a broken or closed pipe ends the connection
            }
            Close();
        }

        /// <summary>Reads count bytes, or null at the end of the stream.</summary>
        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }
    }
}
