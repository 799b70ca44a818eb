// Stand-in for the game's server, for runs and tests: it is not the game server. It listens on
// loopback, reads the frames that TinyNet sends (a 2-byte length in host order counting the id
// and body, then the id and body) and sends each frame back as it came.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class EchoServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<Socket> clients = new List<Socket>();

        /// <summary>Every frame received, in order, as it came.</summary>
        public readonly List<byte[]> Received = new List<byte[]>();

        /// <summary>Listens on 127.0.0.1 at port (0: any free port, see Port).</summary>
        public EchoServer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>"127.0.0.1:port", the address to connect to.</summary>
        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    lock (clients)
                        clients.Add(client);
                    new Thread(() => Echo(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Echo(Socket client)
        {
            try
            {
                byte[] head = new byte[2];
                while (ReadAll(client, head, 0, 2))
                {
                    byte[] frame = new byte[BitConverter.ToUInt16(head, 0) + 2];
                    Buffer.BlockCopy(head, 0, frame, 0, 2);
                    if (!ReadAll(client, frame, 2, frame.Length - 2))
                        break;
                    lock (Received)
                        Received.Add(frame);
                    client.Send(frame);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            client.Close();
        }

        private static bool ReadAll(Socket client, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = client.Receive(buffer, offset, count, SocketFlags.None);
                if (read == 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }

        /// <summary>Ends every connection from the server's side.</summary>
        public void DropClients()
        {
            lock (clients)
            {
                foreach (Socket client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            DropClients();
        }
    }
}
