using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Server.Protocol;
using SolraViaEngine.GameEngine.Network.Protocol;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Network.Protocol
{
    /// <summary>
    /// One packet that arrived: its command ID, its text fields and its bytes.
    /// </summary>
    public class MUSocketConnectEventArgs : EventArgs
    {
        public int CmdID;
        public string[] fields;
        public byte[] bytesData;
    }
}

namespace SolraViaEngine.GameEngine.Network
{
    /// <summary>
    /// The client's TCP connection to the game server. A reader thread queues what arrives; the
    /// main thread hands it on in ProcessReceived.
    /// </summary>
    public class GameClient
    {
        public TCPOutPacketPool OutPacketPool = new TCPOutPacketPool();

        private TcpClient tcp;
        private NetworkStream stream;
        private readonly Queue<MUSocketConnectEventArgs> received = new Queue<MUSocketConnectEventArgs>();

        public bool Connect(string ip, int port)
        {
            Disconnect();
            try
            {
                tcp = new TcpClient();
                tcp.Connect(ip, port);
                stream = tcp.GetStream();
            }
            catch (SocketException ex)
            {
                Debug.LogError("Cannot connect to " + ip + ":" + port + ": " + ex.Message);
                tcp = null;
                return false;
            }
            NetworkStream readFrom = stream;
            Thread reader = new Thread(() => ReadLoop(readFrom)) { IsBackground = true, Name = "GameClient reader" };
            reader.Start();
            return true;
        }

        public void Disconnect()
        {
            if (tcp == null)
                return;
            tcp.Close();
            tcp = null;
            stream = null;
        }

        /// <summary>Writes the packet and returns it to the pool.</summary>
        public bool SendData(TCPOutPacket packet)
        {
            try
            {
                if (stream == null)
                {
                    Debug.LogError("Not connected: packet " + packet.PacketCmdID + " not sent");
                    return false;
                }
                stream.Write(packet.PacketBytes, 0, packet.PacketDataSize);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("Send failed: " + ex.Message);
                return false;
            }
            finally
            {
                OutPacketPool.Push(packet);
            }
        }

        /// <summary>Hands every packet that has arrived to GlobalPlayZone.ProcessNetCommand.</summary>
        public void ProcessReceived()
        {
            while (true)
            {
                MUSocketConnectEventArgs e;
                lock (received)
                {
                    if (received.Count == 0)
                        return;
                    e = received.Dequeue();
                }
                GlobalPlayZone.ProcessNetCommand(e);
            }
        }

        private void ReadLoop(NetworkStream from)
        {
            try
            {
                int cmd;
                byte[] body;
                while (TCPInPacket.Read(from, out cmd, out body))
                {
                    MUSocketConnectEventArgs e = new MUSocketConnectEventArgs
                    {
                        CmdID = cmd,
                        bytesData = body,
                        fields = Encoding.UTF8.GetString(body).Split(':'),
                    };
                    lock (received)
                        received.Enqueue(e);
                }
            }
            catch (Exception)
            {
                // The connection closed under the reader; a reconnection makes a new reader.
            }
        }
    }

    public class ServerInfo
    {
        public string strServerIP = "127.0.0.1";
        public int nServerPort;
        public string strServerName = string.Empty;
    }

    public class ServerData
    {
        /// <summary>The server the client logs in to.</summary>
        public ServerInfo LastServer = new ServerInfo();
    }
}

namespace SolraViaEngine.GameEngine.Network.Tools
{
    public static class TimeManager
    {
        /// <summary>The local clock less the server's, in ticks.</summary>
        public static long LocalTimeSubServerTime;
    }
}
