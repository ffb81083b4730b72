// Stand-in for NamedPipeWrapper: a server that accepts any number of clients on one pipe name
// and raises ClientMessage for every message a client sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeServer<T>
    {
        private readonly List<NamedPipeConnection<T>> _connections = new List<NamedPipeConnection<T>>();
        private volatile bool _running;
        private int _nextId;
        private readonly string _pipeName;
        private Thread _listener;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        public event ConnectionMessageEventHandler<T> ClientMessage;

        public void Start()
        {
            if (_running) return;
            _running = true;
            _listener = new Thread(Listen) { IsBackground = true, Name = "pipe server " + _pipeName };
            _listener.Start();
        }

        public void Stop()
        {
            if (!_running) return;
            _running = false;
            // A connection of our own ends the wait for the next client.
            try
            {
                using (var wake = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut))
                    wake.Connect(500);
            }
            catch (Exception)
            {
                // the listener has gone already
            }
            _listener?.Join(2000);
            lock (_connections)
            {
                foreach (var connection in _connections.ToArray()) connection.Close();
            }
        }

        private void Listen()
        {
            while (_running)
            {
                NamedPipeServerStream stream = null;
                try
                {
                    stream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte);
                    stream.WaitForConnection();
                    if (!_running)
                    {
                        stream.Dispose();
                        break;
                    }
                    var connection = new NamedPipeConnection<T>("client " + ++_nextId, stream);
                    connection.ReceiveMessage += (c, m) => ClientMessage?.Invoke(c, m);
                    connection.Disconnected += c =>
                    {
                        lock (_connections) _connections.Remove(c);
                    };
                    lock (_connections) _connections.Add(connection);
                    connection.Open();
                }
                catch (Exception)
                {
                    stream?.Dispose();
                    if (!_running) break;
                    Thread.Sleep(100);
                }
            }
        }
    }
}
