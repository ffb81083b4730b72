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
        private Thread _listener;

        public NamedPipeServer(string pipeName)
        {
            PipeName = pipeName;
        }

        public string PipeName { get; }

        public event ConnectionEventHandler<T> ClientConnected;
        public event ConnectionEventHandler<T> ClientDisconnected;
        public event ConnectionMessageEventHandler<T> ClientMessage;
        public event PipeExceptionEventHandler Error;

        public void Start()
        {
            if (_running) return;
            _running = true;
            _listener = new Thread(Listen) { IsBackground = true, Name = "pipe server " + PipeName };
            _listener.Start();
        }

        /// <summary>Sends a message to every connected client.</summary>
        public void PushMessage(T message)
        {
            lock (_connections)
            {
                foreach (var connection in _connections.ToArray())
                {
                    try { connection.PushMessage(message); }
                    catch (IOException) { connection.Close(); }
                }
            }
        }

        public void Stop()
        {
            if (!_running) return;
            _running = false;
            // A connection of our own ends the wait for the next client.
            try
            {
                using (var wake = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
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
                    stream = new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte);
                    stream.WaitForConnection();
                    if (!_running)
                    {
                        stream.Dispose();
                        break;
                    }
                    var connection = new NamedPipeConnection<T>(++_nextId, "client " + _nextId, stream);
                    connection.ReceiveMessage += (c, m) => ClientMessage?.Invoke(c, m);
                    connection.Error += e => Error?.Invoke(e);
                    connection.Disconnected += c =>
                    {
                        lock (_connections) _connections.Remove(c);
                        ClientDisconnected?.Invoke(c);
                    };
                    lock (_connections) _connections.Add(connection);
                    ClientConnected?.Invoke(connection);
                    connection.Open();
                }
                catch (Exception e)
                {
                    stream?.Dispose();
                    if (!_running) break;
                    Error?.Invoke(e);
                    Thread.Sleep(100);
                }
            }
        }
    }
}
