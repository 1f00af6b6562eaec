// A stand-in for the game server (a host program that is not rebuilt): it lets the client's own code
// run and follows no game rules. It prints one "[server] " line for every packet it receives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Server.Data;
using Server.Protocol;
using Server.Tools;

namespace GameServer
{
    public class StandInServer
    {
        private static readonly UTF8Encoding StrictUtf8 = new UTF8Encoding(false, true);
        private readonly ServerSettings settings;
        private readonly TextWriter output;
        private readonly TCPOutPacketPool pool = new TCPOutPacketPool();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object state = new object();
        private TcpListener listener;
        private volatile bool stopped;

        /// <summary>The role sent at every login: the settings' own object, kept for the server's life.</summary>
        public RoleData Role { get { return settings.Role; } }
        /// <summary>The property table's rows that -testdata and -dacaiji set.</summary>
        public double[] TestData { get; private set; }
        public double[] DaCaiJi { get; private set; }

        public StandInServer(ServerSettings settings, TextWriter output)
        {
            this.settings = settings;
            this.output = output;
            TestData = new double[settings.Columns];
            DaCaiJi = new double[settings.Columns];
        }

        /// <summary>Listens on 127.0.0.1 at the port (0 = a free one) and returns the port used.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            stopped = true;
            listener?.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients)
                    c.Close();
                clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (stopped) return; continue; }
                lock (clients)
                    clients.Add(client);
                Print("client connected");
                new Thread(() => ClientLoop(client)) { IsBackground = true, Name = "GameServer client" }.Start();
            }
        }

        private void ClientLoop(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                int cmd;
                byte[] body;
                while (TCPInPacket.Read(stream, out cmd, out body))
                    Handle(stream, cmd, body);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is ObjectDisposedException || e is SocketException) { }
            lock (clients)
                clients.Remove(client);
            client.Close();
            if (!stopped)
                Print("client disconnected");
        }

        private void Handle(Stream stream, int cmd, byte[] body)
        {
            string text = Encoding.UTF8.GetString(body);
            int colon = text.IndexOf(':');
            string head = colon < 0 ? text : text.Substring(0, colon);
            string rest = colon < 0 ? text : text.Substring(colon + 1);
            switch (cmd)
            {
                case TCPGameServerCmds.CMD_LOGIN_ON:
                    Print("login " + head);
                    byte[] role;
                    lock (state)
                        role = DataHelper.ObjectToBytes(settings.Role);
                    Send(stream, role, cmd);
                    break;
                case TCPGameServerCmds.CMD_SPR_GM_COMMAND:
                    Print("GM " + rest);
                    GmCommand(stream, rest);
                    break;
                case TCPGameServerCmds.CMD_SYNC_TIME:
                    Print("time sync");
                    Send(stream, Encoding.UTF8.GetBytes(rest + ":" + DateTime.Now.Ticks), cmd);
                    break;
                default:
                    string shown = null;
                    try
                    {
                        shown = StrictUtf8.GetString(body);
                        if (shown.Any(char.IsControl))
                            shown = null;
                    }
                    catch (ArgumentException) { }
                    Print("packet " + cmd + " (" + body.Length + " bytes)" + (shown == null ? "" : ": " + (shown.Length == 0 ? "\"\"" : shown)));
                    break;
            }
        }

        private void GmCommand(Stream stream, string command)
        {
            Send(stream, Encoding.UTF8.GetBytes(command.Replace(':', '：') + ":OK"), TCPGameServerCmds.CMD_SPR_GM_RESULT);
            string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            int k;
            double v;
            if ((words[0] == "-testdata" || words[0] == "-dacaiji") && words.Length == 4 && words[1] == "0"
                && int.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out k) && k >= 0 && k < settings.Columns
                && double.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                lock (state)
                    (words[0] == "-testdata" ? TestData : DaCaiJi)[k] = v;
            }
            else if (words[0] == "-showprops")
            {
                var fields = new List<string>();
                lock (state)
                {
                    foreach (KeyValuePair<string, double[]> source in settings.Sources)
                        AddRow(fields, source.Key, source.Value);
                    AddRow(fields, "testdata", TestData);
                    AddRow(fields, "dacaiji", DaCaiJi);
                }
                Send(stream, Encoding.UTF8.GetBytes(string.Join(":", fields)), TCPGameServerCmds.CMD_SPR_SHOW_PROPS);
            }
        }

        private static void AddRow(List<string> fields, string name, double[] values)
        {
            fields.Add(name);
            fields.Add(string.Join(",", values.Select(x => x.ToString(CultureInfo.InvariantCulture))));
        }

        private void Send(Stream stream, byte[] body, int cmd)
        {
            TCPOutPacket packet = TCPOutPacket.MakeTCPOutPacket(pool, body, 0, body.Length, cmd);
            try
            {
                lock (stream)
                    stream.Write(packet.PacketBytes, 0, packet.PacketDataSize);
            }
            finally { pool.Push(packet); }
        }

        private void Print(string line)
        {
            lock (output)
            {
                output.WriteLine("[server] " + line);
                output.Flush();
            }
        }
    }
}
