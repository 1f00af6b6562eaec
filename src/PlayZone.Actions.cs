/*
 * Builds a table of debug and test actions, keyed by string, that a developer panel looks up and
 * runs, plus a few helpers those actions use. Each delegate takes one argument that none of them
 * read. Many entries draw IMGUI controls and act only when their button is pressed; others act
 * every time the delegate is invoked, with no button. TestGUIData string fields hold what the user
 * typed in the text fields from one GUI pass to the next, and click handlers parse them with
 * LibExt.SafeToInt32. The two shader coroutines unload bundles and then preload a base shader, and
 * off() resets the panel's menu state.
 */
using ClientService;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.FileSystem;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Logic.Report;
using SolraViaEngine.GameEngine.Logic.UI.AutoAI;
using SolraViaEngine.GameEngine.Logic.UI.Config;
using SolraViaEngine.GameEngine.Logic.UI.MainBottom;
using SolraViaEngine.GameEngine.Logic.UI.MainBottom.Skill;
using SolraViaEngine.GameEngine.Network;
using SolraViaEngine.GameEngine.Network.Tools;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameFramework;
using SolraViaEngine.GameFramework.CamareSystem;
using SolraViaEngine.GameFramework.EffectModel;
using SolraViaEngine.GameFramework.GameForScene;
using SolraViaEngine.GameFramework.Logic.Constant;
using SolraViaEngine.GameFramework.Model.Config;
using SolraViaEngine.GameFramework.Network;
using SolraViaEngine.GameFramework.ROL;
using SolraViaEngine.GameFramework.ROL.Path;
using SolraViaEngine.GameFramework.Tools.Json;
using SolraViaEngine.Sprite;
using SolraViaEngine.Sprite.Player;
using ICSharpCode.SharpZipLib.Zip;
using MainGUI;
using Maths;
using Server.Data;
using Server.Tools;
using Server.Tools.Pattern;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using SolreLiaLua;
using SolreLiaLua.Event;
using System.Linq;
using SolraViaEngine.GameFramework.Logic;

public partial class PlayZone : BasePlayZone, ISystemHelpPart
{

    /// <summary>
    /// Fills ActionDict with all debug actions. It must run before any lookup, because until then
    /// no entry exists. Delegates that call GUILayout must be invoked during an IMGUI pass, since
    /// GUILayout only works inside OnGUI.
    /// </summary>
    private void InitActions()
    {
        // GUILayout.Toggle returns the checkbox state for this pass, and that value is written
        // straight back to the flag, so the checkbox and the flag stay in step on every frame.
        ActionDict["日志开关"] = (s) =>
        {
            MUDebug.IsOpenDebug = GUILayout.Toggle(MUDebug.IsOpenDebug, "Log switch");
        };

        // GUILayout.Button returns true only on the pass that handles the click, so the refresh
        // runs once per click rather than once per frame.
        ActionDict["刷掉落物品"] = (s) =>
        {
            if (GUILayout.Button("Brush dropped items"))
            {
                SystemHelpPart.RefreshFallGoods();
            }
        };

        // No button here, so the award display is called each time this delegate is invoked,
        // always with the same fixed argument array.
        ActionDict["血色城堡奖励"] = (s) =>
        {
            Global.GGlobal.GameMsgO.BloodCastleReturnAward(new string[] { "", "200" });
        };

        // Like the entry above, this runs on every invocation with fixed arguments and no button.
        ActionDict["恶魔广场奖励"] = (s) =>
        {
            Global.GGlobal.GameMsgO.DemonReturnAward(new string[] { "", "200" });
        };

        // Opens the new-item tip with a fixed argument array each time it is invoked.
        ActionDict["新装备提示"] = (s) =>
        {
            Global.GGlobal.NewBagTipO.OpenTip(new string[] { "", "4" });
        };

        ActionDict["新成就提示"] = (s) =>
        {
            Global.GGlobal.NewChengjiuTipO.OpenTip(new string[] { "", "4" });
        };

        ActionDict["UI-显示主角"] = (s) =>
        {
            // Fetches panel 503 and passes it a fixed ten-value array of numbers that the panel
            // reads to show the character.
            Global.GGlobal.uiManager.GetPanel(503).ShowCharacterPanel(new object[] { 0, 100, 0, -60f, 600, 0, 1, 1, 1200, 1300 });
        };
        ActionDict["临时技能列表"] = (s)=>{
            GGlobal.Mainscreen.tequan.ShowTuJiList();
        };

        // Picks two random values and lets the parity of their sum decide whether the second
        // argument is real or -1, so repeated clicks cover both call shapes.
        ActionDict["战力变化"] = (s) =>
        {
            if (GUILayout.Button("Change in combat power"))
            {
                // Range(int, int) excludes its upper bound, so a and b each fall in 0..99999.
                int a = UnityEngine.Random.Range(0, 100000);
                int b = UnityEngine.Random.Range(0, 100000);
                // For example, a=3 and b=5 give an even sum of 8, so both are passed; a=3 and b=4
                // give 7, so b is replaced by -1.
                if ((a + b) % 2 == 0)
                    SystemHelpPart.ZhanLiChangeTo(a, b);
                else
                    SystemHelpPart.ZhanLiChangeTo(a, -1);
            }
        };

       ActionDict["定时消息框"] = (s)=>{
            // The localized template has a {0} slot, and string.Format fills it with the localized
            // name passed as the second argument before the message box shows the result.
            Global.GGlobal.MessageBoxO.ShowTimeoutMsgAuto(Global.GetLang("Activity {0} Finish!#d:Activity|W|1|1$building=<input type='button' dataevt='clickWolfMap' value='Enter the map '/><label color='#C1B298'>Activity Time:</label><input type=label value='|38|-1|1|0|1' backgroundimage='Icon/Building/FH002';  datatime='20,00:00-23:00' />", Global.GetLang("Greek Wolf Soul City")));
        };

        ActionDict["信息提示"] = (s) =>
        {
            if (GUILayout.Button("message notification"))
            {
                // Adds a single localized normal-type message to the game info list, with the
                // remaining numeric arguments fixed.
                GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Normal, ShowGameInfoTypes.OnlyErr, Global.GetLang("Next wave of monster refresh"), 0, -1, -1, 0);
            }
        };

        ActionDict["联赛观战"] = (s) =>
        {
            if (GUILayout.Button("Watch the Game"))
            {
                // Tells panel 1416 to refresh using a fixed three-value argument array.
                Global.GGlobal.uiManager.GetPanel(1416).OnMsgRefreshUIKuafu(new object[] { 0, -1, true });
            }
        };

