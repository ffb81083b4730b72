// Stand-in for NamedPipeWrapper: a client that connects to a server's pipe on this machine in
// the background and sends messages to it.
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeClient<T>
    {
        private readonly ManualResetEvent _connected = new ManualResetEvent(false);
        private readonly ManualResetEvent _disconnected = new ManualResetEvent(false);
        private volatile bool _running;
        private readonly string _pipeName;
        private NamedPipeConnection<T> _connection;

        public NamedPipeClient(string pipeName)
        {
            _pipeName = pipeName;
        }

        /// <summary>Connects in the background; WaitForConnection waits for it.</summary>
        public void Start()
        {
            if (_running) return;
            _running = true;
            _connected.Reset();
            _disconnected.Reset();
            new Thread(Connect) { IsBackground = true, Name = "pipe client " + _pipeName }.Start();
        }

        public bool WaitForConnection(int millisecondsTimeout) => _connected.WaitOne(millisecondsTimeout);
        public bool WaitForDisconnection(int millisecondsTimeout) => _disconnected.WaitOne(millisecondsTimeout);

        /// <summary>Sends a message once connected; before that (or after a failure) it is dropped.</summary>
        public void PushMessage(T message)
        {
            var connection = _connection;
            if (connection == null || !connection.IsConnected) return;
            try { connection.PushMessage(message); }
            catch (IOException) { }
        }

        public void Stop()
        {
            _running = false;
            _connection?.Close();
        }

        private void Connect()
        {
            while (_running)
            {
                var stream = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut);
                try
                {
                    stream.Connect(250);
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                    stream.Dispose();
                    continue;
                }
                if (!_running)
                {
                    stream.Dispose();
                    break;
                }
                var connection = new NamedPipeConnection<T>(_pipeName, stream);
                connection.Disconnected += c => _disconnected.Set();
                _connection = connection;
                connection.Open();
                _connected.Set();
                break;
            }
        }
    }
}
