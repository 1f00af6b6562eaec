// The named test actions (PlayZone.Actions.cs) name the game instance by the last part of its namespace.
global using GameInstance = SolraViaEngine.GameEngine.Network.GameInstance;
using System;
using System.Collections.Generic;
using System.Globalization;
using Server.Data;
using Server.Protocol;
using Server.Tools;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.GameInstance;
using SolraViaEngine.GameEngine.Network.Protocol;
using SolraViaEngine.GameEngine.Network.Tools;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Network.GameInstance
{
    public class GameSession
    {
        /// <summary>The logged-in role.</summary>
        public RoleData roleData
        {
            get { return Global.Data.roleData; }
        }
    }

    /// <summary>
    /// The running game's connection and its requests to the server.
    /// </summary>
    public static partial class Game
    {
        public static GameClient GameClient = new GameClient();

        public static GameSession CurrentSession = new GameSession();

        /// <summary>Connects to the server of the settings and logs in.</summary>
        public static bool Connect()
        {
            ServerInfo server = Global.Data.ServerData.LastServer;
            if (!GameClient.Connect(server.strServerIP, server.nServerPort))
                return false;
            SendText(TCPGameServerCmds.CMD_LOGIN_ON, string.Format("{0}:{1}", Global.Data.UserID, Global.Data.roleData.RoleName));
            return true;
        }

        /// <summary>The connection is taken as timed out: it is closed, made again and logged in again.</summary>
        public static void PingTimeOut()
        {
            Debug.Log("Connection timed out: reconnecting");
            GameClient.Disconnect();
            Connect();
        }

        /// <summary>Asks the server's clock; the answer sets TimeManager.LocalTimeSubServerTime.</summary>
        public static void TimeSynchronizationByClient()
        {
            SendText(TCPGameServerCmds.CMD_SYNC_TIME, string.Format("{0}:{1}", Global.Data.roleData.RoleID, DateTime.Now.Ticks));
        }

        public static void SendText(int cmd, string text)
        {
            GameClient.SendData(TCPOutPacket.MakeTCPOutPacket(GameClient.OutPacketPool, text, cmd));
        }
    }
}

namespace SolraViaEngine.GameEngine.Network
{
    /// <summary>
    /// Handles each packet the server sends (or the GM panel hands in as if the server had sent it).
    /// </summary>
    public static class GlobalPlayZone
    {
        public static void ProcessNetCommand(MUSocketConnectEventArgs e)
        {
            switch (e.CmdID)
            {
                case TCPGameServerCmds.CMD_LOGIN_ON:
                    if (e.bytesData == null)
                    {
                        Debug.LogError("Login answer without role data");
                        return;
                    }
                    OnLogin(DataHelper.BytesToObject<RoleData>(e.bytesData, 0, e.bytesData.Length));
                    break;
                case TCPGameServerCmds.CMD_SPR_GM_RESULT:
                    TestGUIData.ServerCommandResultList.Add(new ServerCommandResult
                    {
                        Cmd = string.Join(":", e.fields, 0, Math.Max(1, e.fields.Length - 1)),
                        ResultString = e.fields.Length > 1 ? e.fields[e.fields.Length - 1] : string.Empty,
                    });
                    break;
                case TCPGameServerCmds.CMD_SPR_SHOW_PROPS:
                    List<string> titles = new List<string>();
                    List<double[]> values = new List<double[]>();
                    for (int i = 0; i + 1 < e.fields.Length; i += 2)
                    {
                        titles.Add(e.fields[i]);
                        values.Add(Array.ConvertAll(e.fields[i + 1].Split(','), v => double.Parse(v, CultureInfo.InvariantCulture)));
                    }
                    TestGUIData.Props_Titles = titles;
                    TestGUIData.Props_VArray = values;
                    break;
                case TCPGameServerCmds.CMD_SYNC_TIME:
                    // The server read its clock about halfway between the ask and the answer.
                    long asked = long.Parse(e.fields[0]), serverTicks = long.Parse(e.fields[1]);
                    Global.SetLocalTimeSubServerTime((asked + DateTime.Now.Ticks) / 2 - serverTicks);
                    break;
                default:
                    Debug.Log(string.Format("Command {0} not handled: {1}", e.CmdID, string.Join(":", e.fields ?? new string[0])));
                    break;
            }
        }

        /// <summary>The role the server sent becomes the client's: its data, its bag and the leader in the scene.</summary>
        private static void OnLogin(RoleData role)
        {
            Global.Data.roleData = role;
            Global.Data.BagInfo.Load(role.GoodsDataList);
            Global.Data.TaskMgr.Tasks = role.TaskDataList.ConvertAll(t => new TaskCommonData { CurTaskID = t.TaskID, TaskType = t.TaskType, ProcessNumber = t.ProcessNumber });
            Global.Data.Leader.RoleID = role.RoleID;
            Global.Data.Leader.name = "Leader";
            Global.Data.Leader.Coordinate = new SolraViaEngine.Drawing.Point(role.PosX, role.PosY);
            Global.Data.Leader.Direction = role.RoleDirection;
            Global.Data.GameScene.OnLeaderLogin(role);
            Debug.Log(string.Format("Logged in as {0} ({1}), level {2}, map {3}", role.RoleName, role.RoleID, role.Level, role.MapCode));
        }
    }
}