        ActionDict["物品模型"] = (s) =>
        {
        };

        ActionDict["显示内存"] = (s) =>
        {
            if (GUILayout.Button("Display memory"))
            {

                // Sums the runtime memory of every loaded texture, mesh, audio clip, animation and
                // material in bytes, and logs each total in megabytes.
                UnityEngine.Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
                double totaltexturememory = 0;
                int oneMemorySize;
                foreach (UnityEngine.Texture t in textures)
                {
                    oneMemorySize = Profiler.GetRuntimeMemorySize(t);
                    totaltexturememory += oneMemorySize;
                    // This uses integer division, so only textures of at least one mebibyte are
                    // logged one by one. For example, 1,500,000 bytes gives 1 and is logged as 1M,
                    // while 900,000 gives 0 and is skipped.
                    if (oneMemorySize / 1024 / 1024 >= 1)
                        MUDebug.Log(new string[] { "Texture object " + t.name + " using: " + oneMemorySize / 1024 / 1024 + "M" });
                }
                // The total is a double divided by 1024d twice, so it keeps its fraction, unlike
                // the integer figure per texture.
                MUDebug.Log(new string[] { "TotalTextureSize:" + (totaltexturememory / 1024d / 1024d) });
                UnityEngine.Object[] meshes = Resources.FindObjectsOfTypeAll<UnityEngine.Mesh>();
                double totalmeshmemory = 0;
                foreach (UnityEngine.Mesh m in meshes)
                {
                    totalmeshmemory += Profiler.GetRuntimeMemorySize(m);
                }
                MUDebug.Log(new string[] { "totalMeshSize:" + (totalmeshmemory / 1024d / 1024d) });
                UnityEngine.Object[] clips = Resources.FindObjectsOfTypeAll<UnityEngine.AudioClip>();
                double totalaudiomemory = 0;
                foreach (UnityEngine.AudioClip a in clips)
                {
                    totalaudiomemory += Profiler.GetRuntimeMemorySize(a);
                }
                MUDebug.Log(new string[] { "totalAudioSize:" + (totalaudiomemory / 1024d / 1024d) });
                UnityEngine.Object[] animations = Resources.FindObjectsOfTypeAll<UnityEngine.Animation>();
                double totalanimationmemory = 0;
                foreach (UnityEngine.Animation an in animations)
                {
                    totalanimationmemory += Profiler.GetRuntimeMemorySize(an);
                }
                MUDebug.Log(new string[] { "totalAnimationsSize:" + (totalanimationmemory / 1024d / 1024d) });
                UnityEngine.Object[] materials = Resources.FindObjectsOfTypeAll<UnityEngine.Material>();
                double totalmaterialmemory = 0;
                foreach (UnityEngine.Material ma in materials)
                {
                    totalmaterialmemory += Profiler.GetRuntimeMemorySize(ma);
                }
                MUDebug.Log(new string[] { "totalMaterialSize:" + (totalmaterialmemory / 1024d / 1024d) });
                // Collecting first means the Mono used size logged next leaves out garbage that
                // was collectable at this moment.
                GC.Collect();
                Debug.Log("Mono used size" + Profiler.GetMonoUsedSize() / 1024f / 1024f + "M");
                Debug.Log("Allocated Mono heap size" + Profiler.GetMonoHeapSize() / 1024f / 1024f + "M");
            }
        };

        ActionDict["副本奖励窗口"] = (s) =>
        {
            // Shows panel 546's UI with a fixed argument array that includes the string "key1".
            Global.GGlobal.uiManager.GetPanel(546).OnMsgShowUI(new object[] { 0, 4, "key1" });
        };


        ActionDict["天使神殿奖励"] = (s)=>{
            // Shows an auto-closing help box from three fixed strings each time it is invoked.
            Global.GGlobal.MessageBoxO.ShowBXHelpAutoClose(new string[] { "93", "0", "2" });
        };
        ActionDict["任务窗口"] = (s) =>
        {
            // Only logs the localized task strings joined by commas; no window is opened.
            UnityEngine.Debug.Log(string.Join(",", new string[] { Global.GetLang("Task Title One"), Global.GetLang("TaskDesc1"), "2|100|0|0|0|0", Global.GetLang("Collection (XX/XX)"), "KillMonster", "|", Global.GetLang("AcceptContent*10"), Global.GetLang("CommitedContent"), Global.GetLang("viewtask.Taskdesc1")}));

        };


        ActionDict["获得套装"] = (s) =>
        {
        };

        ActionDict["VIP和主线任务"] = (s) =>
        {
            if (GUILayout.Button("VIP and mainline tasks"))
            {
                // Setting the completed main task ID to int.MaxValue makes it compare as past any
                // task ID the client checks against.
                Global.Data.roleData.CompletedMainTaskID = int.MaxValue;
                // Steps the client-side VIP level up by one per click and wraps around after 12.
                // For example, 11 becomes 12 with IsVIP 1, and the next click sets both to 0.
                if (Global.Data.roleData.VIPLevel < 12)
                {

                    Global.Data.roleData.VIPLevel++;
                    Global.Data.roleData.IsVIP = 1;
                }
                else
                {
                    Global.Data.roleData.VIPLevel = 0;
                    Global.Data.roleData.IsVIP = 0;
                }

                // Shows the new level as a main-screen hint, with the two numeric arguments fixed
                // at 10 and 3.
                Super.HintMainText(Global.GetLang("Client virtual VIP level = ")
                                              + Global.Data.roleData.VIPLevel, 10, 3);
            }
        };

        ActionDict["刷任务物品"] = (s) =>
        {
            if (GUILayout.Button("Brush task items"))
            {
                SystemHelpPart.RefreshTaskFallGoods();
            }
        };

        ActionDict["伤害数字"] = (s) =>
        {
            if (GUILayout.Button("Damage number"))
            {
                // Pushes a fabricated hit with a fixed damage of 9999999 onto the hit-number
                // display. The attacker is the main-people GUI role and the target is the leader's
                // role, so the number appears without any real combat.
                MainGUI.GameGUI.Instance.hitNumListGUI.AddCombatHitNum(new HitObj()
                {
                    Damage = 9999999,
                    Name = "456",
                    AttackerID = MainGUI.GameGUI.Instance.mainPeopleGUI.roleID,
                    AttackType = AttackTypes.AtBeAttacked,
                    EffectID = 0,
                    HitEffectID=0,
                    FlyEffectID=0,
                    TargetID = Global.Data.Leader.RoleID,
                    ObjID = 2
                });
            }
        };

