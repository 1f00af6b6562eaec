/*
 * Builds an in-game GM and test menu with Unity's immediate-mode GUI. Key presses and clicks
 * become GM command strings for SendGmMsg, raw protocol packets for the game client, or direct
 * changes to client-side state. OnGUI runs in a fixed order on each GUI event: the Menu-key unlock
 * check, the shortcut keys, creation and visibility of a translucent backdrop window, then
 * whichever panel PanelIndex selects. Values below 10 draw paged views with a "Switch menu"
 * button, and 10 to 16 draw a tab bar with one tab each. Typed values live in TestGUIData and
 * member fields so they persist across events, and lastPressTime and lastSpeedTime throttle held
 * keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Text;
using System.Reflection;

using SolraViaEngine.GameFramework.Logic;
using SolraViaEngine.GameEngine.Logic;
using Client;
using SolraViaEngine.GameEngine.Network;
using Server;
using SolraViaEngine.GameEngine.Network.Protocol;
using Server.Tools;
using Server.Protocol;
using SolraViaEngine.GameEngine.Network.GameInstance;
using SolraViaEngine.GameEngine.Common;
using System.Xml.Linq;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameEngine.Sprite.Npc;
using SolraViaEngine.Drawing;
using DataReader;

/// <summary>
/// 按键反馈定制界面
/// </summary>
public partial class PlayZone : BasePlayZone, ISystemHelpPart
{
    #region 按键反馈控制


    /// <summary>
    /// Unity calls OnGUI once per GUI event, so it runs several times a frame for layout, repaint
    /// and input events. Every branch therefore runs repeatedly, and state that must survive lives
    /// in fields. Each Begin call must meet its End on every path taken, so the early returns
    /// inside open areas close them and restore the font size before leaving.
    /// </summary>
    protected void OnGUI()
    {
        // Unless the mobile GM flag is set, ts_flags counts how many Menu-key holds in a row
        // matched ts_patterns, and the method returns below until that count reaches 9. Only this
        // block writes ts_flags in OnGUI, so once it reaches 9 the condition is false on later
        // events and the gate stays open.
        if (!SolraViaEngine.GameEngine.Logic.Context.IsShowGmMenuInMobile && ts_flags < 9)
        {
            // Escape restarts the sequence from the first step and drops any press being timed.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ts_key_start = ts_key_hold = ts_flags = 0;
                return;
            }
            else if (Input.GetKeyDown(KeyCode.Menu))
                ts_key_start = Time.time;
            else if (Input.GetKeyUp(KeyCode.Menu) && ts_key_start > 0)
            {
                // Key-up stays true for every GUI event in that frame. Because ts_key_start is
                // cleared below, only the first of those events passes the ts_key_start > 0 check
                // and counts the hold. The hold length is ts_key_hold minus ts_key_start, in
                // seconds.
                ts_key_hold = Time.time;
                // Logged at error level on each counted release, with the current step and the
                // hold length.
                Debug.LogError("Flag = " + ts_flags + " Time" + (ts_key_hold - ts_key_start));
                // Releases after the last pattern entry leave the count unchanged, so the 9 needed
                // by the gate is reachable only if ts_patterns has at least 9 entries.
                if (ts_flags < ts_patterns.Length)
                {
                    // A non-zero pattern entry asks for a long hold and a zero entry asks for a
                    // short one; a hold counts as long when it exceeds 0.5 seconds. Example: if
                    // the current entry is non-zero, a 0.8 second hold advances ts_flags by one,
                    // while a 0.3 second hold sends it back to 0. A mistake anywhere restarts the
                    // whole sequence, not just that step.
                    if ((ts_patterns[ts_flags] == 0 ? false : true) != (((ts_key_hold - ts_key_start) > 0.5) ? true : false))
                    {
                        ts_flags = 0;
                    }
                    else
                        ts_flags++;

                }
                // Both stamps go back to 0, so the next release needs a fresh key-down and the
                // same release is not counted twice within a frame.
                ts_key_start = 0;
                ts_key_hold = 0;

            }
            // Until the ninth match nothing below runs, including the shortcuts and the overlay
            // refresh.
            if (ts_flags < 9)
                return;
        }

        // currentFrameTime only mirrors Time.fixedDeltaTime; it is copied whenever the two differ.
        if (currentFrameTime != Time.fixedDeltaTime)
        {
            currentFrameTime = Time.fixedDeltaTime;
        }
        
        // The two overlay flags from TestGUIData are passed on every event before the menu check,
        // so they take effect whether the menu is open or closed.
        RefreshZuDangCube(TestGUIData.ShowViewRange, TestGUIData.ShowZuDang);
        
        // Once unlocked, the Menu key opens and closes the menu. A release while it is open closes
        // it, a long press opens it, and a short tap acts as F4. The press time is kept in
        // menuKeyDownTime, separate from the ts_ stamps used by the unlock check.
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            // Only the first key-down stamp is kept, so repeated key-down events in the same frame
            // do not move the start time.
            if (menuKeyDownTime == 0)
                menuKeyDownTime = Time.time;
            return;
        }
        else if (Input.GetKeyUp(KeyCode.Menu))
        {
            // After the first release event clears the stamp, later GUI events of the same frame
            // still see key-up and stop here, so one release is handled once.
            if (menuKeyDownTime == 0)
                return;
            // Same 0.5 second threshold as the unlock sequence: a 0.6 second hold is long, and a
            // 0.4 second one is a tap.
            bool isLongPress = Time.time - menuKeyDownTime > 0.5;
            menuKeyDownTime = 0;
            if (showMenu)
            {
                // With the menu open, any release, long or short, goes to off and ends the event.
                off();
                return;
            }
            else if (isLongPress)
            {
                // showMenu is false in this branch, so the toggle opens the menu, and control
                // falls through to the drawing code in the same event.
                showMenu = !showMenu;
            }
            else
            {
                // A tap while the menu is closed runs the F4 test action and draws nothing.
                OnTestKey(KeyCode.F4);
                return;
            }
        }
        else if (Input.anyKey)
        {
            // Shortcut keys. Input.GetKey is true on every event while the key is held, so keys
            // with a time guard below repeat at its pace for as long as they are held; F1, F2
            // and F10 act once a press.
            if (Input.GetKeyDown(KeyCode.F1))
            {
                // After OnF1, a menu that is showing paged view 5 is reset to 0 and closed.
                OnF1();
                if (showMenu && PanelIndex == 5)
                {
                    PanelIndex = 0;
                    off();
                }
            }
            else if (Input.GetKeyDown(KeyCode.F2))
            {
                // With the menu closed, F2 presets the first role tab before OnF1 runs. Whatever
                // OnF1 leaves in PanelIndex, a value above 16 is brought back to 10, which keeps
                // F2 within the tab range.
                if(!showMenu)
                {
                    //打开界面进入角色资源标签页
                    PanelIndex = 11;
                }
                OnF1();
                if (PanelIndex > 16)
                {
                    PanelIndex = 10;
                }
            }
            else if (Input.GetKey(KeyCode.F3))
            {
                // PanelIndex is reset before off, so the next opening starts from the first paged
                // view.
                PanelIndex = 0;
                off();
                
            }
            else if (Input.GetKey(KeyCode.F4))
            {
                // F4 to F8 have no guard here. Each GUI event while the key is held calls
                // OnTestKey with that key, so any rate limit is left to OnTestKey.
                OnTestKey(KeyCode.F4);
            }
            else if (Input.GetKey(KeyCode.F5))
            {
                OnTestKey(KeyCode.F5);
            }
            else if (Input.GetKey(KeyCode.F6))
            {
                OnTestKey(KeyCode.F6);
            }
            else if (Input.GetKey(KeyCode.F7))
            {
                OnTestKey(KeyCode.F7);
            }
            else if (Input.GetKey(KeyCode.F8))
            {
                OnTestKey(KeyCode.F8);
            }
            else if (Input.GetKey(KeyCode.F9))
            {
                // lastPressTime is a shared array of per-key cooldown stamps indexed by slot (10
                // here for F9). Each slot must only be used by one key, otherwise the keys would
                // throttle each other. At 0.3 seconds, holding F9 sends at most about three
                // commands per second.
                if (Time.fixedTime - lastPressTime[10] < 0.3F) return;
                lastPressTime[10] = Time.fixedTime;
                // The target is the local role, named through GetFormatRoleName like most role
                // commands in this menu.
                string str = string.Format("-recover {0}", GetFormatRoleName(Global.Data.roleData));
                SendGmMsg(str);
            }
            else if (Input.GetKeyDown(KeyCode.F10))
            {
                // F10 toggles between two sets of three test values, chosen by TestGUIData.wudi.
                // This method never writes wudi, so the set that is sent depends on the flag being
                // updated elsewhere.
                if(TestGUIData.wudi)
                {
                    // The branch only chooses which three fixed commands are sent; each goes out
                    // as its own message, in this order.
                    string str1 = string.Format("-testdata 0 {0} {1}", 95, 0);
                    SendGmMsg(str1);
                    string str2 = string.Format("-testdata 0 {0} {1}", 96, 0);
                    SendGmMsg(str2);
                    string str4 = string.Format("-testdata 0 {0} {1}", 160, 0);
                    SendGmMsg(str4);
                }
                else
                {
                    string str1 = string.Format("-testdata 0 {0} {1}", 95, 1);
                    SendGmMsg(str1);
                    string str2 = string.Format("-testdata 0 {0} {1}", 96, 1);
                    SendGmMsg(str2);
                    string str4 = string.Format("-testdata 0 {0} {1}", 160, 5);
                    SendGmMsg(str4);
                }
            }
            else if (Input.GetKey(KeyCode.F11))
            {
                // F11 repeats at most every 0.2 seconds, about five commands a second while held,
                // using slot 11.
                if (Time.fixedTime - lastPressTime[11] < 0.2F) return;
                lastPressTime[11] = Time.fixedTime;
                string str = string.Format("-dacaiji ca");
                SendGmMsg(str);
            }
            else if (Input.GetKey(KeyCode.F12))
            {
                // F12 uses slot 12 with a one second guard, so holding it reloads the names and
                // resends the batch once a second.
                if (Time.fixedTime - lastPressTime[12] < 1F) return;
                lastPressTime[12] = Time.fixedTime;

                //直接读取文本资源
                var xml = Global.GetGameResXml("Config/ExtPropIndexes.xml");
                var elements = Global.GetXElementList(xml, "ExtPropIndexes");
                // Names keep the element order of the XML, so a name's array index is its element
                // position; index 0 is the first ExtPropIndexes element.
                propertyName = new string[elements.Count];

                string value = string.Empty;
                for (int j = 0; j < elements.Count; j++)
                {
                    XElement element = elements[j];
                    value = Global.GetXElementAttributeStr(element, "Description");
                    // An element whose Percent attribute is "1" gets a "%" suffix, so a
                    // Description of "Attack" is stored as "Attack%". Any other Percent text,
                    // including "01", leaves the name unchanged.
                    if (Global.GetXElementAttributeStr(element, "Percent").Equals("1")) value += "%";
                    propertyName[j] = value;
                }

                // Entries 0 to 4 are skipped. Entry i is sent as index i-4, so the indices sent
                // run from 1 to Length-5. For example, with 20 names the indices 1 to 15 are each
                // sent with value 0. The tab 15 "Clear temporary attributes" button sends the same
                // indices.
                for (int i = 5; i < propertyName.Length; ++i)
                {
                    SendGmMsg(string.Format("-testdata 0 {0} {1}", i - 4, 0));
                }
            }
            else if (Input.GetKey(KeyCode.Keypad0))
            {
                if (Time.fixedTime - lastPressTime[13] < 1F) return;
                lastPressTime[13] = Time.fixedTime;

                // Keypad0 uses slot 13 with a one second guard and always sends the same fixed
                // command.
                string str = string.Format("-testdata 0 2 2");
                SendGmMsg(str);
            }
            else if (Input.GetKey(KeyCode.Keypad1))
            {
                // Keypad1 and Keypad2 share lastSpeedTime, so alternating between them still
                // allows only one change per second.
                if (Time.fixedTime - lastSpeedTime < 1F) return;
                lastSpeedTime = Time.fixedTime;
                // speed rises by one up to 6, and the value sent is half of it. From speed 4, one
                // press sends 2.5; at 6, each press sends 3 without changing speed.
                if (TestGUIData.speed < 6)
                {
                    ++TestGUIData.speed;
                }
                string str = string.Format("-testdata 0 2 {0}", TestGUIData.speed * 0.5);
                SendGmMsg(str);
            }
            else if (Input.GetKey(KeyCode.Keypad2))
            {
                if (Time.fixedTime - lastSpeedTime < 1F) return;
                lastSpeedTime = Time.fixedTime;
                // speed falls by one down to 1. From 2, one press sends 0.5; at 1, each press
                // resends 0.5.
                if (TestGUIData.speed > 1)
                {
                    --TestGUIData.speed;
                }
                string str = string.Format("-testdata 0 2 {0}", TestGUIData.speed * 0.5);
                SendGmMsg(str);

            }
            else if (Input.GetKey(KeyCode.Insert))
            {
                // Insert uses slot 14. It clears the lock-screen-size finish flag in the system
                // settings, then shows the tip that goes with it.
                if (Time.fixedTime - lastPressTime[14] < 1F) return;
                lastPressTime[14] = Time.fixedTime;
                Global.Data.SysSetting.ScreenLockSizeWindowFinish = false;
                MySettingLockScreenMessageBoxPart.ShowSettingScreenSizeTip();
            }
        }

        // The backdrop window is created once and kept in TestGUIData rather than in this object.
        // It is added to Container, drawn translucent at ZIndex 400, and starts with the menu's
        // visibility.
        if (null == TestGUIData.WindowBak)
        {
            TestGUIData.WindowBak = U3DUtils.NEW<GChildWindow>();
            Container.Add(TestGUIData.WindowBak);
            TestGUIData.WindowBak.ModalType = ChildWindowModalType.Translucent2;
            TestGUIData.WindowBak.ZIndex = 400;
            TestGUIData.WindowBak.Visibility = showMenu;
        }

        // Opening or closing side effects run once per change, not on every event. The dialog
        // layer follows showMenu, the backdrop shows or hides, and the goods ID box is filled with
        // the ID from the last goods tip, replacing whatever was typed.
        if (showMenu != lastShowMenu)
        {
            Super.ActiveDialogLayer(showMenu);
            lastShowMenu = showMenu;
            TestGUIData.WindowBak.Visibility = showMenu;
            TestGUIData.GoodsID = GGoodTips.LastGoodsID.ToString();
        }

        // Everything after this point draws the open menu only.
        if (!showMenu)
        {
            return;
        }
        // save_fontsize is read from whatever guiStyle held on entry. guiStyle is then pointed at
        // the skin's toggle and Button styles, which are shared GUIStyle objects, so the sizes set
        // here apply wherever those skin styles are used.
        int save_fontsize = guiStyle.fontSize;
        guiStyle = GUI.skin.GetStyle("toggle");
        // Font size follows screen height: on a 1080-pixel-high screen, Screen.height / 25 gives
        // 43 by integer division.
        guiStyle.fontSize = Screen.height / 25;
        guiStyle = GUI.skin.GetStyle("Button");
        guiStyle.fontSize = Screen.height / 25;
        GUI.color = Color.green;

        // Layout sizes are in integer pixels. At 1920x1080 they are scrollWidth 38, initMenuPos
        // 54, maxW 614, maxH 945, minH 54 and spaceW 633. So the three columns of the paged views
        // start 633 pixels apart and are each 614 wide.
        int scrollWidth = Screen.width / 50;
        int initMenuPos = Screen.height / 20;
        int maxW = Screen.width * 32 / 100;
        int maxH = Screen.height * 7 / 8;
        int minH = Screen.height / 20;
        int spaceW = Screen.width * 33 / 100;
        // The paged views get a server-time strip at the top left and a switch button at the top
        // right.
        if (PanelIndex < 10)
        {
            // The strip is maxW * 3 minus three fifths of that wide; at maxW 614 this is 1842
            // minus 368, or 1474 pixels. It is minH plus 3 high.
            GUILayout.BeginArea(new Rect(10, 0, maxW * 3 - maxW * 3 / 5, minH + 3));
            GUILayout.BeginHorizontal();
            GUILayout.Label("servertime:");
            var serverTime = Global.GetCorrectDateTime();
            // The text field's return value is discarded, so the time is shown read-only and
            // refreshed on each event.
            GUILayout.TextField(serverTime.ToString("yyyy-MM-dd HH:mm:ss"));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            // Screen.width * 17 / 20 places the button at 85 percent of the width, x 1632 on a
            // 1920 screen, with maxW * 3 / 5, or 368 pixels, of room.
            GUILayout.BeginArea(new Rect(Screen.width * 17 / 20, 0, maxW * 3 / 5, minH));
            if (GUILayout.Button("↓↓Switch menu↓↓"))
            {
                // The button cycles PanelIndex through 0 to 8; from 8 it wraps to 0, which closes
                // the menu. The return there closes the open area and restores the font size so
                // the Begin and End calls stay paired.
                PanelIndex = (PanelIndex + 1) % 9;
                if (PanelIndex == 0)
                {
                    off();
                    GUILayout.EndArea();
                    guiStyle.fontSize = save_fontsize;
                    return;
                }
            }
            GUILayout.EndArea();
        }
        // The tab views share a hint line and a tab bar whose buttons set PanelIndex from 10 to
        // 16.
        if (PanelIndex >= 10)
        {

            //测试框
            GUILayout.BeginArea(new Rect(10, 0, Screen.width, minH));
            GUILayout.BeginHorizontal();
            if (PanelIndex == 11)
            {
                GUILayout.Label("    原装【0白 1绿 3绿 11蓝 43蓝 107紫 235紫闪】        重生【1初始 2蓝 3紫 4紫闪】        坐骑 同 原装");
            }
            else
            {
                GUILayout.Label(" F2:Switch tab   F3:Close GM   F4:Transfer   F5:+ combat power   F6:+Resource   F7:reductionF5   F8:Ticket   F9:Full of blood   F10:Invincible   F11:Fixed war   F12:reductionF11   Num1:accelerate   Num2:slow down");
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            // Screen.width / 100 * 2 divides first, so positions and sizes are rounded down to
            // whole hundredths. At 1920 wide, 1920 / 100 is 19, and times 2 gives 38 rather than
            // 38.4. The tab layouts below use the same pattern.
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 5,
                Screen.width / 100 * 95, Screen.height / 100 * 5));
            GUILayout.BeginHorizontal();
            // Each tab button is capped at maxW * 2 / 3 - 50 wide, which is 359 pixels at maxW
            // 614.
            if (GUILayout.Button("letter interest", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 10;
            }
            if (GUILayout.Button("Role 1", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 11;
            }
            if (GUILayout.Button("Role 2", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 12;
            }
            if (GUILayout.Button("work With", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 13;
            }
            if (GUILayout.Button("Attribute 1", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                // Both attribute tabs also ask the server for the role's properties on each click;
                // tab 14 draws its table from TestGUIData.Props_Titles and Props_VArray.
                PanelIndex = 14;
                SendGmMsg(string.Format("-showprops {0}", GetFormatRoleName(Global.Data.roleData)));
            }
            if (GUILayout.Button("Attribute 2", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 15;
                SendGmMsg(string.Format("-showprops {0}", GetFormatRoleName(Global.Data.roleData)));
            }
            if (GUILayout.Button("Version", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 16;
            }
            // The close button is drawn red, and green is restored for anything after it in the
            // bar.
            GUI.color = Color.red;
            if (GUILayout.Button("shut down", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                PanelIndex = 0;
                off();
            }
            GUI.color = Color.green;
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        // guiStyle now points at the Button style, so this writes the entry font size into that
        // style. The Button style size is then saved again and set to Screen.height / 30, which is
        // 36 on a 1080-pixel screen, for the panel bodies. The last line of OnGUI writes it back.
        guiStyle.fontSize = save_fontsize;
        guiStyle = GUI.skin.GetStyle("Button");
        save_fontsize = guiStyle.fontSize;
        guiStyle.fontSize = Screen.height / 30;

        GUI.color = Color.white;
        // Tab 10 shows role, guild, team, position and server data in four columns at 2, 27, 52
        // and 77 percent of the width.
        if (PanelIndex == 10)
        {
            GUI.color = Color.white;

            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 20,
                Screen.width / 100 * 20, Screen.height / 100 * 100));
            GUILayout.BeginVertical();
            GUILayout.Label("Role ID:");
            // The returned text is not stored, so these boxes only display values and edits vanish
            // on the next event. The second argument caps the length in characters.
            GUILayout.TextField("" + Global.Data.roleData.RoleID, 150);
            GUILayout.Label("character name");
            GUILayout.TextField("" + Global.Data.roleData.RoleName, 150);
            GUILayout.Label("account name:");
            GUILayout.TextField("" + Global.Data.UserID, 150);
            GUILayout.Label("Task ID:");
            GUILayout.TextField("" + Global.Data.roleData.CompletedMainTaskID, 15);
            GUILayout.Label("Marriage ID:");
            GUILayout.TextField("" + Global.Data.roleData.SpouseId, 15);
            GUILayout.EndVertical();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(Screen.width / 100 * 27, Screen.height / 100 * 20,
            Screen.width / 100 * 20, Screen.height / 100 * 100));
            GUILayout.BeginVertical();
            GUILayout.Label("Legion ID:");
            GUILayout.TextField("" + Global.Data.roleData.JunTuanId, 15);
            GUILayout.Label("Legion name:");
            // A null legion name is shown as "no". The other values are concatenated as they are,
            // so a null shows as empty.
            if (Global.Data.roleData.JunTuanName == null)
                GUILayout.TextField("no", 15);
            else
                GUILayout.TextField("" + Global.Data.roleData.JunTuanName, 15);
            GUILayout.Label("War league ID:");
            GUILayout.TextField("" + Global.Data.roleData.Faction + " ", 15);
            GUILayout.Label("War league name:");
            GUILayout.TextField("" + Global.Data.roleData.BHName, 15);
            GUILayout.Label("Team ID:");
            GUILayout.TextField("" + Global.Data.roleData.TeamID, 15);
            GUILayout.Label("Captain ID:");
            GUILayout.TextField("" + Global.Data.roleData.TeamLeaderRoleID, 15);
            GUILayout.EndVertical();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(Screen.width / 100 * 52, Screen.height / 100 * 20,
            Screen.width / 100 * 20, Screen.height / 100 * 100));

            GUILayout.BeginVertical();
            GUILayout.Label("Map ID:");
            GUILayout.TextField("" + Global.Data.roleData.MapCode, 15);
            GUILayout.Label("X:");
            // The leader position is scaled by 100 for display, so an x of 1.5 shows as 150.
            GUILayout.TextField("" + (LeaderInfo.LeaderPos.x * 100) + " ", 15);
            GUILayout.Label("Y:");
            GUILayout.TextField("" + (LeaderInfo.LeaderPos.y * 100) + " ", 15);
            GUILayout.Label("direction:");
            GUILayout.TextField("" + Global.Data.roleData.RoleDirection, 15);
            GUILayout.EndVertical();
            spacing(25);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Teleport (map)", GUILayout.MaxWidth(Screen.width / 100 * 11), GUILayout.MinWidth(Screen.width / 100 * 11)))
            {
                // The teleport writes the map code into the session role data and moves the Leader
                // sprite on the client; no command is sent. Each box is converted with
                // LibExt.SafeToInt32, with a default of 0.
                Game.CurrentSession.roleData.MapCode = LibExt.SafeToInt32(TestGUIData.CheatMapCode, 0);
                GSprite gs = Global.FindSprite("Leader");
                gs.Coordinate = new Point(LibExt.SafeToInt32(TestGUIData.CheatPosX, 0), LibExt.SafeToInt32(TestGUIData.CheatPosY, 0));
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            // These three boxes hold the map code and the X and Y for the teleport above, at most
            // 5 characters each.
            TestGUIData.CheatMapCode = GUILayout.TextField("" + TestGUIData.CheatMapCode, 5);
            TestGUIData.CheatPosX = GUILayout.TextField("" + TestGUIData.CheatPosX, 5);
            TestGUIData.CheatPosY = GUILayout.TextField("" + TestGUIData.CheatPosY, 5);
            GUILayout.EndHorizontal();
            spacing(15);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Teleportation (role)", GUILayout.MaxWidth(Screen.width / 100 * 11), GUILayout.MinWidth(Screen.width / 100 * 11)))
            {
                // The menu is closed before the follow command is sent with the name typed below,
                // which is at most 6 characters.
                off();
                SendGmMsg(string.Format("-follow {0}", TestGUIData.followName));
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            TestGUIData.followName = GUILayout.TextField(TestGUIData.followName, 6);
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(Screen.width / 100 * 77, Screen.height / 100 * 20,
            Screen.width / 100 * 20, Screen.height / 100 * 100));

            GUILayout.BeginVertical();
            GUILayout.Label("ZoneID:");
            GUILayout.TextField("" + Global.Data.roleData.ZoneID, 15);
            GUILayout.Label("PTID:");
            // The PTID is followed by the channel name looked up for it in the channel
            // configuration.
            GUILayout.TextField("" + Global.Data.roleData.PTID + " "
                + ConfigbaseEx<ConfigChannelName>.Instance.GetPTNameByPTID(Global.Data.roleData.PTID, true), 15);
            GUILayout.Label("port");
            // Port and name come from the last server recorded in ServerData.
            GUILayout.TextField("" + Global.Data.ServerData.LastServer.nServerPort, 15);

            GUILayout.Label("server name");
            GUILayout.TextField("" + Global.Data.ServerData.LastServer.strServerName, 15);

            GUILayout.Label("server time:");
            var serverTime = Global.GetCorrectDateTime();
            GUILayout.TextField(serverTime.ToString("yyyy-MM-dd HH:mm:ss"));
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }

        // Tab 11 holds role-level actions on the left, goods and suit rows on the right, and a
        // name search for goods and monsters below them.
        if (PanelIndex == 11)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 13,
                Screen.width / 100 * 35, Screen.height / 100 * 85));

            GUILayout.BeginHorizontal();
            GUI.color = Color.magenta;

            if (GUILayout.Button("Recycling of ordinary backpacks"))
            {
                // OneKeyDestoryGoods is called directly; no command string is built here.
                OneKeyDestoryGoods();
            }
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            GUI.color = Color.magenta;
            
            
            if (GUILayout.Button("Recycling rebirth backpack"))
            {
                string str = string.Format("-emptyreborn");
                SendGmMsg(str);
            }
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            GUI.color = Color.green;
            if (GUILayout.Button("Brush strange", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Monster ID and count are sent as typed, without conversion, so the server sees
                // exactly the box text.
                string str = string.Format("-summon {0} {1}", MonsterID, MonsterCount);
                SendGmMsg(str);
            }
            // Both boxes feed the summon command, and a click on a monster search result also
            // writes MonsterID.
            MonsterID = GUILayout.TextField(MonsterID, 20);
            MonsterCount = GUILayout.TextField(MonsterCount, 5);
            GUILayout.EndHorizontal();

            GUI.color = Color.white;
            spacing(3);
            // scrollPosition2 is shared with tabs 12, 13, 15 and 16, so a scroll offset made in
            // one of them carries over when switching tabs.
            scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("grade", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // The level command takes SetLevelLevel, SetLevelZhuanSheng and SetLevelPoint, in
                // that order.
                string str = string.Format("-setlev {0} {1} {2} {3}", GetFormatRoleName(Global.Data.roleData)
                    , SetLevelLevel, SetLevelZhuanSheng, SetLevelPoint);
                SendGmMsg(str);
            }
            // The ZhuanSheng box is drawn before the level box, while the command puts the level
            // first. The same two fields are also edited on tab 16's privilege rows.
            SetLevelZhuanSheng = GUILayout.TextField(SetLevelZhuanSheng, 2);
            SetLevelLevel = GUILayout.TextField(SetLevelLevel, 3);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("task", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                off();
                SendGmMsg(string.Format("-setmaintask {0} {1}", GetFormatRoleName(Global.Data.roleData), SetToTaskID));
            }
            SetToTaskID = GUILayout.TextField(SetToTaskID, 6);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            // This button sends the same level command as the one above; its box edits
            // SetLevelPoint, the last argument of that command, up to 24 characters.
            if (GUILayout.Button("fruit", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-setlev {0} {1} {2} {3}", GetFormatRoleName(Global.Data.roleData)
                    , SetLevelLevel, SetLevelZhuanSheng, SetLevelPoint);
                SendGmMsg(str);
            }
            SetLevelPoint = GUILayout.TextField(SetLevelPoint, 24);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("VIP", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-setviplev {0} {1}"
                , GetFormatRoleName(Global.Data.roleData)
                , SetVipLevel);
                SendGmMsg(str);
            }
            SetVipLevel = GUILayout.TextField(SetVipLevel, 2);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("experience", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // An empty box is not sent. The click fills it with 2000000000 instead, so a
                // second click sends that amount.
                if (!String.IsNullOrEmpty(AddExprString))
                {
                    string str = string.Format("-addexp {0} {1}", GetFormatRoleName(Global.Data.roleData), AddExprString);
                    SendGmMsg(str);
                }
                else
                    AddExprString = "2000000000";
            }
            AddExprString = GUILayout.TextField(AddExprString, 12);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("upgrade", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Sums the experience from the current level to the target. The code reads
                // LevelUpExperienceList entry i + 1 as the amount for the step from level i.
                // Example: level 10, target 13, no proportion, entries 11 to 13 of 100, 200 and
                // 300, and 40 experience held. i = 10 gives 60, i = 11 gives 260, and i = 12, the
                // last step, gives 560 and sends -addexp 560. A step needing more than 1000000000
                // sends the running total at once and restarts from 0, splitting large totals into
                // several commands.
                double endUpgradeExp = 0;
                // If the target is not above the current level, the loop does not run and nothing
                // is sent. A target past the last level of the table stops at that level.
                int endLevel = Math.Min(ConvertExt.SafeConvertToInt32(SetLevelLevel), Global.Data.LevelUpExperienceList.Length - 1);
                for (int i = Global.Data.roleData.Level; i < endLevel; ++i)
                {
                    double maxExp = Global.Data.LevelUpExperienceList[i + 1];
                    double temp = 0;
                    // When LevelUpExpProportionList has an entry for the role's ChangeLifeCount,
                    // each table value is multiplied by it; otherwise the raw value is used.
                    if (Global.Data.LevelUpExpProportionList.TryGetValue(Global.Data.roleData.ChangeLifeCount, out temp))
                    {
                        maxExp *= temp;
                    }
                    // Only the first step subtracts the experience the role already has; later
                    // steps add their full amount.
                    if (i == Global.Data.roleData.Level)
                        endUpgradeExp = maxExp - Global.Data.roleData.Experience;
                    else
                        endUpgradeExp += maxExp;

                    if (maxExp > 1000000000 || i == endLevel - 1)
                    {
                        string str = string.Format("-addexp {0} {1}", GetFormatRoleName(Global.Data.roleData), (long)endUpgradeExp);
                        SendGmMsg(str);
                        endUpgradeExp = 0;
                    }
                }
            }
            // This box edits SetLevelLevel, the same field as the level box two rows up.
            SetLevelLevel = GUILayout.TextField(SetLevelLevel, 3);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("durable", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                off();
                // The durable command is sent after off, using TestGUIData.SubStrong as typed.
                SendGmMsg(string.Format("-substrong {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.SubStrong));
            }
            TestGUIData.SubStrong = GUILayout.TextField(TestGUIData.SubStrong, 6);
            GUILayout.EndHorizontal();
            GUILayout.EndScrollView();
            GUILayout.EndArea();
            //背包
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 39, Screen.height / 100 * 13,
                Screen.width / 100 * 58, Screen.height / 100 * 16));
            GUILayout.BeginHorizontal();
            GUILayout.Label(string.Empty, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.Label("ID", GUILayout.MaxWidth(Screen.width / 100 * 8), GUILayout.MinWidth(Screen.width / 100 * 8));
            GUILayout.Label("Number", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.Label("Binding", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.Label("strengthen", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.Label("Append", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.Label("lucky", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.Label("excellence", GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 39, Screen.height / 100 * 17,
                Screen.width / 100 * 58, Screen.height / 100 * 20));
            GUILayout.BeginHorizontal();
            // The article button gives goods by ID through GMGetGoodsByID. Every box is converted
            // with LibExt.SafeToInt32, with a default of 0.
            if (GUILayout.Button("article", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10)))
            {
                string excellence;
                // Item categories 30 to 38 go through chongsheng to turn the excellence field into
                // the value sent. Other categories, and an ID that is not a number or not in the
                // goods table, send the field unchanged.
                if (ConfigGoods.GoodsXmlNodeDict.Get(LibExt.SafeToInt32(TestGUIData.GoodsID, 0), null)?.Categoriy >= 30 && ConfigGoods.GoodsXmlNodeDict[Convert.ToInt32(TestGUIData.GoodsID)].Categoriy <= 38)
                {
                    excellence = chongsheng(ConfigGoods.GoodsXmlNodeDict[Convert.ToInt32(TestGUIData.GoodsID)].Categoriy, TestGUIData.GoodsExcelence);
                }
                else
                {
                    excellence = TestGUIData.GoodsExcelence;
                }
                GMGetGoodsByID(LibExt.SafeToInt32(TestGUIData.GoodsID, 0), LibExt.SafeToInt32(TestGUIData.GoodsCount, 0), LibExt.SafeToInt32(TestGUIData.GoodsBind, 0), LibExt.SafeToInt32(TestGUIData.GoodsLevel, 0), LibExt.SafeToInt32(TestGUIData.GoodsAppLev, 0), LibExt.SafeToInt32(TestGUIData.GoodsLuck, 0), LibExt.SafeToInt32(excellence, 0));
            }
            // The ID box is also filled when the menu opens and when a goods search result is
            // clicked.
            TestGUIData.GoodsID = GUILayout.TextField(TestGUIData.GoodsID, GUILayout.MaxWidth(Screen.width / 100 * 8), GUILayout.MinWidth(Screen.width / 100 * 8));
            TestGUIData.GoodsCount = GUILayout.TextField(TestGUIData.GoodsCount, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            TestGUIData.GoodsBind = GUILayout.TextField(TestGUIData.GoodsBind, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            TestGUIData.GoodsLevel = GUILayout.TextField(TestGUIData.GoodsLevel, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            TestGUIData.GoodsAppLev = GUILayout.TextField(TestGUIData.GoodsAppLev, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            TestGUIData.GoodsLuck = GUILayout.TextField(TestGUIData.GoodsLuck, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            TestGUIData.GoodsExcelence = GUILayout.TextField(TestGUIData.GoodsExcelence, GUILayout.MaxWidth(Screen.width / 100 * 6), GUILayout.MinWidth(Screen.width / 100 * 6));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();



            //配装
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 39, Screen.height / 100 * 21,
                                        Screen.width / 100 * 58, Screen.height / 100 * 24));
            GUILayout.BeginHorizontal();
            GUILayout.Label("Order Rebirth 100+ Order Mount 200+ Order", GUILayout.MaxWidth(Screen.width / 100 * 25), GUILayout.MinWidth(Screen.width / 100 * 25));
            GUILayout.Label("strengthen", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.Label("Append", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.Label("excellence", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(Screen.width / 100 * 39, Screen.height / 100 * 25,
                               Screen.width / 100 * 58, Screen.height / 100 * 28));
            GUILayout.BeginHorizontal();
            // The suit button closes the menu first, then checks slot 3 of lastPressTime with a
            // one second guard.
            if (GUILayout.Button("Suit", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10)))
            {
                off();
                // The guard returns mid-row, so it ends the row and the area and restores the font
                // size first; off has already run by then.
                if (Time.fixedTime - lastPressTime[3] < 1F) { GUILayout.EndHorizontal(); GUILayout.EndArea(); guiStyle.fontSize = save_fontsize; return; }
                lastPressTime[3] = Time.fixedTime;

                // The suit box picks one of three searches. From 101 to 199, it looks for SuitID
                // equal to the box minus 100 among goods with RebornEquip 1 in categories 30 to
                // 38, so 105 looks for suit 5. Above 200, it looks for the box minus 200 among
                // categories 40 to 45. Anything else, including exactly 100 and 200, is matched as
                // typed among goods with ToOccupation of 0 or more that pass
                // Global.ValidOccupation.
                if (LibExt.SafeToInt32(TestGUIData.SuitID, 0) > 100 && LibExt.SafeToInt32(TestGUIData.SuitID, 0) < 200)
                {
                    foreach (var g in ConfigGoods.GoodsXmlNodeDict.Values)
                    {
                        if (g.SuitID == LibExt.SafeToInt32(TestGUIData.SuitID, 0) - 100 && g.RebornEquip == 1 && g.Categoriy >= 30 && g.Categoriy <= 38)
                        {
                            string excellence = chongsheng(g.Categoriy, TestGUIData.GoodsExcelence);
                            // Each matching goods entry becomes its own -addid command, so a suit
                            // with six pieces sends six messages in one click. The excellence
                            // value is converted through chongsheng for each piece's category.
                            SendGmMsg(string.Format("-addid {0} {1} 1 0 {2} {3} 0 {4}", GetFormatRoleName(Global.Data.roleData), g.ID, TestGUIData.GoodsLevel, TestGUIData.GoodsAppLev, excellence));
                        }
                    }
                }
                else if (LibExt.SafeToInt32(TestGUIData.SuitID, 0) > 200)
                {
                    foreach (var g in ConfigGoods.GoodsXmlNodeDict.Values)
                    {
                        if (g.SuitID == LibExt.SafeToInt32(TestGUIData.SuitID, 0) - 200 && g.Categoriy >= 40 && g.Categoriy <= 45)
                        {
                            // In the other two searches, the excellence box is sent as typed and
                            // the seventh argument is 1 rather than 0.
                            SendGmMsg(string.Format("-addid {0} {1} 1 0 {2} {3} 1 {4}", GetFormatRoleName(Global.Data.roleData), g.ID, TestGUIData.GoodsLevel, TestGUIData.GoodsAppLev, TestGUIData.GoodsExcelence));
                        }
                    }
                }
                else
                {
                    foreach (var g in ConfigGoods.GoodsXmlNodeDict.Values)
                    {
                        if (g.SuitID == LibExt.SafeToInt32(TestGUIData.SuitID, 0) && g.ToOccupation >= 0 && Global.ValidOccupation(g.ToOccupation, -1))
                        {
                            SendGmMsg(string.Format("-addid {0} {1} 1 0 {2} {3} 1 {4}", GetFormatRoleName(Global.Data.roleData), g.ID, TestGUIData.GoodsLevel, TestGUIData.GoodsAppLev, TestGUIData.GoodsExcelence));
                        }
                    }
                }
            }
            TestGUIData.SuitID = GUILayout.TextField(TestGUIData.SuitID, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.GoodsLevel = GUILayout.TextField(TestGUIData.GoodsLevel, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.GoodsAppLev = GUILayout.TextField(TestGUIData.GoodsAppLev, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.GoodsExcelence = GUILayout.TextField(TestGUIData.GoodsExcelence, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            //拾取怪物
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 39, Screen.height / 100 * 33,
                                        Screen.width / 100 * 58, Screen.height / 100 * 36));
            GUILayout.BeginHorizontal();
            // Drop calls GMGetPackedGoodsByIDs with the packed-goods fields, and picks the
            // excellence value by the same category rule as the article button.
            if (GUILayout.Button("Drop", GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10)))
            {
                string excellence;
                if (ConfigGoods.GoodsXmlNodeDict.Get(LibExt.SafeToInt32(TestGUIData.GoodsID, 0), null)?.Categoriy >= 30 && ConfigGoods.GoodsXmlNodeDict[Convert.ToInt32(TestGUIData.GoodsID)].Categoriy <= 38)
                {
                    excellence = chongsheng(ConfigGoods.GoodsXmlNodeDict[Convert.ToInt32(TestGUIData.GoodsID)].Categoriy, TestGUIData.GoodsExcelence);
                }
                else
                {
                    excellence = TestGUIData.GoodsExcelence;
                }
                GMGetPackedGoodsByIDs(TestGUIData.PackedGoodsID, LibExt.SafeToInt32(TestGUIData.PackedGoodsCount, 0), LibExt.SafeToInt32(TestGUIData.PackedGoodsLevel, 0), LibExt.SafeToInt32(TestGUIData.PackedGoodsAppLev, 0), LibExt.SafeToInt32(TestGUIData.PackedGoodsLuck, 0), LibExt.SafeToInt32(excellence, 0), LibExt.SafeToInt32(TestGUIData.PackedGoodsOffset_X, 0), LibExt.SafeToInt32(TestGUIData.PackedGoodsOffset_Y, 0));
            }
            // Only the offsets, the packed goods ID and excellence are editable in this row.
            // Count, level, addition level and luck come from the packed fields as they stand.
            TestGUIData.PackedGoodsOffset_X = GUILayout.TextField(TestGUIData.PackedGoodsOffset_X, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.PackedGoodsOffset_Y = GUILayout.TextField(TestGUIData.PackedGoodsOffset_Y, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.PackedGoodsID = GUILayout.TextField(TestGUIData.PackedGoodsID, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            TestGUIData.GoodsExcelence = GUILayout.TextField(TestGUIData.GoodsExcelence, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            GUI.color = Color.yellow;

            GUILayout.BeginHorizontal();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 40, Screen.height / 100 * 41,
                        Screen.width / 100 * 30, Screen.height / 100 * 55));
            GUILayout.Label("Check items");
            // Two search boxes. Typing at least two characters in one lists the matching goods or
            // monsters in the scroll view below.
            TestGUIData.GoodsName = GUILayout.TextField(TestGUIData.GoodsName, GUILayout.MaxWidth(Screen.width / 100 * 20), GUILayout.MinWidth(Screen.width / 100 * 20));
            GUILayout.EndArea();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 72 + 2, Screen.height / 100 * 41,
                                        Screen.width / 100 * 30, Screen.height / 100 * 55));
            GUILayout.Label("Check monster");
            TestGUIData.monstersName = GUILayout.TextField(TestGUIData.monstersName, GUILayout.MaxWidth(Screen.width / 100 * 20), GUILayout.MinWidth(Screen.width / 100 * 20));
            GUILayout.EndArea();

            GUILayout.EndHorizontal();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 41, Screen.height / 100 * 50,
                        Screen.width / 100 * 50, Screen.height / 100 * 60));
            GUILayout.BeginHorizontal();
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);

            // Each list entry reads "ID:name", and a click keeps the text before the first colon,
            // so "1001:Sword" gives "1001". GoM picks the target: after a goods search the ID goes
            // to both goods ID boxes, and after a monster search it goes to MonsterID. Empty
            // entries are skipped, which covers the single empty entry left when a search finds
            // nothing.
            for (int i = 0; i < goodsIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(goodsIDList[i]))
                {
                    if (GUILayout.Button((i + ":" + goodsIDList[i]), GUILayout.MaxWidth(Screen.width / 100 * 50), GUILayout.MinWidth(Screen.width / 100 * 48)))
                    {
                        if (TestGUIData.GoM)
                        {
                            TestGUIData.GoodsID = goodsIDList[i].Split(':')[0];
                            TestGUIData.PackedGoodsID = goodsIDList[i].Split(':')[0];
                        }
                        else
                        {
                            MonsterID = goodsIDList[i].Split(':')[0];
                        }
                    }
                }
            }
            GUILayout.EndScrollView();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            GUI.color = Color.white;
            // The monster search runs only when the box holds at least two characters and differs
            // from the previous event's text. The monster table is therefore scanned once per
            // edit, not on every event. It also clears the goods box and GoM, so a list click goes
            // to MonsterID.
            if (TestGUIData.monstersName.Length >= 2 && !lastGName.Equals(TestGUIData.monstersName))
            {
                TestGUIData.GoodsName = string.Empty; //必须清空
                TestGUIData.GoM = false;
                string goodsIDListString = string.Empty;
                if (ConfigMonsters.MonsterXmlNode.Count > 0)
                {
                    foreach (KeyValuePair<Int32, MonsterVO> pair in ConfigMonsters.MonsterXmlNode)
                    {
                        string str1 = pair.Value.SName;
                        if (String.IsNullOrEmpty(str1))
                            continue;
                        // Matching is a plain substring test on the monster's SName; entries with
                        // no name are skipped.
                        if (str1.IndexOf(TestGUIData.monstersName) != -1)
                        {
                            if (goodsIDListString.Length > 0)
                                goodsIDListString += ",";
                            goodsIDListString += pair.Value.ID + ":" + pair.Value.SName;
                        }
                    }
                }
                // Matches are joined with commas and split back into goodsIDList; with no match,
                // the split yields one empty string.
                goodsIDList = goodsIDListString.Split(',');
            }
            // The goods search follows the same rules over the goods table's titles and clears the
            // monster box. GoM is set only when the table has entries.
            if (TestGUIData.GoodsName.Length >= 2)
            {
                if (!lastName.Equals(TestGUIData.GoodsName))
                {
                    TestGUIData.monstersName = string.Empty; //必须清空
                    string goodsIDListString = string.Empty;
                    if (ConfigGoods.GoodsXmlNodeDict.Count > 0)
                    {
                        TestGUIData.GoM = true;         //必须设置为物品
                        foreach (KeyValuePair<Int32, GoodVO> pair in ConfigGoods.GoodsXmlNodeDict)
                        {
                            string str1 = pair.Value.Title;
                            if (String.IsNullOrEmpty(str1))
                                continue;
                            if (str1.IndexOf(TestGUIData.GoodsName) != -1)
                            {
                                if (goodsIDListString.Length > 0)
                                    goodsIDListString += ",";
                                goodsIDListString += pair.Value.ID + ":" + pair.Value.Title;
                            }
                        }
                    }
                    goodsIDList = goodsIDListString.Split(',');
                }
            }
            // Both last values are stored after both searches, so each change check compares with
            // the text from the previous event. The box that a search clears is read as empty on
            // the next event and does not start its own search.
            lastName = TestGUIData.GoodsName;
            lastGName = TestGUIData.monstersName;
        }

        // Tab 12 has three scroll columns of resource and feature buttons. Almost every row in the
        // first two columns edits TestGUIData.moneyValue, so all those boxes show one shared
        // amount, and typing in any of them changes what every such button sends.
        if (PanelIndex == 12)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 13,
                Screen.width / 100 * 30, Screen.height / 100 * 85));
            GUILayout.BeginHorizontal();
            GUILayout.Label("Role - Currency Tab Resources", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUILayout.EndHorizontal();
            spacing(3);
            scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("gold", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addyl {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Bound gold", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addmoney {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("diamond", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-adddj {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Bound diamond", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addgold {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Magic crystal", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // The -modifyparams rows differ only in the fixed number before the amount; the
                // amount is sent as typed.
                string str = string.Format("-modifyparams {0} 5 {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("achievement", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-modifyparams {0} 0 {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Military prestige", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-modifyparams {0} 18 {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Star soul", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addxh {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Elf Lingjing", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Some commands here carry no role name and send only the amount.
                string str = string.Format("-addlingjing {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Elemental powder", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addyuansufenmo {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Recreated points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-modifyparams {0} 27 {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Figure check guard", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-ModGuardPoint {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Ladder glory", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Only the fourth value comes from the box; the role name and the other six
                // numbers are fixed.
                SendGmMsg(string.Format("-tiantidata {0} {1} {2} {3} {4} {5} {6} {7}", GetFormatRoleName(Global.Data.roleData), 1, 100, TestGUIData.moneyValue, 2, 50, 2, 3));

            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Fluorescent powder", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-addygfm {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Wolf Spirit Powder", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-soulstone addlanghun {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Divine essence", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-sq {0} {1}", 3, TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            // Sends -cleargembag with no arguments, so this row has no box.
            if (GUILayout.Button("Empty fluorite backpack", GUILayout.MaxWidth(Screen.width / 100 * 28), GUILayout.MinWidth(Screen.width / 100 * 28)))
            {
                string str = string.Format("-cleargembag");
                SendGmMsg(str);
            }
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.EndScrollView();
            GUILayout.EndArea();

            // The second column scrolls with scrollPosition3, which tab 13 shares.
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 35, Screen.height / 100 * 13,
                Screen.width / 100 * 30, Screen.height / 100 * 85));
            GUILayout.BeginHorizontal();
            GUILayout.Label("Other system resources", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUILayout.EndHorizontal();
            spacing(3);
            scrollPosition3 = GUILayout.BeginScrollView(scrollPosition3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Charm points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-upCharmPoint {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Awakening dust", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // This command takes the numeric RoleID rather than the formatted name, and adds a
                // minus sign to the amount as text. Typing 50 sends -50, and typing -50 sends
                // --50.
                string str = string.Format("-subRoleHuobi {0} {1} {2}", Global.Data.roleData.RoleID, 131, "-" + TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Treasure points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-upOnePieceJiFen {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Treasure blood drill", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-upOnePieceXueZuan {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Miracle points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-ShenJiJiFen {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Talent points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-talentCount {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
                // After sending, Game.PingTimeOut is called and the menu is closed, the same pair
                // of calls as the reconnection button on tab 13.
                Game.PingTimeOut();
                off();
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Artifact Soul", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // This button and the five rows after it send addValue, which reads moneyValue,
                // so they send the amount typed in the boxes beside them.
                string str = string.Format("-modifyparams {0} 1 {1}", GetFormatRoleName(Global.Data.roleData), addValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("+ prosperity", GUILayout.MaxWidth(Screen.width / 100 * 7), GUILayout.MinWidth(Screen.width / 100 * 7)))
            {
                // yaosaiE % 3 + 1 gives 1 to 3 for the command, and the power button beside it
                // advances yaosaiE. The same counter drives the building button in the third
                // column through yaosaiE % 4, so yaosaiE = 5 shows power 3 here and yaosai[1]
                // there.
                string str = string.Format("-compboom {0} {1}", yaosaiE % 3 + 1, addValue);
                SendGmMsg(str);
            }
            if (GUILayout.Button("power" + (yaosaiE % 3 + 1), GUILayout.MaxWidth(Screen.width / 100 * 8), GUILayout.MinWidth(Screen.width / 100 * 8)))
            {
                yaosaiE++;
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();

            if (GUILayout.Button("Force rank", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-compjunxian {0}", addValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("War alliance", GUILayout.MaxWidth(Screen.width / 100 * 9), GUILayout.MinWidth(Screen.width / 100 * 9)))
            {
                string str = string.Format("-addzhangong {0}", addValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("unknown", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-modifyparams {0} 11 {1}", GetFormatRoleName(Global.Data.roleData), addValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("PK points", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // PK points use their own TestGUIData.PK field, up to 5 characters.
                string str = string.Format("-setpkv {0}", TestGUIData.PK);
                SendGmMsg(str);
            }
            TestGUIData.PK = GUILayout.TextField(TestGUIData.PK, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.EndScrollView();
            GUILayout.EndArea();

            // The third column holds feature levels, and each row has its own fields.
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 68, Screen.height / 100 * 13,
                Screen.width / 100 * 32, Screen.height / 100 * 88));
            GUILayout.BeginHorizontal();
            GUILayout.Label("Role function value", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUILayout.EndHorizontal();
            spacing(3);
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Awakening", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Suit and star are sent as typed.
                string str = string.Format("-jx mohua {0} {1}", TestGUIData.JXSuit, TestGUIData.JXStar);
                SendGmMsg(str);
            }
            TestGUIData.JXSuit = GUILayout.TextField(TestGUIData.JXSuit, 5);
            TestGUIData.JXStar = GUILayout.TextField(TestGUIData.JXStar, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("wing", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-setwingsuitstar {0} {1}", TestGUIData.WingSuit, TestGUIData.WingStar);
                SendGmMsg(str);
            }
            TestGUIData.WingSuit = GUILayout.TextField(TestGUIData.WingSuit, 5);
            TestGUIData.WingStar = GUILayout.TextField(TestGUIData.WingStar, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Yu Yu", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-wingmax");
                SendGmMsg(str);
            }
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Merlin", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-MerlinLevelUp {0}", TestGUIData.MeiLIn);
                SendGmMsg(str);
            }
            TestGUIData.MeiLIn = GUILayout.TextField(TestGUIData.MeiLIn, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Artifact", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-sq 4 {0}", TestGUIData.ShenQiLevel);
                SendGmMsg(str);
            }
            TestGUIData.ShenQiLevel = GUILayout.TextField(TestGUIData.ShenQiLevel, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();

            if (GUILayout.Button("Signet", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // The signet button closes the menu and fills Global.m_DicStar with
                // Global.AddDicEmblemStart when it is empty. It then scans for an entry whose
                // EmblemLevel and EmblemStar equal the two boxes.
                off();
                int seal = -1;
                if (Global.m_DicStar.Count <= 0)
                    Global.m_DicStar = Global.AddDicEmblemStart();
                foreach (var j in Global.m_DicStar)
                {
                    if (j.Value.EmblemLevel == LibExt.SafeToInt32(TestGUIData.HuiJiUp, 0))
                    {
                        if (j.Value.EmblemStar == LibExt.SafeToInt32(TestGUIData.HuiJiStar, 0))
                        {
                            // A later match overwrites an earlier one, so the last matching entry
                            // in enumeration order wins; with no match, -1 is sent as the ID.
                            seal = j.Value.ID;
                        }
                    }
                }
                SendGmMsg(string.Format("-huiji {0} {1} {2}", 0, seal, TestGUIData.HuiJiEXP));
            }
            TestGUIData.HuiJiUp = GUILayout.TextField(TestGUIData.HuiJiUp, 2);
            TestGUIData.HuiJiStar = GUILayout.TextField(TestGUIData.HuiJiStar, 2);
            TestGUIData.HuiJiEXP = GUILayout.TextField(TestGUIData.HuiJiEXP, 7);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();

            // The button label cycles through yaosai by yaosaiE % 4, so yaosai must hold at least
            // four names.
            if (GUILayout.Button(yaosai[(yaosaiE % 4)], GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                yaosaiE++;
            }
            TestGUIData.yaosaiLevel = GUILayout.TextField(TestGUIData.yaosaiLevel, 5);
            if (GUILayout.Button("upgrade", GUILayout.MaxWidth(Screen.width / 100 * 7), GUILayout.MinWidth(Screen.width / 100 * 7)))
            {
                // One -upBuildLev is sent per requested level, for building (yaosaiE % 4) + 1.
                // Typing 3 with yaosaiE at 0 sends three commands for building 1.
                for (int i = 0; i < toint32(TestGUIData.yaosaiLevel); i++)
                {
                    SendGmMsg(string.Format("-upBuildLev {0}", (yaosaiE % 4) + 1));
                }
            }
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();

            if (GUILayout.Button("Relic", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // 0 sends the whole 4 by 6 grid with level 0, which is 24 commands in one click.
                if (toint32(TestGUIData.shengwuLevel) == 0)
                {
                    for (int n = 1; n <= 4; ++n)
                    {
                        for (int t = 1; t <= 6; ++t)
                        {
                            SendGmMsg(string.Format("-holyitemlvup {0} {1} 0", n, t));
                        }
                    }
                }
                else
                {
                    // Other values are sent in chunks of 9. A chunk starting at i uses i / 54 + 1
                    // and (i / 9) % 6 + 1 as its first two arguments. Example for 20: i = 1 sends
                    // 1 1 9, i = 10 sends 1 2 9, and i = 19 sends 1 3 2 (20 - 19 + 1), for 20 in
                    // total.
                    for (int i = 1; i <= toint32(TestGUIData.shengwuLevel); i += 9)
                    {
                        if (i + 9 <= toint32(TestGUIData.shengwuLevel))
                        {
                            SendGmMsg(string.Format("-holyitemlvup {0} {1} 9", i / 54 + 1, (i / 9) % 6 + 1));
                        }
                        else
                        {
                            SendGmMsg(string.Format("-holyitemlvup {0} {1} {2}", i / 54 + 1, (i / 9) % 6 + 1, toint32(TestGUIData.shengwuLevel) - i + 1));
                        }
                    }
                }
            }
            TestGUIData.shengwuLevel = GUILayout.TextField(TestGUIData.shengwuLevel, 5);
            
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Holy level", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Holy level and holy material share the same three fields, so values typed on one
                // row appear on the other. The material row allows up to 20 characters in its last
                // box.
                SendGmMsg(string.Format("-holyitemlvup {0} {1} {2}", TestGUIData.shengwuid, TestGUIData.bujianid, TestGUIData.bujianlevel));
            }
            TestGUIData.shengwuid = GUILayout.TextField(TestGUIData.shengwuid, 5);
            TestGUIData.bujianid = GUILayout.TextField(TestGUIData.bujianid, 5);
            TestGUIData.bujianlevel = GUILayout.TextField(TestGUIData.bujianlevel, 5);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();

            if (GUILayout.Button("Holy material", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                SendGmMsg(string.Format("-addholypart {0} {1} {2}", TestGUIData.shengwuid, TestGUIData.bujianid, TestGUIData.bujianlevel));
            }
            TestGUIData.shengwuid = GUILayout.TextField(TestGUIData.shengwuid, 5);
            TestGUIData.bujianid = GUILayout.TextField(TestGUIData.bujianid, 5);
            TestGUIData.bujianlevel = GUILayout.TextField(TestGUIData.bujianlevel, 20);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Number of renaming", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // The role is given by RoleID turned into text.
                string str = string.Format("-setfreemodname {0} {1}", Global.Data.roleData.RoleID + "", TestGUIData.freemodname);
                SendGmMsg(str);
            }
            TestGUIData.freemodname = GUILayout.TextField(TestGUIData.freemodname, 5);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Wan Mota", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-setwanmota {0}", TestGUIData.wanmota);
                SendGmMsg(str);
            }
            TestGUIData.wanmota = GUILayout.TextField(TestGUIData.wanmota, 5);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("King of PK", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                string str = string.Format("-pkking {0}", TestGUIData.pkking);
                SendGmMsg(str);
            }
            TestGUIData.pkking = GUILayout.TextField(TestGUIData.pkking, 15);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Guild level", GUILayout.MaxWidth(Screen.width / 100 * 9), GUILayout.MinWidth(Screen.width / 100 * 9)))
            {
                string str = string.Format("-setbanglevel {0}", TestGUIData.SetBangLevel);
                SendGmMsg(str);
            }
            TestGUIData.SetBangLevel = GUILayout.TextField(TestGUIData.SetBangLevel, 5);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Legion mission", GUILayout.MaxWidth(Screen.width / 100 * 9), GUILayout.MinWidth(Screen.width / 100 * 9)))
            {
                string str = string.Format("-juntuantask {0} {1}", TestGUIData.JTTaskID, TestGUIData.JTTaskJF);
                SendGmMsg(str);
            }
            TestGUIData.JTTaskID = GUILayout.TextField(TestGUIData.JTTaskID, 5);
            TestGUIData.JTTaskJF = GUILayout.TextField(TestGUIData.JTTaskJF, 5);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Lord of Roland", GUILayout.MaxWidth(Screen.width / 100 * 9), GUILayout.MinWidth(Screen.width / 100 * 9)))
            {
                // luolan is shared with the holy domain row below, which sends it after citybh.
                string str = string.Format("-testdata 3 {0}", TestGUIData.luolan);
                SendGmMsg(str);
            }
            TestGUIData.luolan = GUILayout.TextField(TestGUIData.luolan, 15);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Holy domain lord", GUILayout.MaxWidth(Screen.width / 100 * 9), GUILayout.MinWidth(Screen.width / 100 * 9)))
            {
                string str = string.Format("-setcitybh {0} {1}", TestGUIData.citybh, TestGUIData.luolan);
                SendGmMsg(str);
            }
            TestGUIData.citybh = GUILayout.TextField(TestGUIData.citybh, 5);
            TestGUIData.luolan = GUILayout.TextField(TestGUIData.luolan, 15);
            GUILayout.EndHorizontal();
            spacing(3);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Legion territory", GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15)))
            {
                // Two values, each up to 15 characters, are sent after the fixed 5.
                string str = string.Format("-caiji 5 {0} {1}", TestGUIData.lingdi, TestGUIData.lingdioff);
                SendGmMsg(str);
            }
            TestGUIData.lingdi = GUILayout.TextField(TestGUIData.lingdi, 15);
            TestGUIData.lingdioff = GUILayout.TextField(TestGUIData.lingdioff, 15);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.EndScrollView();

            GUILayout.EndArea();

            spacing(3);
        }

        // Tab 13 shows either the help text or the protocol tools, time controls, debug toggles
        // and maintenance buttons, chosen by openhelp.
        if (PanelIndex == 13)
        {
            if (openhelp)
            {
                GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 15,
                Screen.width / 100 * 40, Screen.height / 100 * 95));
                // In both views the help button flips openhelp, so it switches between the two.
                if (GUILayout.Button("Agreement help"))
                {
                    if (openhelp)
                        openhelp = false;
                    else
                        openhelp = true;
                }
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 30,
                Screen.width / 100 * 70, Screen.height / 100 * 95));
                GUI.color = Color.green;
                GUILayout.Label("First, send a protocol string");
                GUI.color = Color.white;
                spacing(2);
                GUILayout.Label("1、Fill in the first box cmd，For the following");
                spacing(1);
                GUILayout.Label("    Such as：CMD_SPR_MOYU_BOSSCOUT = 1907，fill 1907");
                spacing(2);
                GUILayout.Label("2、The second grid is the transmitted data.，Search in the TCPGame class CMD_SPR_MOYU_BOSSCOUT Reference can be found");
                spacing(1);
                GUILayout.Label("    Such as：strcmd = StringUtil.substitute({0}:{1}:{2}, CurrentSession.RoleID, dbID, state);");
                spacing(1);
                GUILayout.Label("    To fill the corresponding three parameters，Separated by commas. If the data is RoleID，Fill in the corresponding location r 。The second one：r,100203,1");
                spacing(1);

                GUI.color = Color.green;
                GUILayout.Label("Second, the agreement");
                GUI.color = Color.white;
                spacing(2);
                GUILayout.Label("1、The same agreement is in cmd，The two grids are filled in according to the received data format, and the commas are separated.");
                spacing(3);
                GUI.color = Color.green;
                GUILayout.Label("3、Data structure protocol. Click to parse and get the data in the data structure.");
                GUI.color = Color.white;
                spacing(2);
                GUILayout.Label("1、The first cell is a namespace. If it is not parsed, you can check whether the namespace is correct with the technology.");
                spacing(2);
                GUILayout.Label("2、The second grid is the data structure. You can find the technical documentation.");
                spacing(2);
                GUILayout.Label("3、After parsing, fill in the correct value, fill in the cmd in the send, click to send");
                GUILayout.EndArea();
            }
            else
            {
                GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 15,
                            Screen.width / 100 * 40, Screen.height / 100 * 85));
                scrollPosition = GUILayout.BeginScrollView(scrollPosition);

                if (GUILayout.Button("Agreement help"))
                {
                    if (openhelp)
                        openhelp = false;
                    else
                        openhelp = true;
                }
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                // "Receiving agreement" passes a message straight to the local network handler, as
                // though it had arrived from the server. The command ID comes from receiveCmd and
                // the fields come from receiveFields, split on commas.
                if (GUILayout.Button("Receiving agreement"))
                {
                    //接协议
                    string str = TestGUIData.receiveFields;
                    // Fields are split on commas, and a field that is exactly one space is
                    // cleared, so "5, ,7" becomes "5", "", "7". Spaces elsewhere are kept.
                    string[] allargs = str.Split(',');
                    for (int j = 0; j < allargs.Length; j++)
                    {
                        if (allargs[j].Equals(" "))
                            allargs[j] = string.Empty;
                    }
                    MUSocketConnectEventArgs packet = new MUSocketConnectEventArgs();
                    // CmdID comes from the receive box through toint32. The packet goes to
                    // GlobalPlayZone.ProcessNetCommand on the client, and nothing is sent to the
                    // server.
                    packet.CmdID = toint32(TestGUIData.receiveCmd);
                    packet.fields = allargs;
                    GlobalPlayZone.ProcessNetCommand(packet);
                }
                TestGUIData.receiveCmd = GUILayout.TextField(TestGUIData.receiveCmd, 20);
                TestGUIData.receiveFields = GUILayout.TextField(TestGUIData.receiveFields, 200);
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Agreement"))
                {
                    //发协议
                    string str = TestGUIData.strcmd;
                    string cmdstr = string.Empty;
                    // Each "r" field becomes the role ID, and the fields are joined with ':'. With
                    // RoleID 12345, "r,100203,1" becomes "12345:100203:1". An empty box sends an
                    // empty string under the command ID.
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] allargs = str.Split(',');
                        for (int j = 0; j < allargs.Length; j++)
                        {
                            if (allargs[j].Equals("r"))
                                allargs[j] = string.Empty + Global.Data.roleData.RoleID;
                        }
                        cmdstr = string.Join(":", allargs);
                    }
                    // The packet is built from the client's pool with the command ID from the cmd
                    // box, which the structure sender below also uses.
                    Game.GameClient.SendData(TCPOutPacket.MakeTCPOutPacket(Game.GameClient.OutPacketPool, cmdstr
                        , toint32(TestGUIData.cmd)));
                }
                TestGUIData.cmd = GUILayout.TextField(TestGUIData.cmd, 20);
                TestGUIData.strcmd = GUILayout.TextField(TestGUIData.strcmd, 200);
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Analysis"))
                {
                    //解析协议
                    Assembly assembly = Assembly.Load("Assembly-CSharp-firstpass");
                    TestGUIData.type = assembly.GetType(TestGUIData.nameSpace + TestGUIData.typeName);
                    if (TestGUIData.type == null)
                    {
                        TestGUIData.type = assembly.GetType(TestGUIData.typeName);
                    }
                    // If neither lookup finds the type, CreateInstance is given null and throws,
                    // leaving obj, fields and value from the previous analysis. A class type found
                    // here needs a public parameterless constructor.
                    TestGUIData.obj = Activator.CreateInstance(TestGUIData.type);
                    TestGUIData.fields = TestGUIData.type.GetFields();
                    // value holds one text per public field from GetFields, each starting as "0".
                    // They are edited in the rows below and parsed on send.
                    TestGUIData.value = new string[TestGUIData.fields.Length];
                    for (int i = 0; i < TestGUIData.fields.Length; ++i)
                        TestGUIData.value[i] = "0";
                }
                // The namespace and type boxes are read only by the Analysis button.
                TestGUIData.nameSpace = GUILayout.TextField(TestGUIData.nameSpace, 200);
                TestGUIData.typeName = GUILayout.TextField(TestGUIData.typeName, 200);
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                if (TestGUIData.fields != null)
                    for (int i = 0; i < TestGUIData.fields.Length; ++i)
                    {
                        GUILayout.BeginHorizontal();
                        GUILayout.TextField(string.Format("variable:{0}", TestGUIData.fields[i].Name)
                            , GUILayout.MaxWidth(Screen.width / 100 * 20), GUILayout.MinWidth(Screen.width / 100 * 20));
                        // Each field row shows the field's name and an editable value of up to 20
                        // characters, with its type underneath.
                        TestGUIData.value[i] = GUILayout.TextField(TestGUIData.value[i], 20);
                        GUILayout.EndHorizontal();
                        GUILayout.BeginHorizontal();
                        GUILayout.Label(string.Format("Types of:{0}", TestGUIData.fields[i].FieldType)
                            , GUILayout.MaxWidth(Screen.width / 100 * 20), GUILayout.MinWidth(Screen.width / 100 * 20));
                        GUILayout.EndHorizontal();
                    }
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                // GUILayout.Button is evaluated first, so the button is drawn on every event; the
                // obj check only ignores clicks made before any analysis.
                if (GUILayout.Button("send") && TestGUIData.obj != null)
                {
                    if (TestGUIData.fields != null)
                        for (int i = 0; i < TestGUIData.fields.Length; ++i)
                        {
                            if (TestGUIData.fields[i] == null)
                            {
                                Debug.LogError("Null value！");
                                ++i;
                                break;
                            }
                            // The field type is matched by its full name text and the value is
                            // parsed to fit. A value that does not parse throws and nothing is
                            // sent. Types not listed keep the value the instance was created with.
                            // Boolean.Parse accepts only "true" or "false" in any case, so boolean
                            // fields must be changed from the default "0".
                            if (TestGUIData.fields[i].FieldType.ToString() == "System.Int16")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Int16.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Int32")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Int32.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Int64")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Int64.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Double")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Double.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.UInt16")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, UInt16.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.String")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, TestGUIData.value[i]);
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Boolean")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Boolean.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Byte")
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, Byte.Parse(TestGUIData.value[i]));
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Byte[]")
                            {
                                // Text is turned into bytes with Encoding.Default, which depends
                                // on the platform.
                                byte[] tempBytes = Encoding.Default.GetBytes(TestGUIData.value[i]);
                                TestGUIData.fields[i].SetValue(TestGUIData.obj
                                    , tempBytes);
                            }
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Collections.Generic.List`1[System.Int32]")
                            {
                                // Lists are typed as comma-separated numbers, so "1,2,3" gives
                                // three items; an empty box fails to parse.
                                string[] st = TestGUIData.value[i].Split(',');
                                var list = new List<int>();
                                for (int n = 0; n < st.Length; n++)
                                {
                                    list.Add(int.Parse(st[n]));
                                }
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, list);
                            }
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Collections.Generic.List`1[System.Int64]")
                            {
                                string[] st = TestGUIData.value[i].Split(',');
                                var list = new List<Int64>();
                                for (int n = 0; n < st.Length; n++)
                                {
                                    list.Add(Int64.Parse(st[n]));
                                }
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, list);
                            }
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Collections.Generic.List`1[System.UInt16]")
                            {
                                string[] st = TestGUIData.value[i].Split(',');
                                var list = new List<UInt16>();
                                for (int n = 0; n < st.Length; n++)
                                {
                                    list.Add(UInt16.Parse(st[n]));
                                }
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, list);
                            }
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Collections.Generic.Dictionary`2[System.Int32,System.Int32]")
                            {
                                // Dictionaries are typed as pairs joined by '|', each pair written
                                // "key,value", so "1,10|2,20" gives {1: 10, 2: 20}. A repeated key
                                // makes Add throw.
                                string[] st = TestGUIData.value[i].Split('|');
                                var dict = new Dictionary<Int32, int>();
                                for (int n = 0; n < st.Length; n++)
                                {
                                    string[] dictct = st[n].Split(',');
                                    dict.Add(Int32.Parse(dictct[0]), Int32.Parse(dictct[1]));
                                }
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, dict);
                            }
                            else if (TestGUIData.fields[i].FieldType.ToString() == "System.Collections.Generic.Dictionary`2[System.Int64,System.Int32]")
                            {
                                string[] st = TestGUIData.value[i].Split('|');
                                var dict = new Dictionary<Int64, int>();
                                for (int n = 0; n < st.Length; n++)
                                {
                                    string[] dictct = st[n].Split(',');
                                    dict.Add(Int64.Parse(dictct[0]), Int32.Parse(dictct[1]));
                                }
                                TestGUIData.fields[i].SetValue(TestGUIData.obj, dict);
                            }
                        }
                    // The filled object is serialized with DataHelper.ObjectToBytes and sent whole
                    // as the packet body, under the command ID from the cmd box.
                    byte[] data = DataHelper.ObjectToBytes<object>(TestGUIData.obj);
                    Game.GameClient.SendData(TCPOutPacket.MakeTCPOutPacket(Game.GameClient.OutPacketPool
                        , data, 0, data.Length, toint32(TestGUIData.cmd)));
                }
                // The cmd box is drawn again here and edits the same field as the one beside the
                // string sender.
                TestGUIData.cmd = GUILayout.TextField(TestGUIData.cmd, 20);

                GUILayout.EndHorizontal();
                GUILayout.Label("");

                GUILayout.EndScrollView();
                GUILayout.EndArea();

                GUILayout.BeginArea(new Rect(Screen.width / 100 * 45, Screen.height / 100 * 15,
                    Screen.width / 100 * 52, Screen.height / 100 * 50));
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Client/server time difference [minutes][value]"))
                {
                    // An empty or "0" difference asks Game to resync time with the server.
                    // Otherwise the number is added to TimeManager.LocalTimeSubServerTime in
                    // 100-nanosecond ticks. With "1" in the first box it counts minutes, so 5 adds
                    // 5 * 60 * 10000000 = 3000000000 ticks; any other value counts seconds, so 5
                    // adds 50000000.
                    if (TestGUIData.ClienLocalTimeSubServerTime == string.Empty ||
                        TestGUIData.ClienLocalTimeSubServerTime == "0")
                    {
                        Game.TimeSynchronizationByClient();
                    }
                    else
                    {
                        // The converted value is held in an Int64 before the multiplication, so
                        // large minute values do not overflow.
                        Int64 differenceTime = Global.SafeConvertToInt32(TestGUIData.ClienLocalTimeSubServerTime);
                        if (TestGUIData.ClienLocalTimeSubServerTimeMinus == "1")
                        {
                            Int64 tempDifferenceTime = SolraViaEngine.GameEngine.Network.Tools.TimeManager.LocalTimeSubServerTime + (differenceTime * 60 * 10000000);
                            Global.SetLocalTimeSubServerTime(tempDifferenceTime);
                        }
                        else
                        {
                            Int64 tempDifferenceTime = SolraViaEngine.GameEngine.Network.Tools.TimeManager.LocalTimeSubServerTime + (differenceTime * 10000000);
                            Global.SetLocalTimeSubServerTime(tempDifferenceTime);
                        }
                    }
                }
                TestGUIData.ClienLocalTimeSubServerTimeMinus = GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTimeMinus, 1);
                TestGUIData.ClienLocalTimeSubServerTime = GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTime, 10);
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                var serverTime = Global.GetCorrectDateTime();
                if (GUILayout.Button("Set time:" + serverTime.ToString("yyyy-MM-dd HH:mm:ss")))
                {
                    // Colons in the typed time are replaced with the full-width '：' before
                    // sending, so "12:30:00" goes out as "12：30：00". The cross-server row does the
                    // same.
                    string str = string.Format("-testproc 1000 {0}", TestGUIData.ServerTime).Replace(':', '：');
                    SendGmMsg(str);
                    off();
                }
                // The time box has no length cap.
                TestGUIData.ServerTime = GUILayout.TextField(TestGUIData.ServerTime);
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                // The cross-server time box is drawn before its button.
                TestGUIData.KuafuTime = GUILayout.TextField(TestGUIData.KuafuTime);
                if (GUILayout.Button(Global.GetLang("Setting time includes cross-service")))
                {
                    string str = string.Format("-settime 0 {0}", TestGUIData.KuafuTime).Replace(':', '：');
                    SendGmMsg(str);
                    // This row hides the menu by setting showMenu directly instead of calling off.
                    // The visibility check picks up the change on the next event.
                    showMenu = false;
                }
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                // Each time row sends its own box under a fixed -config key and closes the menu.
                if (GUILayout.Button("Compensation time"))
                {
                    string str = string.Format("-config buchangtime {0}", TestGUIData.buchangTime);
                    SendGmMsg(str);
                    off();
                }
                TestGUIData.buchangTime = GUILayout.TextField(TestGUIData.buchangTime, 20);
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Opening time"))
                {
                    string str = string.Format("-config kaifutime {0}", TestGUIData.hefuTime);
                    SendGmMsg(str);
                    off();
                }
                TestGUIData.hefuTime = GUILayout.TextField(TestGUIData.hefuTime, 20);
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Service time"))
                {
                    string str = string.Format("-config hefutime {0}", TestGUIData.huodongTime);
                    SendGmMsg(str);
                    off();
                }
                TestGUIData.huodongTime = GUILayout.TextField(TestGUIData.huodongTime, 20);
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                GUI.color = Color.green;
                if (GUILayout.Button("Activity time"))
                {
                    string str = string.Format("-config jieristartday {0}", TestGUIData.xinfuTime);
                    SendGmMsg(str);
                    off();
                }
                GUI.color = Color.white;
                TestGUIData.xinfuTime = GUILayout.TextField(TestGUIData.xinfuTime, 20);
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(Screen.width / 100 * 45, Screen.height / 100 * 65,
                    Screen.width / 100 * 20, Screen.height / 100 * 36));
                scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);
                GUILayout.BeginHorizontal();
                // The first four toggles edit the same flags as the toggles on paged view 3, so a
                // change in either place shows in both. The obstacle and view-range flags from
                // TestGUIData also feed the overlay refresh near the top of OnGUI.
                DebugInfo.Instance.ShowZhangAiWu = GUILayout.Toggle(DebugInfo.Instance.ShowZhangAiWu, "Showing obstacles", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                DebugInfo.Instance.ShowAnQuanQu = GUILayout.Toggle(DebugInfo.Instance.ShowAnQuanQu, "Display security zone", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                TestGUIData.ShowZuDang = GUILayout.Toggle(TestGUIData.ShowZuDang, "Showing obstacles 2", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                spacing(3);

                

                GUILayout.BeginHorizontal();
                TestGUIData.ShowViewRange = GUILayout.Toggle(TestGUIData.ShowViewRange, "Display visual range", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                // These global flags are written directly by the toggles.
                Global.g_bIsYaoQingCeShi = GUILayout.Toggle(Global.g_bIsYaoQingCeShi, "Invitation to beta", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                spacing(3);

                GUILayout.BeginHorizontal();
                Global.g_bIsTipsShowCuiHuiBtn = GUILayout.Toggle(Global.g_bIsTipsShowCuiHuiBtn, "Tip destroy", GUILayout.MaxWidth(Screen.width / 100 * 15));
                GUILayout.EndHorizontal();
                GUILayout.EndScrollView();

                GUILayout.EndArea();

                GUILayout.BeginArea(new Rect(Screen.width / 100 * 68, Screen.height / 100 * 65,
                    Screen.width / 100 * 30, Screen.height / 100 * 36));
                scrollPosition3 = GUILayout.BeginScrollView(scrollPosition3);
                spacing(10);
                GUILayout.BeginHorizontal();
                GUI.color = Color.magenta;
                if (GUILayout.Button("Broken line reconnection"))
                {
                    // Game.PingTimeOut is called and the menu is closed.
                    Game.PingTimeOut();

                    off();
                }
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                GUI.color = Color.green;
                if (GUILayout.Button("Hotter"))
                {
                    SendGmMsg(string.Format("-reloadall"));
                }
                GUI.color = Color.white;
                GUILayout.EndHorizontal();

                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Show/hide FPS"))
                {
                    // FPSCounter is looked up on the main camera on each click, and its enabled
                    // flag is flipped when it is present.
                    FPSCounter bak = Global.MainCamera.GetComponent<FPSCounter>();
                    if (null != bak)
                    {
                        bak.enabled = !bak.enabled;
                    }
                }
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Clear client cache"))
                {
                    // Caching.CleanCache clears Unity's local cache of downloaded asset bundles.
                    Caching.CleanCache();
                }
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Number of online players"))
                {
                    SendGmMsg(string.Format("-info"));
                }
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                // Both buttons share a label; the first sends -info and this one sends -info2.
                if (GUILayout.Button("Number of online players"))
                {
                    SendGmMsg(string.Format("-info2"));
                }
                GUILayout.EndHorizontal();
                GUILayout.Label("");
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Brush ranking"))
                {
                    SendGmMsg(string.Format("-reloadph"));
                }
                GUILayout.EndHorizontal();

                GUILayout.EndScrollView();
                GUILayout.EndArea();
            }
        }

        // Tab 14 shows the property table: a header row of propertyName entries and, for each
        // title, a toggle that expands its values.
        if (PanelIndex == 14)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 13,
                Screen.width / 100 * 96, Screen.height / 100 * 85));
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Refresh", GUILayout.MaxWidth(Screen.width / 100 * 10)))
            {
                SendGmMsg(string.Format("-showprops {0}", GetFormatRoleName(Global.Data.roleData)));
            }
            // The name search scans propertyName from index 4 for names containing pname. A hit at
            // index i writes i - 4 into pname and scrolls to column i - 3. Example at maxW 614: a
            // hit at 10 gives pname "6" and a scroll x of (153 + 10) * 7 = 1141.
            if (GUILayout.Button("Role search (name)", GUILayout.MaxWidth(Screen.width / 100 * 10)))
            {
                int i = 0;
                // Fewer than five names leaves nothing to search from index 4, so the return
                // closes the row and area and restores the font size first.
                if (propertyName.Length < 5) { GUILayout.EndHorizontal(); GUILayout.EndArea(); guiStyle.fontSize = save_fontsize; return; }
                for (i = 4; i < propertyName.Length; i++)
                {
                    if (propertyName[i].IndexOf(TestGUIData.pname) != -1)
                    {
                        TestGUIData.pname = (i - 4) + "";
                        scrollPosition.x = (maxW / 4 + 10) * (i - 3);
                    }
                }
            }
            if (GUILayout.Button("search for(ID)", GUILayout.MaxWidth(Screen.width / 100 * 10)))
            {
                if (propertyName.Length < 5) { GUILayout.EndHorizontal(); GUILayout.EndArea(); guiStyle.fontSize = save_fontsize; return; }
                // The ID search scrolls straight to column pname; pname 6 at maxW 614 gives an x
                // of 978.
                if (toint32(TestGUIData.pname) < propertyName.Length)
                {
                    scrollPosition.x = (maxW / 4 + 10) * toint32(TestGUIData.pname);
                }
            }
            TestGUIData.pname = GUILayout.TextField(TestGUIData.pname, 20, GUILayout.MaxWidth(Screen.width / 100 * 20));
            GUILayout.EndHorizontal();
            // show is recreated when the title count changes, which collapses every row.
            if (show == null || show.Length != TestGUIData.Props_Titles.Count)
            {
                show = new bool[TestGUIData.Props_Titles.Count];
            }
            // The table needs titles, values and more than five names; until then only the search
            // row is drawn.
            if (TestGUIData.Props_Titles.Count > 0 && TestGUIData.Props_VArray.Count > 0 && propertyName.Length > 5)
            {
                scrollPosition = GUILayout.BeginScrollView(scrollPosition);
                GUILayout.BeginHorizontal();

                // Show all follows the first row: if row 0 is expanded it collapses every row,
                // otherwise it expands every row.
                if (GUILayout.Button("Show all", GUILayout.MinWidth(maxW * 2 / 3 + 40), GUILayout.MaxWidth(maxW * 2 / 3 + 40)))
                {
                    if (show[0])
                    {
                        for (int k = 0; k < show.Length; k++)
                        {
                            show[k] = false;
                        }
                    }
                    else
                    {
                        for (int k = 0; k < show.Length; k++)
                        {
                            show[k] = true;
                        }
                    }
                }
                // Header cells come from propertyName starting at index 4. The cell at pname + 4
                // is green, the same offset the searches write, and indexes past the name list get
                // an empty cell.
                for (int i = 4; i < TestGUIData.Props_VArray[0].Length; i++)
                {
                    string str1 = string.Empty;
                    if (i < propertyName.Length)
                    {
                        if (toint32(TestGUIData.pname) + 4 == i)
                        {
                            GUI.color = Color.green;
                        }
                        else
                            GUI.color = Color.white;
                        str1 = propertyName[i];
                    }
                    GUILayout.TextArea(str1, GUILayout.MinWidth(maxW / 4 + 10), GUILayout.MaxWidth(maxW / 4 + 10));
                }
                GUILayout.EndHorizontal();
                for (int i = 0; i < TestGUIData.Props_Titles.Count; i++)
                {
                    GUILayout.BeginHorizontal();
                    GUILayout.TextArea(TestGUIData.Props_Titles[i], GUILayout.MinWidth(maxW * 2 / 3 + 35), GUILayout.MaxWidth(maxW * 2 / 3 + 35));
                    // Each row's toggle is also written to TestGUIData.Props_Show, which ends up
                    // holding the last row's state. Paged view 3 uses that flag to choose between
                    // its two views.
                    TestGUIData.Props_Show = GUILayout.Toggle(show[i], string.Empty);
                    show[i] = TestGUIData.Props_Show;
                    if (show[i])
                    {
                        for (int j = 0; j < TestGUIData.Props_VArray[i].Length; j++)
                        {
                            // Non-zero values are green, and "0.#####" keeps up to five decimals,
                            // so 1.5 shows as 1.5 and 0.1234567 as 0.12346.
                            if (TestGUIData.Props_VArray[i][j] != 0)
                            {
                                GUI.color = Color.green;
                            }
                            GUILayout.TextArea(TestGUIData.Props_VArray[i][j].ToString("0.#####"), GUILayout.MinWidth(maxW / 4 + 10), GUILayout.MaxWidth(maxW / 4 + 10));
                            GUI.color = Color.white;
                        }
                    }
                    GUILayout.EndHorizontal();
                }
                GUILayout.EndScrollView();
            }
            GUILayout.EndArea();
        }
        // Tab 15 lists one row per property name from index 5, each with a set button and a reset
        // button, plus batch buttons on the right.
        if (PanelIndex == 15)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 13,
                Screen.width / 100 * 50, Screen.height / 100 * 85));
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Role search (name)", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                int i = 0;
                if (propertyName.Length < 5) { GUILayout.EndHorizontal(); GUILayout.EndArea(); guiStyle.fontSize = save_fontsize; return; }
                for (i = 0; i < propertyName.Length; i++)
                {
                    if (propertyName[i].IndexOf(TestGUIData.pname) != -1)
                    {
                        TestGUIData.pname = (i - 4) + "";
                        // The scroll offset estimates row positions from screen height. At 1080
                        // high, Screen.height / 100 is 10, so pname 6 gives 200 + 50 * 4 + 12 =
                        // 412.
                        scrollPosition.y = (Screen.height / 100 * 20) + Screen.height / 100 * 5 * (toint32(TestGUIData.pname) - 2) + 2 * toint32(TestGUIData.pname);
                    }
                }
            }
            if (GUILayout.Button("Search (ID)", GUILayout.MaxWidth(maxW * 2 / 3 - 50)))
            {
                if (propertyName.Length < 5) { GUILayout.EndHorizontal(); GUILayout.EndArea(); guiStyle.fontSize = save_fontsize; return; }
                // The same formula is used for an ID typed directly.
                scrollPosition.y = (Screen.height / 100 * 20) + Screen.height / 100 * 5 * (toint32(TestGUIData.pname) - 2) + 2 * toint32(TestGUIData.pname);
            }
            TestGUIData.pname = GUILayout.TextField(TestGUIData.pname, 20, GUILayout.MaxWidth(maxW * 2 / 3 - 60));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 20,
        Screen.width / 100 * 50, Screen.height / 100 * 85));
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            // Row i sends i - 4, so the first row, index 5, is ID 1. Every row's box edits the
            // shared TestGUIData.pv, which the blood-percentage buttons also use, so all boxes
            // show one value.
            for (int i = 5; i < propertyName.Length; i++)
            {
                string str1 = string.Empty;
                if (i < propertyName.Length)
                {
                    str1 = propertyName[i];
                }
                GUILayout.BeginHorizontal();
                // The row at pname + 4 is green, matching the offset the searches write.
                if (toint32(TestGUIData.pname) + 4 == i)
                {
                    GUI.color = Color.green;
                }
                else
                    GUI.color = Color.white;
                if (GUILayout.Button(str1,
                    GUILayout.MaxWidth(Screen.width / 100 * 20), GUILayout.MinWidth(Screen.width / 100 * 20), GUILayout.MaxHeight(Screen.height / 100 * 5), GUILayout.MinHeight(Screen.height / 100 * 5)))
                {
                    SendGmMsg(string.Format("-dacaiji 0 {0} {1}", i - 4, TestGUIData.pv));
                }
                TestGUIData.pv = GUILayout.TextField(TestGUIData.pv, 20,
                     GUILayout.MaxWidth(Screen.width / 100 * 15), GUILayout.MinWidth(Screen.width / 100 * 15), GUILayout.MaxHeight(Screen.height / 100 * 4), GUILayout.MinHeight(Screen.height / 100 * 4));

                if (GUILayout.Button("reduction", GUILayout.MaxWidth(Screen.width / 100 * 10),
                    GUILayout.MinWidth(Screen.width / 100 * 10), GUILayout.MaxHeight(Screen.height / 100 * 5), GUILayout.MinHeight(Screen.height / 100 * 5)))
                {
                    SendGmMsg(string.Format("-testdata 0 {0} {1}", i - 4, 0));
                }

                GUILayout.EndHorizontal();
                spacing(3);
            }
            GUILayout.EndScrollView();
            GUILayout.EndArea();
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 55, Screen.height / 100 * 13,
        Screen.width / 100 * 40, Screen.height / 100 * 85));
            scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);
            // This sends the same command as F11.
            if (GUILayout.Button("Numerical test attribute"))
            {
                SendGmMsg(string.Format("-dacaiji ca"));
            }
            GUILayout.Label(" ");
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Clear temporary attributes"))
            {
                // Like the F12 shortcut and the rows, this sends i-4 for the properties from 5.
                for (int i = 5; i < propertyName.Length; i++)
                {
                    SendGmMsg(string.Format("-testdata 0 {0} {1}", i - 4, 0));
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.Label(" ");
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Percentage of blood volume"))
            {
                // Both blood-percentage buttons send pv and close the menu.
                SendGmMsg(string.Format("-dacaiji cl {0}", TestGUIData.pv));
                off();
            }
            TestGUIData.pv = GUILayout.TextField(TestGUIData.pv, 20);
            GUILayout.EndHorizontal();
            GUILayout.Label(" ");
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Full graph strange blood percentage"))
            {
                SendGmMsg(string.Format("-dacaiji al {0}", TestGUIData.pv));
                off();
            }
            TestGUIData.pv = GUILayout.TextField(TestGUIData.pv, 20);
            GUILayout.EndHorizontal();
            GUILayout.Label(" ");
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }
        // Tab 16 groups commands under version headings; as on tab 12, most rows share
        // TestGUIData.moneyValue.
        if (PanelIndex == 16)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 100 * 2, Screen.height / 100 * 13,
                                    Screen.width / 100 * 48, Screen.height / 100 * 85));
            scrollPosition2 = GUILayout.BeginScrollView(scrollPosition2);
            GUILayout.BeginHorizontal();
            GUI.color = Color.yellow;
            GUILayout.Label("-------5.0.0--------", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUI.color = Color.white;
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Elf awakening", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                string str = string.Format("-setmoney 144 {0}", TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(5);
            GUILayout.BeginHorizontal();
            GUI.color = Color.yellow;
            GUILayout.Label("-------6.0.0--------", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUI.color = Color.white;
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Activity", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                string str = string.Format("-addactivevalue {0} {1}", GetFormatRoleName(Global.Data.roleData), TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Enemy number (small retreat)", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                // These two commands take the numeric RoleID rather than the formatted name.
                string str = string.Format("-fumomoney {0} {1}", Global.Data.roleData.RoleID, TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(5);
            GUILayout.BeginHorizontal();
            GUI.color = Color.yellow;
            GUILayout.Label("-------7.0.0--------", GUILayout.MaxWidth(Screen.width / 100 * 30));
            GUI.color = Color.white;
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Rebirth mark", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                string str = string.Format("-yinjimoney {0} {1}", Global.Data.roleData.RoleID, TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Rebirth level", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                string str = string.Format("-setrebornlev {0} {1} {2}", GetFormatRoleName(Global.Data.roleData), SetCSLevel, SetCSZhuanSheng);
                SendGmMsg(str);
            }
            // SetCSZhuanSheng is drawn first but sent last.
            SetCSZhuanSheng = GUILayout.TextField(SetCSZhuanSheng, 11);
            SetCSLevel = GUILayout.TextField(SetCSLevel, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Rebirth experience limit", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                // rebornexptype % 2 + 1 gives 1 or 2; the limit and experience rows both send it
                // and share the toggle beside them.
                string str = string.Format("-addexpmax {0} {1} {2}", GetFormatRoleName(Global.Data.roleData), TestGUIData.rebornexptype % 2 + 1, TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            if (GUILayout.Button(TestGUIData.rebornexp, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10)))
            {
                TestGUIData.rebornexptype++;
                // Each click advances rebornexptype and sets the label from the new value. Going
                // from 0 to 1 gives type 2 and the label "Recycling"; the next click gives type 1
                // and "monster". Both toggle buttons change the same fields.
                if (TestGUIData.rebornexptype % 2 + 1 == 1)
                {
                    TestGUIData.rebornexp = "monster";
                }
                else
                {
                    TestGUIData.rebornexp = "Recycling";
                }
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Rebirth experience", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                string str = string.Format("-addrebornexp {0} {1} {2}", GetFormatRoleName(Global.Data.roleData), TestGUIData.rebornexptype % 2 + 1, TestGUIData.moneyValue);
                SendGmMsg(str);
            }
            if (GUILayout.Button(TestGUIData.rebornexp, GUILayout.MaxWidth(Screen.width / 100 * 10), GUILayout.MinWidth(Screen.width / 100 * 10)))
            {
                TestGUIData.rebornexptype++;
                if (TestGUIData.rebornexptype % 2 + 1 == 1)
                {
                    TestGUIData.rebornexp = "monster";
                }
                else
                {
                    TestGUIData.rebornexp = "Recycling";
                }
            }
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Privilege", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                // The first box edits SetLevelLevel but it is sent second, while
                // SetLevelZhuanSheng, the second box, is sent first. These are the same fields as
                // tab 11's level row, so values carry between the tabs. The moneyValue box on this
                // row is not part of the command.
                string str = string.Format("-specpriority {0} {1}", SetLevelZhuanSheng, SetLevelLevel);
                SendGmMsg(str);
            }

            SetLevelLevel = GUILayout.TextField(SetLevelLevel, 11);
            SetLevelZhuanSheng = GUILayout.TextField(SetLevelZhuanSheng, 11);
            TestGUIData.moneyValue = GUILayout.TextField(TestGUIData.moneyValue, 11);
            GUILayout.EndHorizontal();
            GUILayout.Label("ID of TeQuanTiaoJian.xml, number");
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Privileged cross-service", GUILayout.MaxWidth(Screen.width / 100 * 18), GUILayout.MinWidth(Screen.width / 100 * 18)))
            {
                // The cross-server privilege row sends the same two fields in the same order.
                string str = string.Format("-specprioritykf {0} {1}", SetLevelZhuanSheng, SetLevelLevel);
                SendGmMsg(str);
            }

            SetLevelLevel = GUILayout.TextField(SetLevelLevel, 11);
            SetLevelZhuanSheng = GUILayout.TextField(SetLevelZhuanSheng, 11);
            GUILayout.EndHorizontal();
            spacing(3);
            spacing(5);

            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }

        // Paged views 1 and 2 each show three columns from PanelItemlist, using list index
        // (PanelIndex - 1) * 3 + column. View 1 draws lists 0 to 2 and view 2 draws lists 3 to 5;
        // a missing list leaves its column empty.
        if (PanelIndex > 0 && PanelIndex <= 2)
        {
            for (int pi = 0; pi < 3; pi++)
            {
                int poi = (PanelIndex - 1) * 3 + pi;
                if (poi < PanelItemlist.Count)
                {
                    List<string[]> plist = PanelItemlist[poi];
                    GUILayout.BeginArea(new Rect(scrollWidth + pi * spaceW, initMenuPos,
                        maxW, maxH));
                    // PanelPositionList must have an entry for each list index, because the scroll
                    // position is read and written through it.
                    PanelPositionList[poi] = GUILayout.BeginScrollView(PanelPositionList[poi]);
                    for (int j = 0; j < plist.Count; j++)
                    {
                        string[] row = plist[j];
                        // A one-cell row is a named action: its localized text is looked up in
                        // ActionDict and the action is invoked with the row. A name not in the
                        // dictionary draws nothing.
                        if (row.Length == 1)
                        {
                            Action<string[]> func;
                            if (ActionDict.TryGetValue(Global.GetLang(row[0]), out func))
                            {
                                func.Invoke(row);
                            }
                        }
                        else
                        {
                            GUILayout.BeginHorizontal();

                            // Other rows hold a label, a format string, then arguments. The button
                            // shows the localized label, row[1] is the format, and cells from
                            // index 2 fill {0}, {1} and onward. GetLang is applied before each
                            // text box, so the stored cell becomes the localized text once drawn.
                            bool isButtonDown = GUILayout.Button(Global.GetLang(row[0]));
                            for (int i = 2; i < row.Length; i++)
                            {
                                // Cells that start with '%' are placeholders for the role name and
                                // get no text box. All other cells are editable, and what is typed
                                // is written back into the row, so edits stay until the list is
                                // rebuilt.
                                if (!row[i].StartsWith('%'))
                                    row[i] = GUILayout.TextField(Global.GetLang(row[i]), 11);
                            }
                            if (isButtonDown)
                            {
                                // Example: a row {"Add", "-addexp {0} {1}", "%n", "100"} sends
                                // "-addexp", the formatted role name, then 100. string.Format
                                // ignores extra cells but throws when there are fewer cells than
                                // placeholders.
                                object[] prefixArgs = new object[row.Length - 2];
                                for (int k = 2; k < row.Length; k++)
                                {
                                    if (row[k].StartsWith('%'))
                                        prefixArgs[k - 2] = GetFormatRoleName(Global.Data.roleData);
                                    else
                                        prefixArgs[k - 2] = row[k];
                                }
                                string cmd = string.Format(row[1], prefixArgs);
                                SendGmMsg(cmd);
                            }
                            GUILayout.EndHorizontal();
                        }
                    }
                    GUILayout.EndScrollView();
                    GUILayout.EndArea();
                }
            }
        }
        else if (PanelIndex == 3 && !TestGUIData.Props_Show)
        {
            // Turning the toggle on sends -showprops once, and from the next event the branch
            // below, the properties view, is drawn instead.
            bool oldProps_Show = TestGUIData.Props_Show;
            TestGUIData.Props_Show = GUILayout.Toggle(oldProps_Show, "Display role properties");
            if (TestGUIData.Props_Show != oldProps_Show && TestGUIData.Props_Show)
            {
                SendGmMsg(string.Format("-showprops {0}", GetFormatRoleName(Global.Data.roleData)));
            }
            GUILayout.BeginArea(new Rect(scrollWidth, initMenuPos, maxW * 3, maxH));
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            // When no DebugInfo instance exists, a GameObject named DebugInfo with a DebugInfo
            // component is created before the toggles read DebugInfo.Instance.
            if (DebugInfo.Instance == null)
            {
                GameObject go = new GameObject("DebugInfo");
                go.AddComponent<DebugInfo>();
            }
            GUILayout.BeginHorizontal();
            DebugInfo.Instance.ShowZhangAiWu = GUILayout.Toggle(DebugInfo.Instance.ShowZhangAiWu, "Showing obstacles");
            DebugInfo.Instance.ShowAnQuanQu = GUILayout.Toggle(DebugInfo.Instance.ShowAnQuanQu, "Display security zone");
            TestGUIData.ShowZuDang = GUILayout.Toggle(TestGUIData.ShowZuDang, "Showing obstacles 2");
            TestGUIData.ShowViewRange = GUILayout.Toggle(TestGUIData.ShowViewRange, "Display visual range");
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            Global.g_bIsYaoQingCeShi = GUILayout.Toggle(Global.g_bIsYaoQingCeShi, "Invitation to beta");
            Global.g_bIsTipsShowCuiHuiBtn = GUILayout.Toggle(Global.g_bIsTipsShowCuiHuiBtn, "Tip destroy");
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            // The command box is sent to SendGmMsg as typed, and the results are read from
            // TestGUIData.ServerCommandResultList.
            TestGUIData.CommandString = GUILayout.TextField(TestGUIData.CommandString);
            if (GUILayout.Button("Excuting an order"))
            {
                SendGmMsg(TestGUIData.CommandString);
            }
            string txt = string.Empty;
            if (TestGUIData.ServerCommandResultList.Count > 0)
            {
                // When there are five or more results, the newest five are shown newest first.
                // Older entries are removed once the text is built, which keeps the list at about
                // five.
                if (TestGUIData.ServerCommandResultList.Count >= 5)
                {
                    for (int i = TestGUIData.ServerCommandResultList.Count - 1; i >= TestGUIData.ServerCommandResultList.Count - 5; i--)
                    {
                        // Each result adds its command and its result text on separate lines,
                        // newest first.
                        txt += TestGUIData.ServerCommandResultList[i].Cmd + "\r\n";
                        txt += TestGUIData.ServerCommandResultList[i].ResultString + "\r\n";
                    }
                    for (int j = 0; j < TestGUIData.ServerCommandResultList.Count - 5; j++)
                    {
                        TestGUIData.ServerCommandResultList.Remove(TestGUIData.ServerCommandResultList[j]);
                    }
                }
                else
                {
                    for (int i = TestGUIData.ServerCommandResultList.Count - 1; i >= 0; i--)
                    {
                        txt += TestGUIData.ServerCommandResultList[i].Cmd + "\r\n";
                        txt += TestGUIData.ServerCommandResultList[i].ResultString + "\r\n";
                    }
                }
            }
            if (GUILayout.Button("Copy result"))
            {
                // A TextEditor puts txt on the system clipboard by selecting all of it and
                // copying.
                TextEditor TE = new TextEditor();
                TE.content = new GUIContent(txt);
                TE.SelectAll();
                TE.Copy();
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label(txt);
            GUILayout.EndHorizontal();

            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }
        else if (PanelIndex == 3 && TestGUIData.Props_Show)
        {
            // Unticking here returns page 3 to the tools view on the next event.
            TestGUIData.Props_Show = GUILayout.Toggle(TestGUIData.Props_Show, "Display role properties");
            if (show == null || show.Length != TestGUIData.Props_Titles.Count)
            {
                show = new bool[TestGUIData.Props_Titles.Count];
            }
            // The title columns are maxW * 0.52 wide, about 319 pixels at maxW 614.
            float Magnification = 0.52f;
            GUILayout.BeginHorizontal();
            GUILayout.BeginVertical(GUILayout.ExpandWidth(true));
            // A title column is drawn on the left, and another is drawn at the right end of each
            // row; both are labelled source.
            GUILayout.TextArea("source\r\n_", GUILayout.Width(maxW * Magnification));
            for (int i = 0; i < TestGUIData.Props_Titles.Count; i++)
            {
                GUILayout.TextArea(TestGUIData.Props_Titles[i], GUILayout.Width(maxW * Magnification));
            }
            GUILayout.EndVertical();
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            float chang = 1.06f;//t左右调显示属性列表长度
            if (TestGUIData.Props_Titles.Count > 0 && TestGUIData.Props_VArray.Count > 0)
            {
                GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true));
                // Column headers come from ExtPropIndexes.ExtPropIndexChineseNames, maxW / 4 wide
                // each, and are blank past the end of that list.
                for (int i = 0; i < TestGUIData.Props_VArray[0].Length; i++)
                {
                    string str1 = string.Empty;
                    if (i < ExtPropIndexes.ExtPropIndexChineseNames.Length)
                    {
                        str1 = ExtPropIndexes.ExtPropIndexChineseNames[i];
                    }

                    GUILayout.TextArea(str1,
                        GUILayout.Width(maxW / 4));
                }
                GUILayout.TextArea("source",
            GUILayout.Width(maxW * Magnification));
                GUILayout.EndHorizontal();
                for (int i = 0; i < TestGUIData.Props_Titles.Count; i++)
                {
                    GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true));
                    for (int j = 0; j < TestGUIData.Props_VArray[i].Length; j++)
                    {
                        int jiange=maxW / 4;
                        int jie=j;
                        // Zero cells after a cell are merged into it: the loop skips each
                        // following zero and widens the cell by maxW / 4 * 1.06. At maxW 614, a
                        // row 5, 0, 0, 7 draws 5 at 153 + 162 + 162 = 477 pixels, then 7 at 153. A
                        // zero at the start of a row is drawn as its own cell, with any zeros
                        // after it merged in.
                        while (j+1<TestGUIData.Props_VArray[i].Length&&(Math.Abs(TestGUIData.Props_VArray[i][j + 1]) < float.Epsilon))
                        {
                            j++;
                            jiange+=(int)(maxW / 4*chang);
                        }
                        GUILayout.TextArea(TestGUIData.Props_VArray[i][jie].ToString("0.###"),
                            GUILayout.Width(jiange));
                    }
                    GUILayout.TextArea(TestGUIData.Props_Titles[i],
            GUILayout.Width(maxW * Magnification));
                    GUILayout.EndHorizontal();
                }


            }
            GUILayout.EndScrollView();
            GUILayout.EndHorizontal();
        }
        else if(PanelIndex == 4)
        {
            // Paged view 4 shows voice and map decryption timings read from TestGUIData and
            // USpeaker, for display only.
            GUILayout.Label("524 upgrade");
            GUILayout.BeginArea(new Rect(scrollWidth, initMenuPos, maxW * 3, maxH));
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            GUILayout.BeginHorizontal();
            GUILayout.Label("Voice length：");
            GUILayout.TextField(string.Empty + TestGUIData.VoiceLength, 11);
            GUILayout.Label("Compression time：");
            GUILayout.TextField(string.Empty + USpeaker.CompressLength, 11);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Decompression time：");
            GUILayout.TextField(string.Empty + USpeaker.DecompressionLength, 11);
            GUILayout.Label("Transfer time:");
            GUILayout.TextField(string.Empty + TestGUIData.TransmitLength, 11);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Decrypt Map：");
            GUILayout.TextField(string.Empty + TestGUIData.DecryptName);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Decryption begins：");
            GUILayout.TextField(string.Empty + TestGUIData.DecryptBeginTime);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("End of decryption：");
            GUILayout.TextField(string.Empty + TestGUIData.DecryptEndTime);
            GUILayout.EndHorizontal();
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }
        // Restores the Button style font size that was saved before the panels were drawn.
        guiStyle.fontSize = save_fontsize;
    }

    #endregion


}
