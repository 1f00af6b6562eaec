/*
 * Gives the game's windows and tips one shape. Each window records that it is visible, keeps the
 * arguments it was given and writes one log line describing them. GGlobal holds one of each window
 * and wires four event types to them through an EventManager. The other classes turn string fields
 * into Show calls. UIManager creates panels by ID on first request and returns the same panel
 * afterwards. Super keeps the dialog-layer flag and the latest hint as static state, and
 * FPSCounter measures frames per second from Time.time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Logic.UI.MainBottom;
using SolraViaEngine.GameEngine.Logic.UI.MainBottom.Skill;
using SolraViaEngine.GameEngine.Network;
using SolraViaEngine.GameFramework.EffectModel;
using SolreLiaLua.Event;
using UnityEngine;

namespace SolraViaEngine.GameFramework.Logic
{
    /// <summary>
    /// A window or tip of the game: it holds what it shows and says so in one line.
    /// </summary>
    public class GameWindow
    {
        public string Name;
        public bool Visible;
        /// <summary>
        /// Starts as an empty array so it is not null before the first Show.
        /// </summary>
        public object[] Args = new object[0];

        public GameWindow(string name)
        {
            Name = name;
        }

        /// <summary>
        /// When a single object[] is passed, it becomes args itself rather than being wrapped, and
        /// it is stored by reference, so later changes the caller makes to that array show up in
        /// Args.
        /// </summary>
        public void Show(params object[] args)
        {
            Visible = true;
            Args = args;
            Debug.Log(string.Format("[{0}] shows {1}", Name, Describe(args)));
        }

        public static string Describe(object value)
        {
            IEnumerable items = value as IEnumerable;
            // The string check comes first because a string is also an enumerable of chars and
            // would otherwise print as a list of characters. A null value has no enumerable
            // either, and Convert.ToString turns it into an empty string.
            if (value is string || items == null)
                return Convert.ToString(value);
            // Works recursively, so nested collections get nested brackets. Example: Show("level",
            // new object[] { 1, "a" }) logs "[level, [1, a]]".
            return "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]";
        }
    }

    public class GameMsg
    {
        public GameWindow BloodCastleAward = new GameWindow("Blood castle award");
        public GameWindow DemonAward = new GameWindow("Demon square award");

        /// <summary>Fields: the role, the experience won.</summary>
        public void BloodCastleReturnAward(string[] fields)
        {
            // Needs at least two fields; with fewer, fields[1] throws IndexOutOfRangeException.
            // Field 0 (the role) is not shown.
            BloodCastleAward.Show("experience", fields[1]);
        }

        public void DemonReturnAward(string[] fields)
        {
            DemonAward.Show("experience", fields[1]);
        }
    }

    /// <summary>A tip that opens with the count of new things in it.</summary>
    public class NewTip : GameWindow
    {
        public NewTip(string name) : base(name)
        {
        }

        public void OpenTip(string[] fields)
        {
            // The count is shown as the raw text of the second field, without being parsed.
            Show("count", fields[1]);
        }
    }

    public class GMessageBox
    {
        public GameWindow Help = new GameWindow("Help box");
        public GameWindow Timeout = new GameWindow("Timed message box");

        /// <summary>Fields: the help ID, the page, the seconds before it closes.</summary>
        public void ShowBXHelpAutoClose(string[] fields)
        {
            // Needs three fields. Example: { "7", "2", "10" } shows help 7, page 2, "closes in",
            // "10 s".
            Help.Show("help", fields[0], "page", fields[1], "closes in", fields[2] + " s");
        }

        public void ShowTimeoutMsgAuto(string text)
        {
            Timeout.Show(text);
        }
    }

    public class NewTask : GameWindow
    {
        public NewTask() : base("New task")
        {
        }

        public void DoNewTaskAnim(string[] fields)
        {
            // Shows the role's completed main task ID from the shared data, not a value taken from
            // the fields.
            Show("main task", Global.Data.roleData.CompletedMainTaskID);
        }
    }

    /// <summary>A panel of the UI, by its ID.</summary>
    public class UIPanel : GameWindow
    {
        public UIPanel(int id) : base("Panel " + id)
        {
        }

        public void ShowCharacterPanel(object[] args)
        {
            // args is nested as one item after the name, unlike OnMsgShowUI below, which shows the
            // same array flat.
            Show("leader", Global.Data.roleData.RoleName, args);
        }

        public void OnMsgRefreshUIKuafu(object[] args)
        {
            Show(args);
        }

        public void OnMsgShowUI(object[] args)
        {
            Show(args);
        }
    }

    public class UIManager
    {
        private readonly Dictionary<int, UIPanel> panels = new Dictionary<int, UIPanel>();

        public UIPanel GetPanel(int id)
        {
            UIPanel panel;
            // Each ID gets one panel, created on first request. Later calls return that same
            // object, so its Visible and Args carry over between callers.
            if (!panels.TryGetValue(id, out panel))
                panels[id] = panel = new UIPanel(id);
            return panel;
        }
    }

    /// <summary>
    /// The game's windows and managers.
    /// </summary>
    public class GGlobal
    {
        public GameMsg GameMsgO = new GameMsg();
        public NewTip NewBagTipO = new NewTip("New equipment tip");
        public NewTip NewChengjiuTipO = new NewTip("New achievement tip");
        public GMessageBox MessageBoxO = new GMessageBox();
        public NewTask NewTaskO = new NewTask();
        public UIManager uiManager = new UIManager();

        public GameWindow UpgradeNotice = new GameWindow("Upgrade notice");
        public GameWindow NetPlayEvent = new GameWindow("City war");
        public GameWindow ChengZhanResult = new GameWindow("Roland city war result");
        public GameWindow LangHunResult = new GameWindow("Wolf soul domain result");

        public static MainScreen Mainscreen = new MainScreen();

        /// <summary>The windows that show the game's events.</summary>
        public void RegisterListeners(EventManager events)
        {
            // AddListener appends, so calling RegisterListeners twice on the same manager would
            // make each window show twice per event. The level is shown as whatever object the
            // dispatcher passes.
            events.AddListener(GameEvents.CMD_PLAY_UPGRADE_NOTICE, level => UpgradeNotice.Show("level", level));
            // The casts throw InvalidCastException if another type is dispatched. MEvent.Params is
            // an object[], so it becomes the Show arguments directly, while EventParam.Params
            // below is a string and becomes a single argument.
            events.AddListener(GEventType.GAME_NETPLAYEEVENT, e => NetPlayEvent.Show(((MEvent)e).Params));
            events.AddListener(GEventType.CMD_CHENGZHANJIESHUO_SHOWUI, e => ChengZhanResult.Show(((EventParam)e).Params));
            events.AddListener(GEventType.CMD_GUOJIALONGHUNJIESHUO_SHOWUI, e => LangHunResult.Show(((EventParam)e).Params));
        }
        /// <summary>
        /// Stays null until GameMain's Start creates the SkillTimerManager object and assigns it.
        /// </summary>
        public static SkillTimerManager SkillTimerManagerO;
        public static SocketClient SocketClientO = new SocketClient();
        public static GEffectMgr GEffectMgrO = new GEffectMgr();
    }

    /// <summary>
    /// The layers of the UI.
    /// </summary>
    public static class Super
    {
        public static bool DialogLayerActive;
        /// <summary>
        /// Holds only the latest hint text; it is empty until the first HintMainText call.
        /// </summary>
        public static string LastHint = string.Empty;

        public static void ActiveDialogLayer(bool active)
        {
            DialogLayerActive = active;
            Debug.Log("Dialog layer " + (active ? "active" : "inactive"));
        }

        /// <summary>Shows a hint in the middle of the screen for some seconds.</summary>
        public static void HintMainText(string text, int seconds, int type)
        {
            LastHint = text;
            Debug.Log("Hint: " + text);
        }
    }

    /// <summary>
    /// Counts the frames of each second and shows the count.
    /// </summary>
    public class FPSCounter : MonoBehaviour
    {
        public int FPS;
        private int frames;
        private float secondStart;

        private void Update()
        {
            frames++;
            // secondStart starts at 0, so the first count is published once Time.time reaches 1.
            // The frame that crosses the boundary is counted in the second that ends. Example: if
            // Time.time advances 0.02 s per frame, FPS reads about 50.
            if (Time.time - secondStart >= 1f)
            {
                FPS = frames;
                frames = 0;
                secondStart = Time.time;
            }
        }

        /// <summary>
        /// GameMain adds this component disabled, and Unity calls neither Update nor OnGUI on a
        /// disabled behaviour, so nothing is counted or drawn until it is enabled.
        /// </summary>
        private void OnGUI()
        {
            GUILayout.Label("FPS: " + FPS);
        }
    }
}
