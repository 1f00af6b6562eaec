/*
 * Tests of GM commands sent from panel rows, the order field on page 3 and shortcut keys. Each
 * test acts through Harness and then waits for "[server] GM ..." lines or for drawn text. Count
 * tallies how often a command was printed, so tests can check cooldowns, chunking and exact send
 * counts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SolraViaEngine.GameEngine.Logic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GmCommandTests
    {
        /// <summary>
        /// The whole "[server] GM " + text is escaped and matched as a prefix. So "-holyitemlvup"
        /// counts every level-up line whatever its arguments, and "-testdata 0 7 0" counts only
        /// that exact argument list.
        /// </summary>
        private static int Count(Harness h, string text)
        {
            return Regex.Matches(h.ServerLines, Regex.Escape("[server] GM " + text)).Count;
        }

        [Fact]
        public void OrderReachesTheServerAndItsResultShowsOnPage3()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                // Three F1 presses page forward to page 3, where the order field and its result
                // box are.
                for (int i = 0; i < 3; i++)
                    FrameRunner.PressKey(KeyCode.F1);
                h.Type(h.FieldAfter("[ ] Tip destroy"), "-info");
                h.Click("Excuting an order");
                h.WaitServer("GM -info");
                // A result is drawn as the command and then OK, each followed by \r\n. Copy result
                // puts that same text on the system clipboard.
                h.RunUntil(() => FrameRunner.LastFrame.Any(c => c.Text == "-info\r\nOK\r\n"));
                h.Click("Copy result");
                Assert.Equal("-info\r\nOK\r\n", GUIUtility.systemCopyBuffer);
            }
        }

        [Fact]
        public void ResultsShowNewestFirstFiveAtMost()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                for (int i = 0; i < 3; i++)
                    FrameRunner.PressKey(KeyCode.F1);
                int field = h.FieldAfter("[ ] Tip destroy");
                for (int i = 1; i <= 7; i++)
                {
                    h.Type(field, "-n " + i);
                    h.Click("Excuting an order");
                    h.WaitServer("GM -n " + i);
                }
                // After seven orders the result list holds five entries, the last of them "-n 7".
                h.RunUntil(() => TestGUIData.ServerCommandResultList.Count == 5 && TestGUIData.ServerCommandResultList[4].Cmd == "-n 7");
                // The box shows the results newest first, "-n 7" down to "-n 3", so "-n 1" and "-n
                // 2" are no longer shown.
                h.RunUntil(() => FrameRunner.LastFrame.Any(c => c.Text == "-n 7\r\nOK\r\n-n 6\r\nOK\r\n-n 5\r\nOK\r\n-n 4\r\nOK\r\n-n 3\r\nOK\r\n"));
                FrameRunner.PressKey(KeyCode.F3);
                FrameRunner.PressKey(KeyCode.F12);
                // F12's commands push the result list to eight or more entries.
                h.RunUntil(() => TestGUIData.ServerCommandResultList.Count >= 8);
                FrameRunner.PressKey(KeyCode.Menu, 0.6f);
                // Reopening to page 3 with that longer list must not log any exception.
                for (int i = 0; i < 3; i++)
                    FrameRunner.PressKey(KeyCode.F1);
                Assert.DoesNotContain("Exception", h.DebugLines);
            }
        }

        [Fact]
        public void ShortcutKeysSendTheirCommandsWithinTheirCooldowns()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                FrameRunner.PressKey(KeyCode.F9);
                h.WaitServer("GM -recover Tester");
                FrameRunner.PressKey(KeyCode.F12);
                // The second F12 press comes within the cooldown, so "-testdata 0 7 0" is printed
                // once, and still once after five more frames.
                FrameRunner.PressKey(KeyCode.F12);
                h.WaitServer("GM -testdata 0 7 0");
                FrameRunner.RunFrames(5);
                Assert.Equal(1, Count(h, "-testdata 0 7 0"));
                FrameRunner.PressKey(KeyCode.Keypad1);
                // Two quick Keypad1 presses send "-testdata 0 2 1.5" only once. After 50 frames a
                // third press sends "0 2 2".
                FrameRunner.PressKey(KeyCode.Keypad1);
                FrameRunner.RunFrames(50);
                FrameRunner.PressKey(KeyCode.Keypad1);
                h.WaitServer("GM -testdata 0 2 2");
                Assert.Equal(1, Count(h, "-testdata 0 2 1.5"));
                // F6 sends the amount held in moneyValue.
                TestGUIData.moneyValue = "9";
                FrameRunner.PressKey(KeyCode.F6);
                h.WaitServer("GM -addgold Tester 9");
            }
        }

        [Fact]
        public void Tab12RowsSendTheAmountTypedBesideThem()
        {
            using (Harness h = Harness.OnTab("Role 2"))
            {
                // The amount typed once beside Artifact Soul is used by all three rows clicked
                // next.
                h.Type(h.FieldAfter("Artifact Soul"), "500");
                h.Click("gold");
                h.Click("Artifact Soul");
                h.Click("Awakening dust");
                h.WaitServer("GM -addyl Tester 500");
                h.WaitServer("GM -modifyparams Tester 1 500");
                // Awakening dust sends the amount negated, after the fixed "10001 131".
                h.WaitServer("GM -subRoleHuobi 10001 131 -500");
            }
        }

        [Fact]
        public void RelicSplitsItsLevelsAndBuildingUpgradesOncePerLevel()
        {
            using (Harness h = Harness.OnTab("Role 2"))
            {
                h.Type(h.FieldAfter("Relic"), "20");
                h.Click("Relic");
                h.WaitServer("GM -holyitemlvup 1 3 2");
                // Level 20 is split into 9, 9 and 2 over "1 1", "1 2" and "1 3".
                Assert.Equal(new[] { "1 1 9", "1 2 9", "1 3 2" }, Regex.Matches(h.ServerLines, @"holyitemlvup (.*)\r?\n").Select(m => m.Groups[1].Value.Trim()));
                h.Type(h.FieldAfter("Relic"), "0");
                h.Click("Relic");
                h.WaitServer("GM -holyitemlvup 4 6 0");
                // A level of 0 runs on to "4 6 0", which brings the total to 27 level-up lines.
                Assert.Equal(27, Count(h, "-holyitemlvup"));

                h.Click("Fortress");
                h.Type(h.FieldAfter("Barracks"), "3");
                h.Click("upgrade");
                // Barracks level 3 sends "-upBuildLev 2" three times, once for each level.
                h.RunUntil(() => Count(h, "-upBuildLev 2") == 3);
            }
        }

        [Fact]
        public void TalentPointsReconnectAndLogInAgain()
        {
            using (Harness h = Harness.OnTab("Role 2"))
            {
                h.Click("Talent points");
                h.WaitServer("GM -talentCount ");
                // After the talent command the client logs in again, so "login tester" appears a
                // second time.
                h.RunUntil(() => Regex.Matches(h.ServerLines, "login tester").Count == 2);
            }
        }

        [Fact]
        public void ClearTemporaryAttributesSendsTheIndexesF12Sends()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                FrameRunner.PressKey(KeyCode.F12);
                h.WaitServer("GM -testdata 0 7 0");
                FrameRunner.PressKey(KeyCode.F3);
                FrameRunner.PressKey(KeyCode.F2);
                h.Click("Attribute 2");
                h.Click("Clear temporary attributes");
                // Clearing temporary attributes sends "0 1 0" and "0 7 0" one more time each,
                // matching the indexes F12 sends, and never "0 8 0".
                h.RunUntil(() => Count(h, "-testdata 0 1 0") == 2 && Count(h, "-testdata 0 7 0") == 2);
                Assert.Equal(0, Count(h, "-testdata 0 8 0"));
            }
        }

        [Fact]
        public void PropertyTableFillsTab14AfterF12()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                FrameRunner.PressKey(KeyCode.F12);
                FrameRunner.PressKey(KeyCode.F3);
                FrameRunner.PressKey(KeyCode.F2);
                h.Click("Attribute 1");
                // The attribute page draws "Show all" only once F12's results have arrived, so the
                // test waits for it.
                h.RunUntil(() => FrameRunner.LastFrame.Any(c => c.Text == "Show all"));
                h.Click("Show all");
                FrameRunner.RunFrame();
                Assert.Contains(FrameRunner.LastFrame, c => c.Text == "1000" && c.Tint == "green");
                Assert.Contains(FrameRunner.LastFrame, c => c.Text == "Defense");
            }
        }

        [Fact]
        public void Tab13TimeSendsFullWidthColons()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                // The time field's label holds the current server time, formatted down to the
                // second.
                h.Type(h.FieldAfter("Set time:" + Global.GetCorrectDateTime().ToString("yyyy-MM-dd HH:mm:ss")), "2026-12-20 08:00:00");
                h.Click("Set time:*");
                // The dashes and the space are sent as typed, while both colons become full-width
                // colons.
                h.WaitServer("GM -testproc 1000 2026-12-20 08：00：00");
            }
        }
    }
}
