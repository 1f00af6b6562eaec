/*
 * Keeps the state of several game screens and logs what each would show: damage numbers, story
 * plots, the guide and the auto-play windows. Two parts read config at run time. GUIDEDATA loads
 * the guide JSON into a table by ID when it is constructed, and GFunctionOpen checks the function
 * XML against the role's part number each time it is called. The MonoBehaviours here publish
 * themselves through a static Instance in Awake, so that field stays null until their component is
 * added. Other parts read the shared role data through Global.Data, which GameMain's Awake
 * creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Server.Protocol;
using Server.Tools.Pattern;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.GameInstance;
using SolraViaEngine.GameFramework.Logic;
using SolraViaEngine.GameFramework.Logic.Constant;
using SolraViaEngine.GameFramework.Network;
using SolraViaEngine.GameFramework.Tools.Json;
using UnityEngine;

namespace MainGUI
{
    /// <summary>A hit to show: who hit whom, for how much.</summary>
    public class HitObj
    {
        public int Damage;
        public string Name;
        public int AttackerID;
        public AttackTypes AttackType;
        public int EffectID;
        public int HitEffectID;
        public int FlyEffectID;
        public int TargetID;
        public int ObjID;
    }

    public class HitNumListGUI
    {
        /// <summary>
        /// AddCombatHitNum only appends, so the list keeps every hit in the order it arrived.
        /// </summary>
        public List<HitObj> HitNums = new List<HitObj>();

        /// <summary>The damage number floats over the target.</summary>
        public void AddCombatHitNum(HitObj hit)
        {
            HitNums.Add(hit);
            Debug.Log(string.Format("Hit number {0} on {1} ({2}) from {3}", hit.Damage, hit.TargetID, hit.AttackType, hit.AttackerID));
        }
    }

    public class MainPeopleGUI
    {
        /// <summary>The leader's role ID.</summary>
        public int roleID
        {
            // Reads the shared role data on each call instead of caching it, so it follows
            // Global.Data when GameMain's Awake replaces it with a new GData.
            get { return Global.Data.roleData.RoleID; }
        }
    }

    public class GameGUI : Singleton<GameGUI>
    {
        public HitNumListGUI hitNumListGUI = new HitNumListGUI();
        public MainPeopleGUI mainPeopleGUI = new MainPeopleGUI();
    }

    /// <summary>The invasion screen; its quality effect plays at the message centre.</summary>
    public class NewInvadeGUI : Singleton<NewInvadeGUI>
    {
        public Vector3 MessageCenter;
        public GameWindow QualityEffect = new GameWindow("Invasion quality effect");

        public void OnMsgInvadeQualYe(object[] args)
        {
            // The args array goes in as a single value after the position, so QualityEffect.Args
            // holds three items: "at", the centre and the array.
            QualityEffect.Show("at", MessageCenter, args);
        }
    }

    /// <summary>
    /// Plays the plot (story scene) asked: when mIfPlayPlot is set, the plot mFSPCurID plays.
    /// </summary>
    public class PlotGUIManager : MonoBehaviour
    {
        public static PlotGUIManager Instance;
        public bool mIfPlayPlot;
        public int mFSPCurID;
        /// <summary>
        /// Starts at -1 so that a plot with ID 0 still counts as new the first time the flag is
        /// set.
        /// </summary>
        public int PlayingID = -1;

        private void Awake()
        {
            Instance = this;
        }

        public void Init()
        {
            Debug.Log("Plot manager ready");
        }

        private void Update()
        {
            // Plays once for each change of mFSPCurID while the flag is on, and the flag is not
            // cleared here. Example: flag on, ID 3 makes plot 3 play on the next frame, setting 3
            // again does nothing, and a later 5 plays plot 5.
            if (mIfPlayPlot && PlayingID != mFSPCurID)
            {
                PlayingID = mFSPCurID;
                Debug.Log("Plot " + PlayingID + " plays");
            }
        }
    }
}

namespace SolraViaEngine.GameFramework.Tools.Json
{
    /// <summary>A guide of the guide config (Config/Guide.json).</summary>
    public class GUIDEJSON
    {
        public int ID { get; set; }
        public int TaskID { get; set; }
        public string Desc { get; set; }
    }
}

namespace SolraViaEngine.GameEngine.Logic.UI.Config
{
    public class GUIDEDATA : Singleton<GUIDEDATA>
    {
        public Dictionary<int, GUIDEJSON> Config;

        public GUIDEDATA()
        {
            // The path is built from the application's base directory, not the working directory,
            // and File.ReadAllText throws if the file is missing.
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameRes", "Config", "Guide.json"));
            // System.Text.Json matches property names case-sensitively by default, so the keys
            // must be spelt ID, TaskID and Desc. ToDictionary throws ArgumentException if two
            // guides share an ID.
            Config = JsonSerializer.Deserialize<List<GUIDEJSON>>(json).ToDictionary(g => g.ID);
        }
    }

    public class GUIDEGUIMANAGER : Singleton<GUIDEGUIMANAGER>
    {
        /// <summary>The task the guide leads to.</summary>
        public int demoid;

        public GameWindow Window = new GameWindow("Guide");

        public void OnMsgOnStartGUIDE(EventData e)
        {
            Window.Show("task", demoid, e.Data);
        }
    }

    /// <summary>
    /// Opens the functions of Config/FunctionOpen.xml whose part number the role has reached.
    /// </summary>
    public class GFunctionOpen : Singleton<GFunctionOpen>
    {
        public HashSet<string> Opened = new HashSet<string>();

        public void UpRoleProperty()
        {
            // Read once, before the loop, so every function is compared against the same part
            // number.
            int parts = Global.Data.roleData.InstallRolePartNumber;
            foreach (XElement f in Global.GetXElementList(Global.GetGameResXml("Config/FunctionOpen.xml"), "Function"))
            {
                string name = Global.GetXElementAttributeStr(f, "Name");
                // Add runs only after the part-number test passes, so a function not yet reached
                // stays out of Opened and can still open on a later call. Add returns false for a
                // name that is already open, so each name is logged only once across calls.
                if (Global.GetXElementAttributeInt(f, "PartNumber") <= parts && Opened.Add(name))
                    Debug.Log("Function open: " + name);
            }
        }
    }
}

namespace SolraViaEngine.GameEngine.Logic.UI.AutoAI
{
    public enum WindowID
    {
        WindowID_AutoTask = 1,
    }

    /// <summary>The auto-play windows. Instance is set once the component is added.</summary>
    public class GuiManager : MonoBehaviour
    {
        public static GuiManager Instance;
        public bool show;
        public WindowID Opened;

        private void Awake()
        {
            Instance = this;
        }

        public void OpenWindow(WindowID id)
        {
            // Only one window ID is tracked, so a second call replaces the first.
            show = true;
            Opened = id;
            Debug.Log("Window opens: " + id);
        }
    }
}
