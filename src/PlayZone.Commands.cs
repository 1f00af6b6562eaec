using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Server.Data;
using Server.Protocol;
using Server.Tools;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.GameInstance;
using UnityEngine;

/// <summary>
/// The rest of the GM panel: its state, its shortcut keys and the GM commands it sends.
/// </summary>
public partial class PlayZone
{
    // Unlock gate: the Menu presses to enter, 1 long (held over 0.5 s) and 0 short.
    private int ts_flags;
    private readonly int[] ts_patterns = { 1, 0, 1, 0, 1, 1, 0, 0, 1 };
    private float ts_key_start;
    private float ts_key_hold;

    private float currentFrameTime;
    private float menuKeyDownTime;
    private bool showMenu;
    private bool lastShowMenu;
    /// <summary>Whether the menu lists and actions have been read since the panel was last closed.</summary>
    private bool init;
    private int PanelIndex;
    /// <summary>Cooldown stamps of the shortcut keys and buttons, by slot.</summary>
    private readonly float[] lastPressTime = new float[15];
    private float lastSpeedTime;
    /// <summary>The property names of Config/ExtPropIndexes.xml, read by F12.</summary>
    private string[] propertyName = new string[0];
    private GUIStyle guiStyle = new GUIStyle();

    private string MonsterID = "", MonsterCount = "1";
    private string SetLevelLevel = "", SetLevelZhuanSheng = "0", SetLevelPoint = "0", SetToTaskID = "";
    private string SetVipLevel = "", AddExprString = "", SetCSLevel = "", SetCSZhuanSheng = "";
    private string[] goodsIDList = new string[0];
    private string lastName = "", lastGName = "";
    private Vector2 scrollPosition, scrollPosition2, scrollPosition3;

    /// <summary>The amount of tab 12's rows: the one typed in the boxes beside them.</summary>
    private string addValue
    {
        get { return TestGUIData.moneyValue; }
    }

    private int yaosaiE;
    private readonly string[] yaosai = { "Fortress", "Barracks", "Arsenal", "Watchtower" };
    private bool[] show;
    private bool openhelp;

    /// <summary>The GM menu lists of pages 1 and 2, from GameRes/GMMenu.txt.</summary>
    private List<List<string[]>> PanelItemlist = new List<List<string[]>>();
    private List<Vector2> PanelPositionList = new List<Vector2>();
    private readonly Dictionary<string, Action<string[]>> ActionDict = new Dictionary<string, Action<string[]>>();

    private GameObject zuDangCube, viewRangeCube;

    private void Start()
    {
        StartCoroutine(GetDecorationShaderName());
        StartCoroutine(GetMonsterShaderName());
    }

    private void Update()
    {
        if (showMenu && !init)
            LoadMenu();
    }

