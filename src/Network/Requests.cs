/*
 * Builds the game's requests to the server and the small UI and engine pieces that send them.
 * Game.SendRequest puts the role ID in front of the given fields, joins them with ':' and hands
 * the text to SendText. The fuben, cross-server map, market, city-war, NPC, GM clock, bag and
 * skill requests all go through it. SocketClient.ReConnectServer repeats the
 * disconnect-and-connect steps of Game.PingTimeOut. GEffectMgr loads the effect prefab of the
 * leader's current map and keeps the instances it makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Server.Protocol;
using Server.Tools.Pattern;
using SolraViaEngine.GameEngine.FileSystem;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.GameInstance;
using SolraViaEngine.GameFramework.Logic;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Network.GameInstance
{
    /// <summary>The game's requests to the server: text packets that begin with the role ID.</summary>
    public static partial class Game
    {
        public static void SendRequest(int cmd, params object[] fields)
        {
            // Each field goes through its ToString. For example, role 5 calling
            // SpriteNotifyEnterFuBen(7, 12) sends "5:7:12", and a call with no fields sends just
            // "5".
            SendText(cmd, string.Join(":", new object[] { Global.Data.roleData.RoleID }.Concat(fields)));
        }

        public static void SpriteEnterFuBen(int fuBenID)
        {
            // The role ID followed by the fuben ID makes two fields.
            SendRequest(TCPGameServerCmds.CMD_SPR_ENTER_FUBEN, fuBenID);
        }

        public static void SpriteNotifyEnterFuBen(int fuBenID, int fuBenSeqID)
        {
            SendRequest(TCPGameServerCmds.CMD_SPR_NOTIFY_ENTER_FUBEN, fuBenID, fuBenSeqID);
        }

        public static void EnterKuaFuMap(int line, int mapCode, int posX, int posY)
        {
            // Line, map code, x and y are sent in that order after the role ID.
            SendRequest(TCPGameServerCmds.CMD_SPR_ENTER_KUAFU_MAP, line, mapCode, posX, posY);
        }

        public static void SpriteMarketGoodsList2(int type, string filter, int start, int count)
        {
            // The filter is sent as plain text between the type and the paging values start and
            // count.
            SendRequest(TCPGameServerCmds.CMD_SPR_MARKET_GOODS_LIST2, type, filter, start, count);
        }

        public static void ChengZhanJingJia(int site, int money)
        {
            SendRequest(TCPGameServerCmds.CMD_SPR_CHENGZHAN_JINGJIA, site, money);
        }

        public static void GetChengZhanDailyAwards()
        {
            // No arguments, so the packet holds only the role ID.
            SendRequest(TCPGameServerCmds.CMD_SPR_CHENGZHAN_DAILY_AWARDS);
        }

        public static void GetLuoLanChengZhuInfo()
        {
            SendRequest(TCPGameServerCmds.CMD_SPR_LUOLAN_CHENGZHU_INFO);
        }
    }
}

namespace SolraViaEngine.GameEngine
{
    public static class GameEngine
    {
        /// <summary>Tells the server the leader clicked the NPC.</summary>
        public static void SnychNPC(int npcID)
        {
            // The NPC ID follows the role ID, as in every SendRequest packet.
            Game.SendRequest(TCPGameServerCmds.CMD_SPR_CLICK_NPC, npcID);
        }
    }
}

namespace SolraViaEngine.GameEngine.Network
{
    public class SocketClient
    {
        /// <summary>Closes the connection, makes it again and logs in again.</summary>
        public void ReConnectServer(string[] args)
        {
            // If Connect fails, it logs the error and returns false, and the client stays
            // disconnected until another reconnect.
            Debug.Log("Reconnecting to the server");
            Game.GameClient.Disconnect();
            Game.Connect();
        }
    }
}

namespace ClientService
{
    public class Star : Singleton<Star>
    {
        /// <summary>Asks the server to set its GM clock.</summary>
        public void SendSetGMTime(DateTime time)
        {
            // The time uses full-width colons, which are not the ':' that SendRequest joins fields
            // with, so the time stays a single field.
            Game.SendRequest(TCPGameServerCmds.CMD_SPR_SET_GM_TIME, time.ToString("yyyy-MM-dd HH：mm：ss"));
        }
    }
}

namespace SolraViaEngine.GameEngine.Logic.UI.MainBottom
{
    public class TeQuanPanel : GameWindow
    {
        public TeQuanPanel() : base("Temporary skill list")
        {
        }

        /// <summary>Shows the leader's skills.</summary>
        public void ShowTuJiList()
        {
            // Only the skill IDs, the keys of SkillCooling, are passed to Show.
            Show(Global.Data.Leader.SkillCooling.Keys);
        }
    }

    public class OPBag
    {
        /// <summary>Asks the server to recycle the bag's goods in one go.</summary>
        public void getOnekeyComposeInfo()
        {
            // Sends only the role ID, so the server picks which goods to recycle.
            Game.SendRequest(TCPGameServerCmds.CMD_SPR_ONEKEY_COMPOSE);
        }
    }

    public class ActivityPanel : GameWindow
    {
        /// <summary>Times each activity was done today, by activity ID.</summary>
        public Dictionary<int, int> ActivityCounts = new Dictionary<int, int>();

        public ActivityPanel() : base("Activity counts")
        {
        }

        public void UpActivityDat()
        {
            // Shows the counts as the dictionary holds them at the time of the call.
            Show(ActivityCounts);
        }
    }

    public class MainScreen
    {
        public TeQuanPanel tequan = new TeQuanPanel();
        public OPBag OPBag = new OPBag();
        public ActivityPanel Active = new ActivityPanel();
    }
}

namespace SolraViaEngine.GameEngine.Logic.UI.MainBottom.Skill
{
    /// <summary>Sends the leader's skill command after each delay asked.</summary>
    public class SkillTimerManager : MonoBehaviour
    {
        /// <summary>
        /// This list and delays are parallel: index i of each describes the same request. They are
        /// always added and removed together.
        /// </summary>
        private readonly List<float> due = new List<float>();
        private readonly List<int> delays = new List<int>();

        public void SendCommand(int delayMilliseconds)
        {
            // Milliseconds become seconds on Unity's clock. For example, 1500 at Time.time 10 is
            // due at 11.5.
            due.Add(Time.time + delayMilliseconds / 1000f);
            delays.Add(delayMilliseconds);
        }

        private void Update()
        {
            // Walking backwards lets RemoveAt drop an entry without shifting the ones not yet
            // visited. Every request that has come due is sent in the same frame.
            for (int i = due.Count - 1; i >= 0; i--)
            {
                if (due[i] > Time.time)
                    continue;
                // The packet carries the delay that was asked for, not the time at which it came
                // due.
                Game.SendRequest(TCPGameServerCmds.CMD_SPR_USE_SKILL, delays[i]);
                due.RemoveAt(i);
                delays.RemoveAt(i);
            }
        }
    }
}

namespace SolraViaEngine.GameFramework.EffectModel
{
    public static class GEffectConfig
    {
        /// <summary>
        /// In LoadSceneEffect, CreateNew destroys the effects already made first, while Reuse keeps
        /// them and adds the new one.
        /// </summary>
        public enum EffectSceneOperator
        {
            CreateNew,
            Reuse,
        }
    }

    /// <summary>The effects of the map the leader is on.</summary>
    public class GEffectMgr
    {
        public List<GameObject> SceneEffects = new List<GameObject>();

        public void LoadSceneEffect(float scale, GEffectConfig.EffectSceneOperator op, bool show)
        {
            string path = AssetsPath.GetResPath(AssetsPath.ASSET_TYPE_SCENE, "Effect_" + Global.Data.roleData.MapCode);
            if (op == GEffectConfig.EffectSceneOperator.CreateNew)
            {
                SceneEffects.ForEach(UnityEngine.Object.Destroy);
                SceneEffects.Clear();
            }
            // The effect is only made inside this callback. If getRes calls back later, the count
            // logged below will not include it yet.
            GResMgr.Instance.getRes(path, typeof(GameObject), false, delegate (GameObject effect)
            {
                GameObject made = UnityEngine.Object.Instantiate(effect);
                made.transform.localScale = Vector3.one * scale;
                // Placed at the FootPoint of GameScene.mainPeople as it is when the callback runs.
                made.transform.position = Global.Data.GameScene.mainPeople.FootPoint;
                made.SetActive(show);
                SceneEffects.Add(made);
            });
            Debug.Log(string.Format("Scene effects of map {0}: {1}", Global.Data.roleData.MapCode, SceneEffects.Count));
        }
    }
}

namespace SolraViaEngine.GameFramework
{
    public static class Stage
    {
        public static bool IsShowPhotonStatusWhenConnecting;
    }
}
