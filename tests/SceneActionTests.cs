/*
 * Tests of the scene actions listed in the GM menu file. Harness.Menu writes the given rows into
 * GMMenu.txt and opens page 1 showing them. Some rows act as soon as the page is opened, others
 * when their label is clicked. Tests check the debug output, the log file, static game state and
 * objects in the scene.
 */
using System.IO;
using System.Linq;
using MainGUI;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Logic.Report;
using SolraViaEngine.GameEngine.Logic.UI.AutoAI;
using SolraViaEngine.GameFramework;
using SolraViaEngine.GameFramework.GameForScene;
using SolraViaEngine.GameFramework.Logic;
using SolraViaEngine.GameFramework.Model.Config;
using SolraViaEngine.Sprite.Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SceneActionTests
    {
        [Fact]
        public void WindowsAndTipsShowWhatTheActionsHandThem()
        {
            using (Harness h = new Harness())
            {
                h.Menu("血色城堡奖励\n恶魔广场奖励\n新装备提示\n新成就提示\nUI-显示主角\n临时技能列表\n定时消息框\n副本奖励窗口\n天使神殿奖励\n新任务\n伤害数字\n设置活动次数");
                // Only Damage number is clicked. Every other expected line must already be in the
                // debug output from opening the page.
                h.Click("Damage number");
                foreach (string line in new[] { "[Blood castle award] shows [experience, 200]", "[Demon square award] shows [experience, 200]",
                    "[New equipment tip] shows [count, 4]", "[New achievement tip] shows [count, 4]", "[Panel 503] shows [leader, Tester, [0, 100, 0, -60, 600, 0, 1, 1, 1200, 1300]]",
                    "[Temporary skill list] shows", "[Timed message box] shows [Activity Greek Wolf Soul City Finish!", "[Panel 546] shows [0, 4, key1]",
                    "[Help box] shows [help, 93, page, 0, closes in, 2 s]", "[New task] shows [main task, 1000]", "Hit number 9999999 on 10001 (AtBeAttacked) from 10001", "[Activity counts] shows" })
                    Assert.Contains(line, h.DebugLines);
            }
        }

        [Fact]
        public void ButtonWindowsShowAndTheCountdownCountsDown()
        {
            using (Harness h = new Harness())
            {
                h.Menu("战力变化\n信息提示\n联赛观战\n倒计时\nUI特效");
                h.Click("Change in combat power");
                h.Click("message notification");
                h.Click("Watch the Game");
                h.Click("UI Effects");
                h.Click("Countdown");
                // 160 frames give the countdown time to print 3, 2, 1 and then go.
                FrameRunner.RunFrames(160);
                Assert.Contains("[Combat power change] shows [combat power, ", h.DebugLines);
                Assert.Equal("Next wave of monster refresh", GGameInfocs.GameInfoList.Last());
                Assert.Contains("[Panel 1416] shows [0, -1, True]", h.DebugLines);
                Assert.Contains("[Invasion quality effect] shows [at, (0.5, 0.5, 1.0), [0, 0, 0]]", h.DebugLines);
                // \r is removed so the expected \n-joined lines match whatever line ending Debug
                // writes.
                Assert.Contains("Countdown: 3\nCountdown: 2\nCountdown: 1\nCountdown: go", h.DebugLines.Replace("\r", ""));
            }
        }

        [Fact]
        public void DropsPlotGuideAndAutoTaskActionsRun()
        {
            using (Harness h = new Harness())
            {
                h.Menu("刷掉落物品\n刷任务物品\n激活剧情\n激活引导\n自动跑主线任务");
                h.Click("Brush dropped items");
                h.Click("Brush task items");
                // Every dropped goods must lie within 100 of x 3000 and be a known goods id.
                Assert.True(SystemHelpPart.FallGoods.All(g => System.Math.Abs(g.Value.X - 3000) <= 100 && ConfigGoods.GoodsXmlNodeDict.ContainsKey(g.Key)));
                // At least one drop must have a category of 50 or above.
                Assert.Contains(SystemHelpPart.FallGoods, g => ConfigGoods.GoodsXmlNodeDict[g.Key].Categoriy >= 50);
                Assert.Equal(1, PlotGUIManager.Instance.PlayingID);
                Assert.Contains("[Guide] shows [task, 1010, [-1, True]]", h.DebugLines);
                Assert.True(GuiManager.Instance.show);
                // Exactly one "Window opens" line must be logged.
                Assert.Single(h.DebugLines.Split('\n'), l => l.StartsWith("Window opens"));
            }
        }

        [Fact]
        public void LookupActionsPrintWhatTheyFind()
        {
            using (Harness h = new Harness())
            {
                h.Menu("任务窗口\n计算视野格子\n刷物品\n搜索物品名\n显示内存\n日志开关");
                // The task and view-grid lines come from opening the page, before any click.
                Assert.Contains("Task Title One,TaskDesc1,2|100|0|0|0|0", h.DebugLines);
                Assert.Contains("左下{X=36,Y=55},右下{X=55,Y=55},左上{X=36,Y=68},右上{X=55,Y=68},长20,宽14", h.DebugLines);
                h.Click("Brush Items");
                Assert.Contains("Error: 3000#Swift Horse#Green#1#-1", h.DebugLines);
                h.Type(h.FieldAfter("Search for item name"), "Sword");
                h.Click("Search for item name");
                Assert.Contains("1000,1003    2    ", h.DebugLines);
                h.Click("Log switch");
                // A 1024 by 1024 texture is created before Display memory, so the report must
                // include it as 4M.
                new Texture2D(1024, 1024);
                h.Click("Display memory");
                Assert.Contains("Texture object  using: 4M", h.DebugLines);
                Assert.Contains("TotalTextureSize:4", h.DebugLines);
            }
        }

        [Fact]
        public void SceneEffectsLoadOrLogTheirErrorToTheFile()
        {
            using (Harness h = new Harness())
            {
                // The log file is deleted first so the error checked below can only come from this
                // run.
                File.Delete(MUDebug.LogFile);
                h.Menu("场景特效");
                Assert.Contains("Scene effects of map 1: 1", h.DebugLines);
                FrameRunner.RunFrames(3);
                Assert.Single(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.name == "Scene/Effect_1(Clone)");
                // With mainPeople set to null, the next frame must write a NullReferenceException
                // into the log file.
                Global.Data.GameScene.mainPeople = null;
                FrameRunner.RunFrame();
                Assert.Contains("[ ERROR ] LuaCode->System.NullReferenceException", File.ReadAllText(MUDebug.LogFile));
            }
        }

        [Fact]
        public void CloneStandsOnTheTerrainFacingAwayInTheLeadersFashions()
        {
            using (Harness h = new Harness())
            {
                h.Menu("同屏-克隆主角");
                h.Click("Clone the leader");
                FrameRunner.RunFrames(3);
                // Clones are found as scene objects whose names are all digits.
                GameObject[] clones = Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.name.Length > 0 && g.name.All(char.IsDigit)).ToArray();
                Assert.Single(clones);
                Assert.All(clones, c => Assert.Equal(270f, c.transform.eulerAngles.y));
                Assert.All(clones, c => Assert.InRange(c.transform.position.x, 64f, 128f));
                // There must be exactly one clone, facing 270 degrees, with x between 64 and 128,
                // wearing fashion 1000.
                Assert.Contains("facing 270 wears [1000]", h.DebugLines);
            }
        }

        [Fact]
        public void NpcFromTheConfigJoinsTheSceneOnce()
        {
            using (Harness h = new Harness())
            {
                TestGUIData.NPCID = "202";
                h.Menu("根据配表添加其他角色");
                h.Click("Add roles from the config");
                FrameRunner.RunFrames(3);
                // The NPC id 202 is configured to produce sprite 205.
                Assert.Contains("205 \n", h.DebugLines.Replace("\r", ""));
                Assert.Equal(205, Global.Data.GameScene.DictGSprite[205].ExtensionID);
                Assert.Contains("NPC Gate Guard (205) made at", h.DebugLines);
                Assert.Single(Global.Data.GameScene.DictGSprite);
                TestGUIData.NPCID = "300";
                // Adding NPC 300 must neither throw nor add a second sprite.
                h.Click("Add roles from the config");
                Assert.DoesNotContain("Exception", h.DebugLines);
                Assert.Single(Global.Data.GameScene.DictGSprite);
            }
        }

        [Fact]
        public void SuitsPickTheConfiguredIdsByOccupation()
        {
            using (Harness h = new Harness())
            {
                // Entries 998 and 1004 are present only while the menu runs and are cleared after
                // it.
                ConfigStrong.RefineStrongModelMap[998] = "refine";
                ConfigStrong.RefineStrongModelMap[1004] = "refine";
                DGOneUser other = new DGOneUser { userDBId = 2 };
                other.userData.intData[SolreLiaLua.LuaInterface.RoleDataUpdates.OCCUPATION] = 2001;
                other.asset.Occupation = 2001;
                other.asset.gameobject = new SolraViaEngine.Sprite.GResSprite { asset = new GameObject("Other") };
                ((MapCopyGame)Global.Data.GameScene).dicRoles[2] = other;
                h.Menu("添加13套各角色套装");
                ConfigStrong.RefineStrongModelMap.Clear();
                DGOneUser leader = ((MapCopyGame)Global.Data.GameScene).dicRoles[10001];
                // The leader gets nine suit ids and the other role only the first three.
                Assert.Equal("992,993,995,999,1000,1001,1002,1003,1004", leader.asset.OccSuit);
                Assert.Equal("992,993,995", other.asset.OccSuit);
                Assert.Equal(6, Global.Data.Leader.SkillCooling.Count);
            }
        }

        [Fact]
        public void DurabilityGoesDownOnWornGoodsOnly()
        {
            using (Harness h = new Harness())
            {
                h.Menu("减少耐久");
                h.Click("Reduce durability");
                Assert.Equal(4000, Global.Data.BagInfo.ItemDic[1].Strong);
                // Item 1 drops to 4000 while item 2 keeps 5000.
                Assert.Equal(5000, Global.Data.BagInfo.ItemDic[2].Strong);
                // LoseDurability with these arguments returns false.
                Assert.False(new GoodsOprator().LoseDurability(1000, 9, 1000));
                Global.Data.BagInfo.ItemDic[1].Strong = 500;
                h.Click("Reduce durability");
                // Durability 500 drops to 0.
                Assert.Equal(0, Global.Data.BagInfo.ItemDic[1].Strong);
            }
        }

        [Fact]
        public void ResourceActionsClearTheCacheUnzipTheConfigAndQuit()
        {
            using (Harness h = new Harness())
            {
                // Both shaders are logged as loaded while the Harness starts.
                Assert.Contains("Loaded Shader Base/decoration_base", h.DebugLines);
                Assert.Contains("Loaded Shader Base/solid", h.DebugLines);
                h.Menu("清空客户端缓存\n显示隐藏-FPSCounter\n生成GameRes资源\n场景障碍物和安全区");
                // Opening this page requests a quit and puts the game into the Sleep state before
                // any click.
                Assert.True(FrameRunner.QuitRequested);
                Assert.Equal(GameStates.Sleep, GameMain.Instance.GameState);
                h.Click("Clear client cache");
                Assert.Equal(0, Caching.cachedCount);
                h.Click("Show hidden-FPSCounter");
                Assert.True(Global.MainCamera.GetComponent<FPSCounter>().enabled);
                h.Click("Generate GameRes resources");
                // Generate GameRes resources must write Goods.xml under
                // persistentDataPath/GameRes.
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GameRes", "Goods.xml")));
            }
        }
    }
}