        ActionDict["新任务"] = (s) =>
        {
            // Plays the new-task animation with an empty argument array each time it is invoked.
            Global.GGlobal.NewTaskO.DoNewTaskAnim(new string[] { });
        };

        ActionDict["同屏-克隆主角"] = (s) =>
        {
            if (GUILayout.Button("Clone the leader"))
            {
                // The leader is looked up before the asynchronous load so the callback can read
                // its direction.
                GSprite leader = Global.FindSprite("Leader");

                // Loading is asynchronous, so everything inside the delegate runs later, once the
                // resource arrives.
                GResMgr.Instance.getRes(AssetsPath.GetResPath(0, ""), typeof(UnityEngine.GameObject), false, delegate (GameObject obj)
                {
                    GameObject clone = GameObject.Instantiate(obj);

                    // The seed is the current tick count cast to int, which truncates it; this
                    // only has to vary between clicks.
                    System.Random r = new System.Random((int)System.DateTime.Now.Ticks);

                    // Next(100, 200) gives 100..199 for each axis, so the clone lands at a random
                    // terrain point in that square.
                    clone.transform.position = MapUtils.GetTerrainPoint(GameManager.MapMgr.ActiveTerrain, r.Next(100, 200), r.Next(100, 200));
                    clone.GetComponent<Animation>().playOnSynWithFixUpdate(GameAnimationNames.STAND);
                    // Adding 180 degrees to the leader's facing angle turns the clone to face the
                    // opposite way from the leader.
                    clone.transform.eulerAngles = new Vector3(0.0f, RoleDirction.DIR8_DEGREE[leader.Direction] + 180.0f, 0.0f);

                    fashionOpt option = new fashionOpt();
                    // The scene must be a MapCopyGame, since an as cast to any other type yields
                    // null. The break stops the loop after the first role, so only that role's
                    // appearance is copied onto the clone.
                    foreach (DGOneUser item in (Global.Data.GameScene as MapCopyGame).dicRoles.Values)
                    {
                        option.Set(item);

                        List<int> fashions;
                        ChangeUI.CalculateFashion(gameObject: clone, isLeader: false, showHelm: false, showweapon: true, showSuit: true, showFace: true, showWing: false,
                           fender: null, attr: item.userData.dicOtherAttributeData, fashions: out fashions);
                        // Gives the clone a random numeric name from 0 to 999, so several clones
                        // can share a name.
                        clone.name = UnityEngine.Random.Range(0, 1000).ToString();
                        // FixStatus builds the part-display options from the role's face and wing
                        // flags and the fixed booleans, and PartLODrule applies them to the clone.
                        item.asset.PartLODrule(clone, fashions, option.FixStatus(0, true, false, true, option.onFace, option.onWing, 1), true);
                        break;
                    }
                });
            }
        };

        ActionDict["根据配表添加其他角色"] = (s) =>
        {
            if (GUILayout.Button("Add roles from the config"))
            {
                // The ID list is computed before the load, so the callback captures a fixed string
                // even if the typed NPC ID changes in the meantime.
                string NPCIDStr = _CalNPCIDS(GSpriteTypes.NPC);

                GSprite leader = Global.FindSprite("Leader");


                GResMgr.Instance.getRes(AssetsPath.GetResPath(0, ""), typeof(UnityEngine.GameObject), false, delegate (GameObject obj)
                {
                    Debug.Log(NPCIDStr);
                    // _CalNPCIDS ends with a trailing space, and is empty when no NPC is configured
                    // from the typed ID on, so empty entries are dropped. The break at the end of the
                    // loop means only the first ID is ever spawned.
                    string[] idList = NPCIDStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    // Seeded from the tick count, this generator supplies the random argument to
                    // CreateNPC.
                    System.Random r = new System.Random((int)System.DateTime.Now.Ticks);

                    GameObject model;

                    foreach (string id in idList)
                    {
                        model = GameObject.Instantiate(obj);
                        Debug.Log("NPCIDStr" + id);
                        // Creates the NPC at the current mouse position in client coordinates.
                        // int.Parse is safe here because every entry came from integer IDs
                        // formatted by _CalNPCIDS.
                        GSprite sprite = SpriteCreator.CreateNPC(Global.Data.GameScene,
                        int.Parse(id), Global.CoordMgr.GetClientMouse(), r, r.Next(300, 400)) as GSprite;

                        model.transform.eulerAngles = new Vector3(0.0f, RoleDirction.DIR8_DEGREE[leader.Direction] + 180.0f, 0.0f);

                        // First() throws if the scene holds no roles, so at least one role must be
                        // present.
                        DGOneUser item = (Global.Data.GameScene as MapCopyGame).dicRoles.Values.First();

                        RoleVO vo = new RoleVO();
                        vo.RoleID = item.userDBId;
                        vo.ConvertGoodsDictFromOtherAttributes(item.userData.dicOtherAttributeData);
                        sprite.name = UnityEngine.Random.Range(0, 1000).ToString();

                        // The loaded model is moved to the NPC sprite's foot point, so it stands
                        // where the sprite was created.
                        model.transform.position = sprite.FootPoint;

                        // The attack animation is started first. Then STAND is slowed to a tenth
                        // of normal speed and played, so the model ends in a slow idle.
                        model.GetComponent<Animation>().playOnSynWithFixUpdate(RoleAnimationConfig.Instance().AttackAnimationName(ConfigRoles.GetJobAttackType(LibExt.SafeToInt32(vo.Occupation))));
                        model.GetComponent<Animation>()[GameAnimationNames.STAND].speed = 0.1f;
                        model.GetComponent<Animation>().playOnSynWithFixUpdate(GameAnimationNames.STAND);

                        // Registers the sprite under its objID cast to ushort only when that key
                        // is free, so a key that already exists keeps its first sprite.
                        if (!Global.Data.GameScene.DictGSprite.ContainsKey((ushort)sprite.objID))
                            Global.Data.GameScene.DictGSprite.Add((ushort)sprite.objID, sprite);
                        break;
                    }
                
                });
            }
        };

