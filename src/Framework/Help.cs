using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Logic.Report;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Logic
{
    /// <summary>
    /// The client's debug log: Log writes only while IsOpenDebug is on; LogToFile always writes
    /// to the log file.
    /// </summary>
    public static class MUDebug
    {
        public static bool IsOpenDebug;

        public static string LogFile
        {
            get { return Path.Combine(Application.persistentDataPath, "mudebug.log"); }
        }

        public static void Log(string[] lines)
        {
            if (IsOpenDebug)
                Debug.Log(string.Join(" ", lines));
        }

        public static void LogToFile(string line)
        {
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + line + Environment.NewLine);
            Debug.Log("Logged to " + LogFile + ": " + line);
        }
    }
}

namespace SolraViaEngine.GameEngine.Logic.Report
{
    public enum ShowGameInfoTypes
    {
        OnlyErr,
        OnlyBox,
        ErrAndBox,
    }

    /// <summary>The game info messages shown, oldest first.</summary>
    public static class GGameInfocs
    {
        public static List<string> GameInfoList = new List<string>();

        public static void AddGameInfoMessage(GameInfoTypeIndexes type, ShowGameInfoTypes showType, string text, int color, int x, int y, int seconds)
        {
            GameInfoList.Add(text);
            Debug.Log(string.Format("Game info ({0}, {1}): {2}", type, showType, text));
        }
    }
}

namespace SolraViaEngine.GameFramework.Logic
{
    /// <summary>The parts of the game that the system help reaches.</summary>
    public interface ISystemHelpPart
    {
    }

    /// <summary>
    /// Helpers of the game's systems: goods dropped on the map, combat power, a countdown.
    /// </summary>
    public static class SystemHelpPart
    {
        /// <summary>The goods lying on the map near the leader.</summary>
        public static List<KeyValuePair<int, Point>> FallGoods = new List<KeyValuePair<int, Point>>();

        public static GameWindow ZhanLiWindow = new GameWindow("Combat power change");

        /// <summary>A goods of the goods table falls near the leader.</summary>
        public static void RefreshFallGoods()
        {
            DropNearLeader(ConfigGoods.GoodsXmlNodeDict.Values.Where(g => g.Categoriy < 50).ToList(), "goods");
        }

        /// <summary>A task goods of the goods table falls near the leader.</summary>
        public static void RefreshTaskFallGoods()
        {
            DropNearLeader(ConfigGoods.GoodsXmlNodeDict.Values.Where(g => g.Categoriy >= 50).ToList(), "task goods");
        }

        private static void DropNearLeader(List<GoodVO> goods, string what)
        {
            if (goods.Count == 0)
                return;
            GoodVO vo = goods[UnityEngine.Random.Range(0, goods.Count)];
            Point leader = Global.Data.Leader.Coordinate;
            Point at = new Point(leader.X + UnityEngine.Random.Range(-100, 101), leader.Y + UnityEngine.Random.Range(-100, 101));
            FallGoods.Add(new KeyValuePair<int, Point>(vo.ID, at));
            Debug.Log(string.Format("Dropped {0} {1} ({2}) at {3}", what, vo.Title, vo.ID, at));
        }

        /// <summary>The combat power goes from one value to another; -1: only the value shown.</summary>
        public static void ZhanLiChangeTo(int from, int to)
        {
            if (to < 0)
                ZhanLiWindow.Show("combat power", from);
            else
                ZhanLiWindow.Show("combat power", from, "to", to);
        }

        /// <summary>Counts down the seconds on the screen.</summary>
        public static void Countdown(int seconds)
        {
            new GameObject("Countdown").AddComponent<CountdownWindow>().Begin(seconds);
        }
    }

    public class CountdownWindow : MonoBehaviour
    {
        private int left;
        private float next;

        public void Begin(int seconds)
        {
            left = seconds;
            next = Time.time;
        }

        private void Update()
        {
            if (Time.time < next)
                return;
            if (left <= 0)
            {
                Debug.Log("Countdown: go");
                Destroy(gameObject);
                return;
            }
            Debug.Log("Countdown: " + left);
            left--;
            next = Time.time + 1f;
        }
    }
}