    /// <summary>Reads the GM menu file and builds the named actions.</summary>
    private void LoadMenu()
    {
        init = true;
        ActionDict.Clear();
        InitActions();
        PanelItemlist = new List<List<string[]>>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "GameRes", "GMMenu.txt")))
        {
            if (line.Trim() == "[list]")
                PanelItemlist.Add(new List<string[]>());
            else if (line.Trim().Length > 0 && !line.StartsWith("#") && PanelItemlist.Count > 0)
                PanelItemlist[PanelItemlist.Count - 1].Add(line.Trim().Split(','));
        }
        PanelPositionList = new List<Vector2>(new Vector2[PanelItemlist.Count]);
    }

    /// <summary>Opens the panel where PanelIndex stands; when open, goes to the next page.</summary>
    public void OnF1()
    {
        if (!showMenu)
            showMenu = true;
        else
            PanelIndex++;
    }

    /// <summary>F4 to F8, as the tab bar's help line names them; each once a second at most.</summary>
    private void OnTestKey(KeyCode key)
    {
        int slot = key - KeyCode.F1 + 1;
        if (Time.fixedTime - lastPressTime[slot] < 1F) return;
        lastPressTime[slot] = Time.fixedTime;
        string role = GetFormatRoleName(Global.Data.roleData);
        switch (key)
        {
            case KeyCode.F4:
                // Transfer: to the role named on tab 10.
                SendGmMsg(string.Format("-follow {0}", TestGUIData.followName));
                break;
            case KeyCode.F5:
                // + combat power: every property read by F12 takes tab 15's value.
                for (int i = 5; i < propertyName.Length; ++i)
                    SendGmMsg(string.Format("-testdata 0 {0} {1}", i - 4, TestGUIData.pv));
                break;
            case KeyCode.F6:
                // + Resource: tab 12's currencies, with its amount.
                foreach (string command in new[] { "-addyl", "-addmoney", "-adddj", "-addgold" })
                    SendGmMsg(string.Format("{0} {1} {2}", command, role, TestGUIData.moneyValue));
                break;
            case KeyCode.F7:
                // Undoes F5.
                for (int i = 5; i < propertyName.Length; ++i)
                    SendGmMsg(string.Format("-testdata 0 {0} {1}", i - 4, 0));
                break;
            case KeyCode.F8:
                // Ticket: the goods of tab 11's article row.
                GMGetGoodsByID(toint32(TestGUIData.GoodsID), toint32(TestGUIData.GoodsCount), toint32(TestGUIData.GoodsBind), toint32(TestGUIData.GoodsLevel),
                    toint32(TestGUIData.GoodsAppLev), toint32(TestGUIData.GoodsLuck), toint32(TestGUIData.GoodsExcelence));
                break;
        }
    }

    /// <summary>Sends a GM command over the client's connection; the server answers with its result.</summary>
    private void SendGmMsg(string cmd)
    {
        Game.SendText(TCPGameServerCmds.CMD_SPR_GM_COMMAND, string.Format("{0}:{1}", Global.Data.roleData.RoleID, cmd));
    }

    /// <summary>The role as GM commands name it.</summary>
    private string GetFormatRoleName(RoleData roleData)
    {
        return roleData.RoleName;
    }

    /// <summary>Shows or hides the view range and obstacle overlays at the leader.</summary>
    private void RefreshZuDangCube(bool showViewRange, bool showZuDang)
    {
        viewRangeCube = ShowCube(viewRangeCube, "ViewRangeCube", showViewRange);
        zuDangCube = ShowCube(zuDangCube, "ZuDangCube", showZuDang);
    }

    private static GameObject ShowCube(GameObject cube, string name, bool visible)
    {
        if (cube == null && !visible)
            return null;
        if (cube == null)
        {
            cube = new GameObject(name);
            cube.SetActive(false);
        }
        if (cube.activeSelf != visible)
        {
            cube.SetActive(visible);
            Debug.Log(name + (visible ? " shown" : " hidden"));
        }
        if (Global.Data.Leader != null)
            cube.transform.position = Global.Data.Leader.FootPoint;
        return cube;
    }

    private void spacing(int pixels)
    {
        GUILayout.Space(pixels);
    }

    private int toint32(string str)
    {
        return LibExt.SafeToInt32(str);
    }

    /// <summary>
    /// The excellence to send for rebirth equipment (categories 30 to 38): its quality typed as
    /// 1 initial, 2 blue, 3 purple, 4 purple flash becomes the value of that colour in the original
    /// scale (0 white, 11 blue, 107 purple, 235 purple flash). Anything else goes as typed.
    /// </summary>
    private string chongsheng(int categoriy, string excellence)
    {
        int[] values = { 0, 11, 107, 235 };
        int quality = toint32(excellence);
        if (categoriy < 30 || categoriy > 38 || quality < 1 || quality > values.Length)
            return excellence;
        return values[quality - 1].ToString();
    }

    private void GMGetGoodsByID(int goodsID, int count, int bind, int level, int appLev, int luck, int excellence)
    {
        SendGmMsg(string.Format("-addid {0} {1} {2} {3} {4} {5} {6} {7}", GetFormatRoleName(Global.Data.roleData), goodsID, count, bind, level, appLev, luck, excellence));
    }

    /// <summary>Drops each goods of the ',' list at the leader's place moved by the offsets, in pixels.</summary>
    private void GMGetPackedGoodsByIDs(string goodsIDs, int count, int level, int appLev, int luck, int excellence, int offsetX, int offsetY)
    {
        int x = Global.Data.Leader.Coordinate.X + offsetX, y = Global.Data.Leader.Coordinate.Y + offsetY;
        foreach (string id in goodsIDs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            SendGmMsg(string.Format("-dropgoods {0} {1} {2} {3} {4} {5} {6} {7} {8}", GetFormatRoleName(Global.Data.roleData), id.Trim(), count, level, appLev, luck, excellence, x, y));
    }

    /// <summary>Destroys every goods of the ordinary bag.</summary>
    private void OneKeyDestoryGoods()
    {
        List<BagItem> items = new List<BagItem>(Global.Data.BagInfo.ItemDic.Values);
        foreach (BagItem item in items)
        {
            if (item.BindType != (int)BagCategores.Bag)
                continue;
            Game.SendRequest(TCPGameServerCmds.CMD_SPR_DESTROY_GOODS, item.GUID, item.GoodsID);
            Global.Data.BagInfo.ItemDic.Remove(item.GUID);
        }
    }

    /// <summary>Extracts the game's zipped XML resources (GameRes/Config.zip, made by the build) into the player's data folder.</summary>
    private void GetUnzipXMLFiles()
    {
        string zip = Path.Combine(AppContext.BaseDirectory, "GameRes", "Config.zip");
        string to = Path.Combine(Application.persistentDataPath, "GameRes");
        new FastZip().ExtractZip(zip, to, null);
        Debug.Log(string.Format("Extracted {0} files of {1} to {2}", Directory.GetFiles(to, "*", SearchOption.AllDirectories).Length, zip, to));
    }
}