        ActionDict["添加13套各角色套装"] = (s) =>
        {
            // The leader is used below to reduce cooling for the extra IDs and to resync cooling
            // end times.
            GSprite leader = Global.FindSprite("Leader");

            List<int> occupations = new List<int>();

            // Only roles whose occupation data is one of these three values get the suit applied.
            occupations.Add(1001);
            occupations.Add(2001);
            occupations.Add(3001);

            // Like the other actions that read dicRoles, this needs a MapCopyGame scene.
            foreach(var i in (Global.Data.GameScene as MapCopyGame).dicRoles.Values)
            {
                if(occupations.Contains(i.userData.intData[LuaInterface.RoleDataUpdates.OCCUPATION]))
                {
                    fashionOpt option = new fashionOpt();

                    option.Set(i);
                    option.onWeapon = true;
                    option.onWing = true;

                    RoleVO vo = new RoleVO();
                    vo.RoleID = i.userDBId;
                    vo.ConvertGoodsDictFromOtherAttributes(i.userData.dicOtherAttributeData);

                    List<int> fashions;


                    // Collects the chosen IDs as a comma-separated list with a trailing comma, for
                    // example "992,993,".
                    string goodsid = "";

                    bool shouldreduce = false;

                    // The loop covers 992 through 1004 inclusive, 13 IDs. An ID is used only if it
                    // appears in the goods config or the refine model map.
                    for (int o = 992; o <= 1004; ++ o)
                    {
                        if (!ConfigGoods.GoodsXmlNodeDict.ContainsKey(o) && !ConfigStrong.RefineStrongModelMap.ContainsKey(o))
                            continue;

                        // IDs from 998 up are treated differently: 998 is never used, and 999 to
                        // 1004 are added only when the role's asset occupation is 1001. Each of
                        // those also triggers a non-fight cooling reduction on the leader.
                        if(o >= 998)
                        {
                            if (o == 998)
                                continue;
                            if (i.asset.Occupation != 1001)
                                continue;

                            if (!shouldreduce)
                                shouldreduce = true;

                            leader.NoneFightReduceCooling(o);
                            leader.NoneFightReduceCoolingRefershTime = System.DateTime.Now;

                            // For a role with occupation 1001 and every ID configured, the result
                            // is "992,993,994,995,996,997,999,1000,1001,1002,1003,1004,".
                            goodsid += o.ToString() + ",";

                            continue;
                        }

                        // IDs 992 to 997 reach this line, and so do configured IDs from 999 up for
                        // roles with occupation 1001.
                        goodsid += o.ToString() + ",";
                    }

                    // The ID list is stored under the helm-weapon category, so the next two steps
                    // read it back as the role's fashion.
                    vo.SetFashionToSave((int)MixCatergories.HELM_WEAPON, goodsid);

                    // CalculateFashion fills fashions from the role's attribute dictionary, and
                    // fashions is then passed to both SetOccSuit and PartLODrule.
                    ChangeUI.CalculateFashion(gameObject: ((GResSprite)i.asset.gameobject).asset, isLeader: true, showHelm: false, showweapon: true, showSuit: true, showFace: true, showWing: option.onWing,
                       fender: null, attr: vo.OtherAttributeDict, fashions: out fashions);

                    i.asset.SetOccSuit(vo.GetFashionToSave(), fashions);

                    i.asset.PartLODrule(i.asset.gameobject, fashions, option, true);

                    // Cooling end times are resynced only when at least one ID from 999 up was
                    // applied, which happens only for roles with occupation 1001.
                    if(shouldreduce)
                    {
                        leader.SynCoolingEndTime();
                    }
                }
            }
        };

        ActionDict["清空客户端缓存"] = (s) =>
        {
            if (GUILayout.Button("Clear client cache"))
            {
                // Caching.CleanCache clears Unity's asset bundle download cache.
                Caching.CleanCache();
            }
        };
        ActionDict["生成GameRes资源"] = (s) =>
        {
            if (GUILayout.Button("Generate GameRes resources"))
            {
                // Runs GetUnzipXMLFiles once per click.
                GetUnzipXMLFiles();
            }
        };

        ActionDict["倒计时"] = (s) =>
        {
            if (GUILayout.Button("Countdown"))
            {
                // Starts a countdown with the fixed value 3.
                SystemHelpPart.Countdown(3);
            }
        };
        ActionDict["显示隐藏-FPSCounter"] = (s) =>
        {
            if (GUILayout.Button("Show hidden-FPSCounter"))
            {
                FPSCounter counter = Global.MainCamera.GetComponent<FPSCounter>();
                // The main camera may have no FPSCounter; in that case the click does nothing.
                if (null != counter)
                {
                    counter.enabled = !counter.enabled;
                }
            }
        };

        ActionDict["真机快捷菜单"] = (s)=>{
            // Binds the connection-status flag to a checkbox, as the log switch does.
            Stage.IsShowPhotonStatusWhenConnecting = GUILayout.Toggle(Stage.IsShowPhotonStatusWhenConnecting, Global.GetLang("Real machine menu"));
        };

        ActionDict["断线重连"] = (s) =>
        {
            if (GUILayout.Button("Broken line reconnection"))
            {
                // Asks the socket client to reconnect, passing an empty argument array.
                GGlobal.SocketClientO.ReConnectServer(new string[] { });
            }
        };

        ActionDict["设置时间"] = (s)=>{
            // Shows a message box with a text input. The callback receives an object array whose
            // first element is the pressed button's label and whose second element is the input
            // event.
            MessageBox.Show(new object[]{
                Global.GetLang("Time:"),
                Global.GetLang("OK"),
                Global.GetLang("Cancel"),
                InputText.Create(Global.GetLang("Time:")),
                new EventData(GMessageW.GAME_HILLT_CALLBACK, delegate(object data){
                     // The choice is found by comparing the label with the localized OK text, so
                     // Cancel or any other label sends nothing.
                     if (((object[])data)[0] as string == Global.GetLang("OK"))
                    {
                        var v = InputText.GetStr(((EventData)((object[])data)[1]).Data as InputText);
                        
                        // DateTime.Parse throws on text it cannot parse, so the typed time must be
                        // in a format it accepts before the GM time request is sent.
                        ClientService.Star.Instance.SendSetGMTime(DateTime.Parse(v));
                    }
                }
                )});
        };

        ActionDict["计算视野格子"] = (s) =>
        {
            // Logs the four corner grids and the end and start values of the visible area for the
            // main person, then logs that person's pixel coordinate.
            UnityEngine.Debug.Log(string.Format("左下{0},右下{1},左上{2},右上{3},长{4},宽{5}", ScenePath.GetStartRightBottomGrid((ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel).mainPeople), ScenePath.GetEndRightBottomGrid(ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel)
                , ScenePath.GetStartTopLeftGrid((ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel).mainPeople), ScenePath.GetEndTopLeftGrid(ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel), ScenePath.GetEnd(ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel), ScenePath.GetStart(ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel)));
            UnityEngine.Debug.Log("当前像素：" + (ClientLogic.getInstance.mapSceneModel as ClientModel.GameSceneModel).mainPeople.Coordinate);
        };

