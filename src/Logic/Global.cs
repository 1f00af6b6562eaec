using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClientModel;
using Server.Data;
using Server.Tools;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.Network;
using SolraViaEngine.GameEngine.Network.Tools;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameFramework.CamareSystem;
using SolraViaEngine.GameFramework.Logic;
using SolreLiaLua.Event;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Logic
{
    /// <summary>
    /// The client's shared state and helpers.
    /// </summary>
    public static class Global
    {
        public static GData Data = new GData();

        /// <summary>The game's windows and managers.</summary>
        public static GGlobal GGlobal = new GGlobal();

        /// <summary>The scene's main camera, made by the game's start.</summary>
        public static Camera MainCamera;

        public static CoordMgr CoordMgr = new CoordMgr();

        /// <summary>The emblem table by ID, filled on first use by AddDicEmblemStart.</summary>
        public static Dictionary<int, EmblemVO> m_DicStar = new Dictionary<int, EmblemVO>();

        public static bool g_bIsYaoQingCeShi;

        public static bool g_bIsTipsShowCuiHuiBtn;

        public static XElement GetGameResXml(string path)
        {
            return XElement.Load(Path.Combine(AppContext.BaseDirectory, "GameRes", path));
        }

        public static List<XElement> GetXElementList(XElement xml, string name)
        {
            return xml.Elements(name).ToList();
        }

        public static string GetXElementAttributeStr(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        public static int GetXElementAttributeInt(XElement element, string name)
        {
            return LibExt.SafeToInt32(GetXElementAttributeStr(element, name));
        }

        /// <summary>The client's text in the current language; the texts are the keys themselves.</summary>
        public static string GetLang(string text, params object[] args)
        {
            return args.Length > 0 ? string.Format(text, args) : text;
        }

        /// <summary>The server's clock as the client knows it.</summary>
        public static DateTime GetCorrectDateTime()
        {
            return new DateTime(DateTime.Now.Ticks - TimeManager.LocalTimeSubServerTime);
        }

        public static void SetLocalTimeSubServerTime(long ticks)
        {
            TimeManager.LocalTimeSubServerTime = ticks;
        }

        public static int SafeConvertToInt32(string str)
        {
            return LibExt.SafeToInt32(str);
        }

        /// <summary>A sprite of the scene by its name; "Leader" is the leader.</summary>
        public static GSprite FindSprite(string name)
        {
            if (name == "Leader")
                return Data.Leader;
            return Data.GameScene.DictGSprite.Values.FirstOrDefault(s => s.name == name);
        }

        /// <summary>The base class (0, 1, 2) of an occupation: 1001, 2001, 3001 are those of 0, 1, 2.</summary>
        public static int CalcOriginalOccupationID(int occupation)
        {
            return occupation >= 1000 ? occupation / 1000 - 1 : occupation;
        }

        /// <summary>Whether goods for toOccupation fit the occupation (-1: the role's).</summary>
        public static bool ValidOccupation(int toOccupation, int occupation)
        {
            if (occupation < 0)
                occupation = Data.roleData.Occupation;
            return CalcOriginalOccupationID(toOccupation) == CalcOriginalOccupationID(occupation);
        }

        /// <summary>Reads the emblem table: ID, level and star of each emblem.</summary>
        public static Dictionary<int, EmblemVO> AddDicEmblemStart()
        {
            Dictionary<int, EmblemVO> dict = new Dictionary<int, EmblemVO>();
            foreach (XElement element in GetXElementList(GetGameResXml("Config/Emblem.xml"), "Emblem"))
            {
                EmblemVO vo = new EmblemVO
                {
                    ID = GetXElementAttributeInt(element, "ID"),
                    EmblemLevel = GetXElementAttributeInt(element, "EmblemLevel"),
                    EmblemStar = GetXElementAttributeInt(element, "EmblemStar"),
                };
                dict[vo.ID] = vo;
            }
            return dict;
        }
    }

    /// <summary>
    /// The data of the running game: the role, the account, the scene and the managers.
    /// </summary>
    public class GData
    {
        public RoleData roleData = new RoleData();

        public string UserID = string.Empty;

        public ServerData ServerData = new ServerData();

        public SysSetting SysSetting = new SysSetting();

        public TaskManager TaskMgr = new TaskManager();

        public EventManager EventMgr = new EventManager();

        public BagInfo BagInfo = new BagInfo();

        public GameSceneModel GameScene;

        public GSprite Leader;

        /// <summary>Experience needed to reach each level, by level.</summary>
        public long[] LevelUpExperienceList = new long[0];

        /// <summary>Scale of the experience needed, by rebirth count.</summary>
        public Dictionary<int, double> LevelUpExpProportionList = new Dictionary<int, double>();
    }

    public class SysSetting
    {
        /// <summary>Set once the screen-size tip has been answered.</summary>
        public bool ScreenLockSizeWindowFinish;
    }

    /// <summary>
    /// Settings of the client.
    /// </summary>
    public static class Context
    {
        /// <summary>Shows the GM menu without its unlock sequence; off unless the settings set it.</summary>
        public static bool IsShowGmMenuInMobile;
    }

    public static class ExtPropIndexes
    {
        /// <summary>Names of the extended properties, by index, from Config/ExtPropIndexes.xml.</summary>
        public static string[] ExtPropIndexChineseNames = new string[0];
    }

    public class EmblemVO
    {
        public int ID;
        public int EmblemLevel;
        public int EmblemStar;
    }
}
