/*
 * Drives the game's debug test menu end to end through Harness. Each test opens one or more menu
 * entries with h.Menu, clicks buttons by their English text and types into text fields by number.
 * It then checks the role and scene data in Global.Data, the debug log lines, or the packet lines
 * the server records. Field numbers are offsets from h.FieldAfter, so they hold only while the
 * fields are drawn in that order. Packet numbers, byte counts and payloads are fixed strings, so
 * any change to a request's format must be matched here.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.Tools;
using SolraViaEngine.GameFramework;
using SolreLiaLua.Event;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ActionTests
    {
        [Fact]
        public void LogSwitchLetsMUDebugWrite()
        {
            using (Harness h = new Harness())
            {
                // This line is logged before the switch is clicked, and the test expects it never
                // to appear.
                MUDebug.Log(new[] { "hidden line" });
                h.Menu("日志开关");
                h.Click("Log switch");
                Assert.True(MUDebug.IsOpenDebug);
                MUDebug.Log(new[] { "shown", "line" });
                Assert.Contains("shown line", h.DebugLines);
                Assert.DoesNotContain("hidden line", h.DebugLines);
            }
        }

        [Fact]
        public void VipCyclesToTwelveThenBackToZero()
        {
            using (Harness h = new Harness())
            {
                h.Menu("VIP和主线任务");
                // Each click raises the VIP level by one, so 12 clicks reach 12, and the 13th
                // click below is expected to wrap back to 0 and clear IsVIP.
                for (int i = 1; i <= 12; i++)
                    h.Click("VIP and mainline tasks");
                Assert.Equal(12, Global.Data.roleData.VIPLevel);
                Assert.Equal(1, Global.Data.roleData.IsVIP);
                Assert.Equal(int.MaxValue, Global.Data.roleData.CompletedMainTaskID);
                h.Click("VIP and mainline tasks");
                Assert.Equal(0, Global.Data.roleData.VIPLevel);
                Assert.Equal(0, Global.Data.roleData.IsVIP);
                Assert.Contains("Hint: Client virtual VIP level = 0", h.DebugLines);
            }
        }

        [Fact]
        public void RoleStateActionsChangeTheRole()
        {
            using (Harness h = new Harness())
            {
                h.Menu("刷财富值\n设置等级\n升级到等级\n徽记等级\n功能开启\n设置任务");
                h.Click("Free wealth");
                Assert.Equal(999999999, Global.Data.roleData.YuanSu);
                // The level is set directly in TestGUIData rather than typed, so no frame has to
                // pass before the click reads it.
                TestGUIData.SetMyLevel = "70";
                h.Click("Setting level");
                Assert.Equal(70, Global.Data.roleData.Level);
                TestGUIData.SetMyLevel = "75";
                h.Click("Upgrade to level");
                Assert.Contains("[Upgrade notice] shows [level, 75]", h.DebugLines);
                h.Click("Emblem Level");
                Assert.Contains("Error: 11,0,0,0,0", h.DebugLines);
                h.Click("Function Open");
                Assert.Contains("Function open: Wings", h.DebugLines);
                h.Click("Set up tasks");
                Assert.Equal(1010, Global.Data.TaskMgr.FindTaskInfoByType(1).CurTaskID);
                Assert.Contains("Guide task 1010: progress 2", h.DebugLines);
            }
        }

        [Fact]
        public void StealthMovesTheLeaderAndAccelerationTakesARoundedNumberOnly()
        {
            using (Harness h = new Harness())
            {
                h.Menu("隐身和瞬移\n加速方式1\n真机快捷菜单\n设置光幕");
                int map = h.FieldAfter("Stealth and teleportation");
                FrameRunner.QueueType(map, "12");
                FrameRunner.QueueType(map + 1, "300");
                FrameRunner.QueueType(map + 2, "400");
                // The four queued texts go to consecutive fields starting at the map field. They
                // are taken only by the next frame's fields, so a frame runs before the click to
                // let the fields hold them.
                FrameRunner.QueueType(map + 3, "1.236");
                FrameRunner.RunFrame();
                h.Click("Stealth and teleportation");
                Assert.Equal(12, Global.Data.roleData.MapCode);
                Assert.Equal(300, Global.Data.Leader.Coordinate.X);
                h.Click("Acceleration mode 1");
                // Typed 1.236 is expected to come out as 1.24, so the speed keeps two decimals.
                // The word "fast" below does not parse, and the speed stays 1.24.
                Assert.Equal(1.24f, Time.timeScale);
                h.Type(map + 3, "fast");
                h.Click("Acceleration mode 1");
                Assert.Equal(1.24f, Time.timeScale);
                h.Click("Real machine menu");
                FrameRunner.RunFrames(3);
                Assert.True(Stage.IsShowPhotonStatusWhenConnecting);

                int curtain = h.FieldAfter("Setting up the light curtain");
                FrameRunner.QueueType(curtain, "2");
                FrameRunner.QueueType(curtain + 1, "1");
                FrameRunner.RunFrame();
                h.Click("Setting up the light curtain");
                // With 2 and 1 typed, only one of the three states becomes 1. Typing -1 into the
                // first field is expected to set all of them to 1.
                Assert.Equal(new[] { 0, 1, 0 }, Global.Data.GameScene.GuangMuStates.Values);
                h.Type(curtain, "-1");
                h.Click("Setting up the light curtain");
                Assert.Equal(new[] { 1, 1, 1 }, Global.Data.GameScene.GuangMuStates.Values);
            }
        }

        [Fact]
        public void RequestsReachTheServer()
        {
            using (Harness h = new Harness())
            {
                h.Menu("进入副本\n商品列表\n城战竞价\n城战奖励\n罗兰城主\n跨服主线地图\n点击NPC");
                int fuben = h.FieldAfter("Enter the copy");
                h.Type(fuben, "7");
                h.Click("Enter the copy");
                // The byte count equals the payload length, here 7 for "10001:7". Filling the
                // second field adds ":3", which gives 9 bytes.
                h.WaitServer("packet 310 (7 bytes): 10001:7");
                h.Type(fuben + 1, "3");
                h.Click("Enter the copy");
                h.WaitServer("packet 311 (9 bytes): 10001:7:3");
                h.Type(h.FieldAfter("Product list") + 1, "42");
                h.Click("Product list");
                // "10001:3:$42$$$$:0:4" is 19 characters, with 42 landing in the second field
                // after the "Product list" label.
                h.WaitServer("packet 320 (19 bytes): 10001:3:$42$$$$:0:4");
                h.Click("City battle bidding");
                h.Click("City war reward");
                h.Click("Lord of Roland");
                h.Click("Cross-service main line map");
                h.WaitServer("packet 312 (13 bytes): 10001:0:0:0:0");
                Assert.Contains("[server] packet 330 (9 bytes): 10001:0:0", h.ServerLines);
                Assert.Contains("[server] packet 331 (5 bytes): 10001", h.ServerLines);
                Assert.Contains("[server] packet 332 (5 bytes): 10001", h.ServerLines);

                TestGUIData.NPCID = "abc";
                h.Click("Click NPC");
                TestGUIData.NPCID = "0";
                h.Click("Click NPC");
                TestGUIData.NPCID = "205";
                h.Click("Click NPC");
                h.WaitServer("packet 340 (9 bytes): 10001:205");
                // "abc" and "0" must send nothing, so exactly one packet 340 is expected, the one
                // for NPC 205.
                Assert.Single(Regex.Matches(h.ServerLines, "packet 340"));
            }
        }

        [Fact]
        public void SkillsGoAfterEachDelayAndReconnectLogsInAgain()
        {
            using (Harness h = new Harness())
            {
                h.Menu("发送技能10秒每秒10次");
                h.Click("Send skills 10 times a second for 10 seconds");
                FrameRunner.PressKey(KeyCode.F3);
                h.RunUntil(() => h.ServerLines.Contains("10001:9000"));
                // The distinct payloads must be exactly 10001:0 through 10001:9000 in steps of
                // 1000, in that order, and reaching the last one takes at least 9 seconds of game
                // time.
                Assert.Equal(Enumerable.Range(0, 10).Select(i => "10001:" + i * 1000),
                    Regex.Matches(h.ServerLines, @"packet 360 \(\d+ bytes\): (10001:\d+)").Select(m => m.Groups[1].Value).Distinct());
                Assert.True(Time.time >= 9f);

                h.Menu("断线重连\n一键回收包裹物品");
                h.Click("Broken line reconnection");
                h.Click("One-click recycling of package items");
                FrameRunner.PressKey(KeyCode.F3);
                h.RunUntil(() => Regex.Matches(h.ServerLines, "login tester").Count >= 2);
                h.WaitServer("packet 350 (5 bytes): 10001");
                FrameRunner.RunFrames(20);
                // Twenty more frames must not bring a third login, so the reconnect is expected to
                // log in once only.
                Assert.Equal(2, Regex.Matches(h.ServerLines, "login tester").Count);
            }
        }

        [Fact]
        public void SetTimeSendsTheTypedTimeOnOkOnly()
        {
            using (Harness h = new Harness())
            {
                h.Menu("设置时间");
                h.Type(h.FieldAfter("Time:"), "2026-12-25 10:30:00");
                h.Click("OK");
                // The typed colons reach the server as full-width colons. The count of 29 matches
                // UTF-8: 23 one-byte characters plus two colons of 3 bytes each.
                h.WaitServer("packet 370 (29 bytes): 10001:2026-12-25 10：30：00");
                FrameRunner.RunFrame();
                h.Click("Cancel");
                // The second dialog is cancelled, so no second packet 370 may arrive, and the
                // answer is only logged.
                FrameRunner.RunFrames(5);
                Assert.Single(Regex.Matches(h.ServerLines, "packet 370"));
                Assert.Contains("Message box answered: Cancel", h.DebugLines);
            }
        }

        [Fact]
        public void EventsReachTheListenersTheGameRegisters()
        {
            using (Harness h = new Harness())
            {
                h.Menu("进入城战\n罗兰城战结果\n狼魂领域结果");
                // These log lines are expected from opening the menu entries alone, with no click.
                Assert.Contains("[City war] shows [4, 5, Button=1,MessageBox,menp", h.DebugLines);
                Assert.Contains("[Roland city war result] shows [{_FunctionName='LuoLangChengZhanResult'", h.DebugLines);
                Assert.Contains("[Wolf soul domain result] shows [{_FunctionName='ShowCountryLWResult'", h.DebugLines);
                // An event id with no listener makes DispatchEvent return false and log a warning.
                Assert.False(Global.Data.EventMgr.DispatchEvent(9999, null));
                Assert.Contains("Warning: No listener for event 9999", h.DebugLines);
            }
        }
    }
}