        ActionDict["一键回收包裹物品"] = (s) =>
        {
            if (GUILayout.Button("One-click recycling of package items"))
            {
                // Requests the one-key compose info from the bag panel.
                GGlobal.Mainscreen.OPBag.getOnekeyComposeInfo();
            }
        };

        ActionDict["发送所有技能消息"] = (s) =>
        {
            if (GUILayout.Button("Send all skill messages"))
            {
                // index++ yields 0 before incrementing, so this single call sends 0.
                int index = 0;
                GGlobal.SkillTimerManagerO.SendCommand(1000 * index++);
            }
        };

        ActionDict["发送技能10秒每秒10次"] = (s) =>
        {
            if (GUILayout.Button("Send skills 10 times a second for 10 seconds"))
            {
                int index = 0;
                // Sends ten commands with arguments 0, 1000, 2000 and so on up to 9000, one per
                // loop pass.
                while (index < 10)
                {
                    GGlobal.SkillTimerManagerO.SendCommand(1000 * index++);
                }
            }
        };

        ActionDict["跨服主线地图"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Cross-service main line map"))
            {
                // Both fields are parsed only when the button is clicked; line first, then map
                // code.
                GameInstance.Game.EnterKuaFuMap(LibExt.SafeToInt32(TestGUIData.KuaFuLine), LibExt.SafeToInt32(TestGUIData.KuaFuMapCode), 0, 0);
            }
            // The text fields come after the button, so a click acts on the values kept from the
            // previous pass.
            TestGUIData.KuaFuMapCode = GUILayout.TextField(TestGUIData.KuaFuMapCode, 6);
            TestGUIData.KuaFuLine = GUILayout.TextField(TestGUIData.KuaFuLine, 6);
            GUILayout.EndHorizontal();
        };

