using System;
using System.Collections.Generic;
using System.Reflection;
using Client;

namespace SolraViaEngine.GameEngine.Logic
{
    /// <summary>
    /// A GM command the server ran and the text it answered.
    /// </summary>
    public class ServerCommandResult
    {
        public string Cmd;
        public string ResultString;
    }

    /// <summary>
    /// What the GM panel's fields and switches hold between frames.
    /// </summary>
    public static class TestGUIData
    {
        // Tab 10
        public static string CheatMapCode = "", CheatPosX = "", CheatPosY = "", followName = "";

        // Tab 11: goods, drops and searches
        public static string GoodsID = "", GoodsCount = "1", GoodsBind = "0", GoodsLevel = "0", GoodsAppLev = "0",
            GoodsLuck = "0", GoodsExcelence = "0", SuitID = "", SubStrong = "";
        public static string PackedGoodsID = "", PackedGoodsCount = "1", PackedGoodsLevel = "0", PackedGoodsAppLev = "0",
            PackedGoodsLuck = "0", PackedGoodsOffset_X = "0", PackedGoodsOffset_Y = "0";
        public static string GoodsName = "", monstersName = "";
        /// <summary>True when the search list holds goods, false when it holds monsters.</summary>
        public static bool GoM;

        // Tab 12
        public static string moneyValue = "", PK = "", JXSuit = "", JXStar = "", WingSuit = "", WingStar = "",
            MeiLIn = "", ShenQiLevel = "", HuiJiUp = "", HuiJiStar = "", HuiJiEXP = "", yaosaiLevel = "",
            shengwuLevel = "", shengwuid = "", bujianid = "", bujianlevel = "", freemodname = "", wanmota = "",
            pkking = "", SetBangLevel = "", JTTaskID = "", JTTaskJF = "", luolan = "", citybh = "", lingdi = "", lingdioff = "";

        // Tab 13: protocol tools and times
        public static string receiveCmd = "", receiveFields = "", cmd = "", strcmd = "", nameSpace = "", typeName = "";
        public static Type type;
        public static object obj;
        public static FieldInfo[] fields;
        public static string[] value;
        public static string ClienLocalTimeSubServerTime = "", ClienLocalTimeSubServerTimeMinus = "1";
        public static string ServerTime = "", KuafuTime = "", buchangTime = "", hefuTime = "", huodongTime = "", xinfuTime = "";
        public static bool ShowZuDang, ShowViewRange;

        // Tabs 14 and 15, page 3: the property table and the GM results
        public static List<string> Props_Titles = new List<string>();
        public static List<double[]> Props_VArray = new List<double[]>();
        public static bool Props_Show;
        public static string pname = "", pv = "";
        public static string CommandString = "";
        public static List<ServerCommandResult> ServerCommandResultList = new List<ServerCommandResult>();

        // Tab 16
        public static string rebornexp = "monster";
        public static int rebornexptype;

        // Page 4: voice and map decryption times
        public static int VoiceLength;
        public static long TransmitLength;
        public static string DecryptName = "", DecryptBeginTime = "", DecryptEndTime = "";

        // Shortcut keys
        public static int speed = 2;
        public static bool wudi;

        /// <summary>The panel's translucent backdrop.</summary>
        public static GChildWindow WindowBak;

        // Named test actions
        public static string SetMyLevel = "60", SetTaskID = "1010", NPCID = "200", PlotID = "1", HuiJiPos = "0", StarAndLevel = "11",
            FindGoodsName = "", FuBenID = "", FuBenSeqID = "", SaleType = "", SaleID = "", SaleMoney = "", SaleColor = "",
            SaleDesc = "", ChengZhanBidSite = "", ChengZhanBidMoney = "", KuaFuLine = "", KuaFuMapCode = "",
            GuangMuID = "", GuangMuState = "", UnityTimeScale = "1";
    }
}
