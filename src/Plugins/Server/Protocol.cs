using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Server.Protocol
{
    /// <summary>
    /// Command IDs of the packets the client and the game server exchange.
    /// </summary>
    public static class TCPGameServerCmds
    {
        /// <summary>Client: "userID:roleName". Server: the role, a serialized RoleData.</summary>
        public const int CMD_LOGIN_ON = 100;
        /// <summary>Client: "roleID:ticks" of its clock. Server: "clientTicks:serverTicks".</summary>
        public const int CMD_SYNC_TIME = 110;
        /// <summary>Client: "roleID:-command args". The server answers with CMD_SPR_GM_RESULT.</summary>
        public const int CMD_SPR_GM_COMMAND = 200;
        /// <summary>Server: "command:result text".</summary>
        public const int CMD_SPR_GM_RESULT = 201;
        /// <summary>Server: the property table, "source:v0,v1,...:source:v0,v1,...".</summary>
        public const int CMD_SPR_SHOW_PROPS = 202;

        // Requests of the game; the text fields follow the role ID.
        public const int CMD_SPR_DESTROY_GOODS = 300;
        public const int CMD_SPR_ENTER_FUBEN = 310;
        public const int CMD_SPR_NOTIFY_ENTER_FUBEN = 311;
        public const int CMD_SPR_ENTER_KUAFU_MAP = 312;
        public const int CMD_SPR_MARKET_GOODS_LIST2 = 320;
        public const int CMD_SPR_CHENGZHAN_JINGJIA = 330;
        public const int CMD_SPR_CHENGZHAN_DAILY_AWARDS = 331;
        public const int CMD_SPR_LUOLAN_CHENGZHU_INFO = 332;
        public const int CMD_SPR_CLICK_NPC = 340;
        public const int CMD_SPR_ONEKEY_COMPOSE = 350;
        public const int CMD_SPR_USE_SKILL = 360;
        public const int CMD_SPR_SET_GM_TIME = 370;
    }

    /// <summary>
    /// A packet going out, framed as [int32 length of what follows][uint16 command ID][body],
    /// little-endian. A text body is UTF-8 with its fields joined by ':'.
    /// </summary>
    public class TCPOutPacket
    {
        public int PacketCmdID;

        /// <summary>The whole packet as it goes on the wire; only the first PacketDataSize bytes count.</summary>
        public byte[] PacketBytes = new byte[0];

        public int PacketDataSize;

        public static TCPOutPacket MakeTCPOutPacket(TCPOutPacketPool pool, string data, int cmd)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
            return MakeTCPOutPacket(pool, bytes, 0, bytes.Length, cmd);
        }

        public static TCPOutPacket MakeTCPOutPacket(TCPOutPacketPool pool, byte[] data, int offset, int count, int cmd)
        {
            TCPOutPacket packet = pool.Pop();
            packet.PacketCmdID = cmd;
            packet.PacketDataSize = 6 + count;
            if (packet.PacketBytes.Length < packet.PacketDataSize)
                packet.PacketBytes = new byte[packet.PacketDataSize];
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(packet.PacketBytes, 0, 4), count + 2);
            BinaryPrimitives.WriteUInt16LittleEndian(new Span<byte>(packet.PacketBytes, 4, 2), (ushort)cmd);
            Buffer.BlockCopy(data, offset, packet.PacketBytes, 6, count);
            return packet;
        }
    }

    /// <summary>
    /// Out packets are reused: the sender pushes each one back once it is written.
    /// </summary>
    public class TCPOutPacketPool
    {
        private readonly Stack<TCPOutPacket> free = new Stack<TCPOutPacket>();

        public TCPOutPacket Pop()
        {
            lock (free)
                return free.Count > 0 ? free.Pop() : new TCPOutPacket();
        }

        public void Push(TCPOutPacket packet)
        {
            lock (free)
                free.Push(packet);
        }
    }

    /// <summary>
    /// Reads one packet of the TCPOutPacket framing from a stream.
    /// </summary>
    public static class TCPInPacket
    {
        /// <summary>False when the stream ends before a whole packet.</summary>
        public static bool Read(Stream stream, out int cmd, out byte[] body)
        {
            cmd = 0;
            body = null;
            byte[] head = new byte[6];
            if (!ReadAll(stream, head))
                return false;
            int length = BinaryPrimitives.ReadInt32LittleEndian(head);
            if (length < 2)
                throw new InvalidDataException("Bad packet length " + length);
            cmd = BinaryPrimitives.ReadUInt16LittleEndian(new ReadOnlySpan<byte>(head, 4, 2));
            body = new byte[length - 2];
            return ReadAll(stream, body);
        }

        private static bool ReadAll(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                    return false;
                done += n;
            }
            return true;
        }
    }
}