        ActionDict["客户端/服务器时间差"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Client/server time difference [minutes | value]"))
            {
                // An empty field or "0" asks the server for a fresh time sync instead of applying
                // a manual offset.
                if (TestGUIData.ClienLocalTimeSubServerTime == string.Empty || TestGUIData.ClienLocalTimeSubServerTime == "0")
                {
                    GameInstance.Game.TimeSynchronizationByClient();
                }
                else
                {
                    // The offset is converted to seconds or minutes and then to ticks, at
                    // 10,000,000 ticks per second.
                    long subtime = Global.SafeConvertToInt32(TestGUIData.ClienLocalTimeSubServerTime);
                    // A "1" in the first field means minutes. For example, 5 adds 5 × 60 ×
                    // 10,000,000 = 3,000,000,000 ticks to the current client-minus-server
                    // difference.
                    if (TestGUIData.ClienLocalTimeSubServerTimeMinus == "1")
                    {
                        long CustomeSubTime = TimeManager.LocalTimeSubServerTime + subtime * 60L * 10000000L;
                        Global.SetLocalTimeSubServerTime(CustomeSubTime);
                    }
                    else
                    {
                        // Any other value means seconds, so 5 adds 50,000,000 ticks.
                        long CustomeSubTime = TimeManager.LocalTimeSubServerTime + subtime * 10000000L;
                        Global.SetLocalTimeSubServerTime(CustomeSubTime);
                    }
                }
            }
            // The minutes flag field is limited to one character and the offset field to ten.
            TestGUIData.ClienLocalTimeSubServerTimeMinus = GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTimeMinus, 1);
            TestGUIData.ClienLocalTimeSubServerTime = GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTime, 10);
            GUILayout.EndHorizontal();
        };

        ActionDict["加速方式1"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            TestGUIData.UnityTimeScale = GUILayout.TextField(TestGUIData.UnityTimeScale);
            if (GUILayout.Button("Acceleration mode 1"))
            {
                float val;
                // Text that does not parse leaves the time scale untouched.
                if (float.TryParse(TestGUIData.UnityTimeScale, out val))
                {
                    // Rounds to two decimals, so "1.234" becomes 1.23. The field is then rewritten
                    // from Time.timeScale so it shows the value Unity actually holds.
                    val = (float)Math.Round(val, 2);
                    UnityEngine.Time.timeScale = val;
                    TestGUIData.UnityTimeScale = UnityEngine.Time.timeScale.ToString();
                }
            }
            GUILayout.EndHorizontal();
        };

        ActionDict["激活剧情"] = (s) =>
        {
            // When no plot manager exists, one is loaded asynchronously and its callback creates
            // and initializes it. The two lines after this block run in the same call.
            if(PlotGUIManager.Instance == null)
            {
                GResMgr.Instance.getRes("UI/UIItem/Dialogue", typeof(UnityEngine.GameObject), false, delegate (UnityEngine.GameObject obj)
                {
                    GameObject gameObject = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
                    gameObject.name = "PlotGUIManager";
                    PlotGUIManager pgm = gameObject.AddComponent<PlotGUIManager>();
                    pgm.Init();
                });
            }

            PlotGUIManager.Instance.mIfPlayPlot = true;
            // The plot ID comes from the typed text field.
            PlotGUIManager.Instance.mFSPCurID = LibExt.SafeToInt32(TestGUIData.PlotID);
        };

        ActionDict["激活引导"] = (s) =>
        {
            // Config entry 237 provides the task ID for the guide manager, and the start message
            // then receives a fixed argument array.
            GUIDEJSON a = GUIDEDATA.Instance.Config[237];
            GUIDEGUIMANAGER.Instance.demoid = a.TaskID;
            GUIDEGUIMANAGER.Instance.OnMsgOnStartGUIDE(new EventData(-1, new object[] { -1, true }));
        };

        ActionDict["功能开启"] = (s) =>
        {
            if (GUILayout.Button("Function Open"))
            {
                // Sets the installed role-part number to 10,000,000 and refreshes function-open
                // state from it.
                Global.Data.roleData.InstallRolePartNumber = 10000000;
                GFunctionOpen.Instance.UpRoleProperty();
            }
        };

        ActionDict["设置等级"] = (s) =>
        {
            if (GUILayout.Button("Setting level"))
            {
                // Only changes the client's stored level; no event is sent.
                Global.Data.roleData.Level = LibExt.SafeToInt32(TestGUIData.SetMyLevel);
            }
        };

        ActionDict["升级到等级"] = (s) =>
        {
            if (GUILayout.Button("Upgrade to level"))
            {
                // Same as setting the level, but also dispatches the upgrade notice with the new
                // level.
                Global.Data.roleData.Level = LibExt.SafeToInt32(TestGUIData.SetMyLevel);
                Global.Data.EventMgr.DispatchEvent(GameEvents.CMD_PLAY_UPGRADE_NOTICE, LibExt.SafeToInt32(TestGUIData.SetMyLevel));
            }
        };

        ActionDict["设置任务"] = (s) =>
        {
            if (GUILayout.Button("Set up tasks"))
            {
                // Looks up the task of type 1. When none exists, the click does nothing.
                TaskCommonData myMainTask = Global.Data.TaskMgr.FindTaskInfoByType(1);
                if (myMainTask != null)
                {
                    myMainTask.CurTaskID = LibExt.SafeToInt32(TestGUIData.SetTaskID);
                    Global.Data.TaskMgr.GuideTask = LibExt.SafeToInt32(TestGUIData.SetTaskID);
                    // Recomputes the guide task's progress after its ID has been replaced.
                    Global.Data.TaskMgr.UpdateGuideTaskProcessNumber();
                }
            }
        };

        ActionDict["点击NPC"] = (s) =>
        {
            // SafeToInt32 with default 0 combined with the > 0 check means empty or non-numeric
            // input never triggers a click.
            if (GUILayout.Button("Click NPC") && LibExt.SafeToInt32(TestGUIData.NPCID, 0) > 0)
            {
                GameEngine.SnychNPC(LibExt.SafeToInt32(TestGUIData.NPCID));
            }
        };
         ActionDict["场景特效"] = (s)=>{
            // Turns debug logging on before loading the scene effect, so its output is visible.
            MUDebug.IsOpenDebug = true;
            try
            {
                GGlobal.GEffectMgrO.LoadSceneEffect(0.01f, GEffectConfig.EffectSceneOperator.CreateNew, true);
            }
            catch (System.Exception ex)
            {
                // A failure is caught and written to the log file twice, once per message format.
                MUDebug.LogToFile("[ ERROR ] LuaCode->" + ex.ToString() + " !");
                MUDebug.LogToFile("run LuaCode[LuaResultMsg.GetMsgPage()] errmsg:" + ex.ToString());
            }
         };
        ActionDict["UI特效"] = (s) =>
        {
            if (GUILayout.Button("UI Effects"))
            {
                // The message center is set before the call so the effect is placed at the middle
                // of the screen.
                NewInvadeGUI.Instance.MessageCenter = new Vector3(0.5f, 0.5f, 1.0f);
                var arg = new object[] { 0, 0, 0 };
                NewInvadeGUI.Instance.OnMsgInvadeQualYe(arg);
            }
        };

        ActionDict["减少耐久"] = (s) =>
        {
            if (GUILayout.Button("Reduce durability"))
            {
                // Of the bag items whose goods type passes the show check, only those whose
                // BindType equals the wield category and that appear in the goods config lose 1000
                // durability.
                foreach (var item in Global.Data.BagInfo.ItemDic.Values)
                {
                    if (SystemIdCode.IsShowGoodsType(ConfigGoods.GetGoodNoteType(item.GoodsID)))
                    {
                        if (item.BindType == (int)BagCategores.Wield)
                        {
                            if (ConfigGoods.GoodsXmlNodeDict.ContainsKey(item.GoodsID))
                            {
                                if (!new GoodsOprator().LoseDurability(item.GoodsID, item.GUID, 1000))
                                {
                                    // LoseDurability returns false when it cannot apply the loss,
                                    // and that item's GUID is then logged as an error.
                                    Debug.LogError("GUID:" + item.GUID + " Not Found");
                                }
                            }
                        }
                    }
                }
            }
        };
        ActionDict["徽记等级"] = (s) =>
        {
            if (GUILayout.Button("Emblem Level"))
            {
                int pos = LibExt.SafeToInt32(TestGUIData.HuiJiPos);
                int starLvl = LibExt.SafeToInt32(TestGUIData.StarAndLevel);
                // Writes the typed star value at the typed position in the emblem array, then logs
                // the whole array.
                Global.Data.roleData.HuiJis[pos] = starLvl;
                Debug.LogError(Global.Data.roleData.HuiJis.SJoin());
            }
        };
        ActionDict["刷财富值"] = (s) =>
        {
            if (GUILayout.Button("Free wealth"))
            {
                // Overwrites six client-side currency fields with 999,999,999.
                Global.Data.roleData.Money = 999999999;
                Global.Data.roleData.BindGold = 999999999;
                Global.Data.roleData.UnBindGold = 999999999;
                Global.Data.roleData.Energy = 999999999;
                Global.Data.roleData.GuildCoin = 999999999;
                Global.Data.roleData.YuanSu = 999999999;
            }
        };

        ActionDict["刷物品"] = (s) =>
        {
            if (GUILayout.Button("Brush Items"))
            {
                // Logs one line per configured item as ID#Title#color#1#-1, where the color name
                // comes from debugMap and falls back to "Zero".
                var dict = ConfigGoods.GoodsXmlNodeDict.GetEnumerator();
                while (dict.MoveNext())
                {
                    Debug.LogError(string.Format("{0}#{1}#{2}#1#-1", dict.Current.Value.ID, dict.Current.Value.Title, ConfigGoods.debugMap.Get(dict.Current.Value.Color, "Zero")));
                }
            }
        };
        ActionDict["进入副本"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Enter the copy"))
            {
                // A sequence ID of zero or below, including empty input, enters directly; a
                // positive one sends the notify-enter request with that sequence.
                if (LibExt.SafeToInt32(TestGUIData.FuBenSeqID, 0) <= 0)
                {
                    GameInstance.Game.SpriteEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID));
                }
                else
                {
                    GameInstance.Game.SpriteNotifyEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID), LibExt.SafeToInt32(TestGUIData.FuBenSeqID));
                }
            }
            TestGUIData.FuBenID = GUILayout.TextField(TestGUIData.FuBenID, 10);
            TestGUIData.FuBenSeqID = GUILayout.TextField(TestGUIData.FuBenSeqID, 4);
            GUILayout.EndHorizontal();
        };

        ActionDict["搜索物品名"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Search for item name"))  // 搜索物品名
            {
                // Elapsed time is measured in ticks and divided by 10,000 to give milliseconds for
                // the printout.
                var times = System.DateTime.Now.Ticks;
                StringBuilder ziduanprint = new StringBuilder();
                int total = 0;
                var enu = ConfigGoods.GoodsXmlNodeDict.GetEnumerator();
                while (enu.MoveNext())
                {
                    // IndexOf does a substring match on the title. For example, typing "Sword"
                    // matches any title containing that text.
                    if (enu.Current.Value.Title.IndexOf(TestGUIData.FindGoodsName) >= 0)
                    {
                        total++;
                        ziduanprint.Append(enu.Current.Key);
                        ziduanprint.Append(",");
                    }
                }
                // Prints the matching keys without the trailing comma, followed by the match count
                // and the elapsed milliseconds.
                UnityEngine.MonoBehaviour.print(ziduanprint.ToString().TrimEnd(new char[] { ',' })+"    "+total+"    "+((System.DateTime.Now.Ticks - times)/10000) );
            }
            TestGUIData.FindGoodsName = GUILayout.TextField(TestGUIData.FindGoodsName, 8);
            GUILayout.EndHorizontal();
        };

        ActionDict["商品列表"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Product list"))
            {

                // Joins the five sale fields with "$" and adds an empty sixth field, so fields
                // 1,2,3,4,5 become "1$2$3$4$5$". The remaining arguments are fixed at 3, 0 and 4.
                GameInstance.Game.SpriteMarketGoodsList2(3, string.Format("{0}${1}${2}${3}${4}${5}", TestGUIData.SaleType, TestGUIData.SaleID, TestGUIData.SaleMoney, TestGUIData.SaleColor, TestGUIData.SaleDesc, string.Empty), 0, 1 + 3);
            }
            TestGUIData.SaleType = GUILayout.TextField(TestGUIData.SaleType, 8);
            TestGUIData.SaleID = GUILayout.TextField(TestGUIData.SaleID, 8);
            TestGUIData.SaleMoney = GUILayout.TextField(TestGUIData.SaleMoney, 8);
            TestGUIData.SaleColor = GUILayout.TextField(TestGUIData.SaleColor, 8);
            TestGUIData.SaleDesc = GUILayout.TextField(TestGUIData.SaleDesc, 8);
            GUILayout.EndHorizontal();

        };
        ActionDict["城战竞价"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("City battle bidding"))       // 城战竞价
            {
                // Sends the bid site and money parsed from the two text fields below.
                GameInstance.Game.ChengZhanJingJia(LibExt.SafeToInt32(TestGUIData.ChengZhanBidSite), LibExt.SafeToInt32(TestGUIData.ChengZhanBidMoney));
            }
            TestGUIData.ChengZhanBidSite = GUILayout.TextField(TestGUIData.ChengZhanBidSite, 1);
            TestGUIData.ChengZhanBidMoney = GUILayout.TextField(TestGUIData.ChengZhanBidMoney, 8);
            GUILayout.EndHorizontal();
        };

        ActionDict["城战奖励"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("City war reward"))        // 城战奖励
            {
                // Requests the daily city-war awards on each click.
                GameInstance.Game.GetChengZhanDailyAwards();
            }
            GUILayout.EndHorizontal();
        };

        ActionDict["进入城战"] = (s) =>
        {
            // Builds a fake network-play event from a fixed parameter array and dispatches it
            // through the event manager, as if it had come from the server.
            MEvent eve = new MEvent(GEventType.GAME_NETPLAYEEVENT);
            eve.Params = new object[] { 4, 5, "Button=1,MessageBox,menp,[{'Desc':'Locate NPC Route' ,'name' :'Black and White Morale Exchanger'}] " };
            Global.Data.EventMgr.DispatchEvent(GEventType.GAME_NETPLAYEEVENT, eve);
        };

        ActionDict["自动跑主线任务"] = (s) =>
        {
            // Creates a GameObject with a GuiManager component when none exists, so the next line
            // can use Instance.
            if (GuiManager.Instance == null)
            {
                GameObject automenu = new GameObject("automenu");
                automenu.AddComponent<GuiManager>();
            }
            // Opens the auto-task window only when the manager is not already showing one.
            if (!GuiManager.Instance.show)
            {
                GuiManager.Instance.OpenWindow(WindowID.WindowID_AutoTask);
                return;
            }
        };

        ActionDict["设置光幕"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Setting up the light curtain"))
            {
                int id = LibExt.SafeToInt32(TestGUIData.GuangMuID);
                // A non-negative ID sets that one curtain; a negative ID applies the state to
                // every curtain.
                if (id >= 0)
                {
                    Global.Data.GameScene.SetGuangMuState(id, LibExt.SafeToInt32(TestGUIData.GuangMuState));
                }
                else
                {
                    Global.Data.GameScene.SetGuangMuStateAll(LibExt.SafeToInt32(TestGUIData.GuangMuState));
                }
            }
            TestGUIData.GuangMuID = GUILayout.TextField(TestGUIData.GuangMuID, 2);
            TestGUIData.GuangMuState = GUILayout.TextField(TestGUIData.GuangMuState, 1);
            GUILayout.EndHorizontal();

        };

        ActionDict["设置活动次数"] = (s) =>
        {
            // Refreshes activity data each time it is invoked, with no button.
            GGlobal.Mainscreen.Active.UpActivityDat();

        };

        ActionDict["罗兰城主"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Lord of Roland"))
            {
                // Requests the city-lord info on each click.
                GameInstance.Game.GetLuoLanChengZhuInfo();
            }
            GUILayout.EndHorizontal();
        };

        ActionDict["罗兰城战结果"] = (s) =>
        {
            EventParam param = new EventParam();
            // Dispatches a fixed result payload in the format the handler parses, so the result UI
            // can be shown without a real battle.
            param.Params = "{_FunctionName='LuoLangChengZhanResult',dayOfWeek=1,nextUpdateTime=1498962365,result=1,roleData=[[roleId=3001001441011311,oldOccuID=501,currOccuID=1001,oldResID=51,transformID=1,combat=12345,gearpointMax=12345,gearpointNow=12345,isVip=1,gearpointUpRate=51,color=''],[roleId=2001001612898472,oldOccuID=501,currOccuID=2001,oldResID=51,transformID=2,combat=23456,gearpointMax=23456,gearpointNow=12345,isVip=0,gearpointUpRate=53,color='FFE87A00']]}";
            Global.Data.EventMgr.DispatchEvent(GEventType.CMD_CHENGZHANJIESHUO_SHOWUI, param);
        };
        ActionDict["狼魂领域结果"] = (s) =>
        {
            EventParam param = new EventParam();
            // Dispatches a fixed result payload in the same way to show the other result UI.
            param.Params = "{_FunctionName='ShowCountryLWResult',nextUpdateTime=1498962365,result=false,selfCountryDamage=100000,selfCountryItem=0,selfCountryName='我方国家名',selfRoleDamage=100000,selfRoleItem=0,selfRoleName='名字',teamCountry=1,teamRole=1,totalMoney=10,watchUpdateTime=300,wolfCountryDamage=100,wolfCountryName='狼魂国名',wolfName='狼魂名'}";
            Global.Data.EventMgr.DispatchEvent(GEventType.CMD_GUOJIALONGHUNJIESHUO_SHOWUI, param);
        };

        ActionDict["隐身和瞬移"] = (s) =>
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Stealth and teleportation"))
            {
                // Changes the session's map code and moves the leader sprite to the typed
                // coordinates on the client only.
                GameInstance.Game.CurrentSession.roleData.MapCode = LibExt.SafeToInt32(TestGUIData.CheatMapCode);
                GSprite gleader = Global.FindSprite("Leader");
                gleader.Coordinate = new Point(LibExt.SafeToInt32(TestGUIData.CheatPosX), LibExt.SafeToInt32(TestGUIData.CheatPosY));
            }
            // Concatenating with "" turns a null field into an empty string before it is passed to
            // TextField.
            TestGUIData.CheatMapCode = GUILayout.TextField("" + TestGUIData.CheatMapCode, 5);
            TestGUIData.CheatPosX = GUILayout.TextField("" + TestGUIData.CheatPosX, 5);
            TestGUIData.CheatPosY = GUILayout.TextField("" + TestGUIData.CheatPosY, 5);
            GUILayout.EndHorizontal();
        };

        ActionDict["场景障碍物和安全区"] = (s) =>
        {
            try
            {
                // Stops game progression and puts the game into the sleep state before quitting,
                // and any exception is swallowed, so this action ends the application.
                GameMain.Instance.StopProgression();
                GameMain.Instance.SetGameState(GameStates.Sleep);

                Application.Quit();
            }
            catch
            {
            }
        };
    }

    /// <summary>
    /// Coroutine that unloads decoration and scene bundles, then loads the decoration base shader
    /// synchronously. It yields once, so a caller resumes one frame after the work is finished.
    /// </summary>
    private IEnumerator GetDecorationShaderName()
    {
        //先加载shader到内存中
        UnityEngine.Debug.LogWarning("Shader预加载开始：" + DateTime.Now);

        //强制卸载无用资源，清掉场景里加载的Decoration资源。不然场景里有时会增加已经不存在的装饰物造成预加载失败。
        AssetBundleMgr.Instance().UnloadAssetBundle(AssetsPath.ASSET_TYPE_DECORATION, false);
        AssetBundleMgr.Instance().UnloadAssetBundle(AssetsPath.ASSET_TYPE_SCENE, false);

        // The path is built from the base asset type and the bundle name, and LoadAsset requests a
        // Shader from it.
        string path = AssetsPath.GetResPath(AssetsPath.ASSET_TYPE_BASE, "decoration_base");
        AssetBundleMgr.Instance().LoadAsset(path, typeof(UnityEngine.Shader), false, AssetsPath.ASSET_TYPE_BASE);

        UnityEngine.Debug.LogWarning("Shader预加载结束：" + DateTime.Now);
        yield return null;
    }

    /// <summary>
    /// Same sequence as the decoration version, but it unloads monster bundles and loads the
    /// "solid" base shader.
    /// </summary>
    private IEnumerator GetMonsterShaderName()
    {
        //先加载shader到内存中
        UnityEngine.Debug.LogWarning("Shader预加载开始：" + DateTime.Now);

        //强制卸载无用资源，清掉场景里加载的怪物资源。不然场景里有时会增加已经不存在的怪物造成预加载失败。
        AssetBundleMgr.Instance().UnloadAssetBundle(AssetsPath.ASSET_TYPE_MONSTER, false);
        AssetBundleMgr.Instance().UnloadAssetBundle(AssetsPath.ASSET_TYPE_SCENE, false);

        string path = AssetsPath.GetResPath(AssetsPath.ASSET_TYPE_BASE, "solid");
        AssetBundleMgr.Instance().LoadAsset(path, typeof(UnityEngine.Shader), false, AssetsPath.ASSET_TYPE_BASE);

        UnityEngine.Debug.LogWarning("Shader预加载结束：" + DateTime.Now);

        yield return null;
    }

    /// <summary>
    /// Returns up to 50 configured IDs of the given sprite type as a space-separated string with a
    /// trailing space, starting at the first space-separated number in the typed NPC ID. Sprite
    /// types other than Monster and NPC collect nothing and return an empty string.
    /// </summary>
    private string _CalNPCIDS(GSpriteTypes type)
    {
        // Only the first space-separated token of the typed ID is used as the start of the scan.
        int id = TestGUIData.NPCID.Split(' ').Length > 0 ? LibExt.SafeToInt32(TestGUIData.NPCID.Split(' ')[0]) : 0;

        List<int> idlist = new List<int>();

        // Scans upward from the start ID for at most 10,000,000 steps and stops early once 50
        // matches are found. For example, if the start is 100 and only 100 and 102 are configured,
        // the result is "100 102 ".
        for (int i = 0; i < 10000000; i++)
        {
            int idx = id + i;
            if (type == GSpriteTypes.Monster && ConfigMonsters.MonsterXmlNode.ContainsKey(idx))
            {
                idlist.Add(idx);
                if (idlist.Count >= 50)
                    break;
            }
            else if (type == GSpriteTypes.NPC && ConfigNPCs.NPCVODict.ContainsKey(idx))
            {
                idlist.Add(idx);
                if (idlist.Count >= 50)
                    break;
            }
        }

        string ids = string.Empty;
        foreach (int x in idlist)
        {
            // Each ID is followed by a space, which is why callers split with RemoveEmptyEntries.
            ids += x + " ";
        }
        return ids;
    }

    public void OnF1new()
    {

    }

    /// <summary>
    /// Resets the panel to closed: it clears the init and menu flags and returns to the first panel
    /// index.
    /// </summary>
    public void off()
    {
        init = false;
        showMenu = false;
        PanelIndex = 0;
    }
}
