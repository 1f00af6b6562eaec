/*
 * Tests of the GM panel's role and goods tabs. Each test opens a tab through Harness, types or
 * clicks one frame at a time, then checks what the last frame drew or which GM commands the server
 * printed. Sent turns the server log into the ordered list of values sent for one command, so a
 * test can compare the whole sequence. Every test builds a new Harness, so Global.Data and
 * TestGUIData start from their first values. Fields are found by the label drawn just before them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SolraViaEngine.GameEngine.Logic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameDataTests
    {
        /// <summary>
        /// Returns, in print order, the text after "[server] GM &lt;command&gt; " on each server
        /// line. The command is escaped so '-' and '.' match literally, and the optional \r accepts
        /// either line ending. For example, "[server] GM -addexp Tester 500" with command "-addexp
        /// Tester" gives "500".
        /// </summary>
        private static string[] Sent(Harness h, string command)
        {
            return Regex.Matches(h.ServerLines, @"\[server\] GM " + Regex.Escape(command) + @" (.*)\r?\n").Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void Tab10ShowsTheRoleAndTeleportsTheLeader()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                h.Click("letter interest");
                Assert.True(h.Shows("1 Official"));
                Assert.True(h.Shows("Local test serv"));
                // The first field after the "direction:" label is the one before the map field.
                // The test takes the next three field numbers as map, x and y, and the fourth as
                // the role name.
                int map = h.FieldAfter("direction:", 1) + 1;
                // QueueType for several fields followed by a single RunFrame enters all three
                // values in the same frame, while h.Type would run a frame after each field.
                FrameRunner.QueueType(map, "12");
                FrameRunner.QueueType(map + 1, "300");
                FrameRunner.QueueType(map + 2, "400");
                FrameRunner.RunFrame();
                h.Click("Teleport (map)");
                Assert.True(h.Shows("12"));
                // The drawn x and y texts end with a space, so the assertions compare "300 " and
                // "400 ", not the bare numbers.
                Assert.Contains(FrameRunner.LastFrame, c => c.Text == "300 ");
                Assert.Contains(FrameRunner.LastFrame, c => c.Text == "400 ");
                h.Type(map + 3, "Bob");
                h.Click("Teleportation (role)");
                h.WaitServer("GM -follow Bob");
                // After the role teleport is sent, the "Role 1" label is no longer drawn.
                Assert.False(h.Shows("Role 1"));
            }
        }

        [Fact]
        public void OrdinaryBagRecycleDestroysTheBagsGoodsButNotTheWornOnes()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                h.Click("Recycling of ordinary backpacks");
                // The recycle counts as done once three packet-300 lines whose body starts with
                // "10001:" are logged. After that, none of them may carry "10001:1:1000", and
                // exactly one item stays in the bag.
                h.RunUntil(() => Regex.Matches(h.ServerLines, @"packet 300 \(\d+ bytes\): 10001:").Count == 3);
                Assert.DoesNotContain("10001:1:1000", h.ServerLines);
                Assert.Single(Global.Data.BagInfo.ItemDic);
            }
        }

        [Fact]
        public void UpgradeSendsTheMissingExperienceScaledAndInChunks()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                // A change-life count of 1 selects the 1.5 scaling that Scaled reproduces below.
                Global.Data.roleData.ChangeLifeCount = 1;
                h.Type(h.FieldAfter("upgrade"), "80");
                h.Click("upgrade");
                h.RunUntil(() => Sent(h, "-addexp Tester").Length == 4);
                // Rebirth 1 scales by 1.5: from level 77 on, a level needs over a billion and goes alone.
                long[] table = Global.Data.LevelUpExperienceList;
                // Each level's table entry is multiplied by 1.5 and truncated to long before
                // summing, over from..to inclusive. Scaled(78, 78), for example, is level 78's
                // entry times 1.5.
                long Scaled(int from, int to) => Enumerable.Range(from, to - from + 1).Sum(l => (long)(table[l] * 1.5));
                Assert.True(Scaled(76, 76) < 1000000000 && Scaled(77, 77) > 1000000000);
                // Typing 80 must produce exactly four sends: one chunk for levels 51 through 77
                // less 1000, then 78, 79 and 80 on their own.
                Assert.Equal(new[] { Scaled(51, 77) - 1000, Scaled(78, 78), Scaled(79, 79), Scaled(80, 80) }.Select(v => v.ToString()), Sent(h, "-addexp Tester"));
                h.Type(h.FieldAfter("upgrade"), "120");
                h.Click("upgrade");
                // Asking for 120, past the end of the table, must finish with the scaled value of
                // the last table entry and log no exception.
                h.RunUntil(() => Sent(h, "-addexp Tester").Last() == Scaled(table.Length - 1, table.Length - 1).ToString());
                Assert.DoesNotContain("Exception", h.DebugLines);
            }
        }

        [Fact]
        public void ExperienceFillsAnEmptyFieldBeforeItSends()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                // With the field empty, the first click only fills in 2000000000. The second click
                // sends it, and Assert.Single proves the first click sent nothing.
                h.Click("experience");
                Assert.Equal("2000000000", FrameRunner.LastFrame.First(c => c.Number == h.FieldAfter("experience")).Text);
                h.Click("experience");
                h.WaitServer("GM -addexp Tester 2000000000");
                Assert.Single(Sent(h, "-addexp Tester"));
            }
        }

        [Fact]
        public void ArticleTurnsTheExcellenceOfRebirthGoodsOnly()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                int id = h.FieldAfter("article");
                FrameRunner.QueueType(id, "2000");
                // The field six numbers after the goods id is taken as the excellence field.
                FrameRunner.QueueType(id + 6, "3");
                FrameRunner.RunFrame();
                h.Click("article");
                // Goods 2000 with excellence 3 is sent as 107, goods 1000 sends the typed 3
                // unchanged, and 2001 with 7 sends 7.
                h.WaitServer("GM -addid Tester 2000 1 0 0 0 0 107");
                h.Type(id, "1000");
                h.Click("article");
                h.WaitServer("GM -addid Tester 1000 1 0 0 0 0 3");
                FrameRunner.QueueType(id, "2001");
                FrameRunner.QueueType(id + 6, "7");
                FrameRunner.RunFrame();
                h.Click("article");
                h.WaitServer("GM -addid Tester 2001 1 0 0 0 0 7");
                h.Type(id, "");
                h.Click("article");
                // An empty goods id is sent as 0, and the excellence field keeps the 7 typed
                // before.
                h.WaitServer("GM -addid Tester 0 1 0 0 0 0 7");
            }
        }

        [Fact]
        public void SuitGrantsEachRangeOnceASecond()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                // F2 is pressed after each suit. Fifty frames pass after every suit except 202, so
                // 201 is clicked straight after it.
                foreach (string suit in new[] { "1", "105", "202", "201" })
                {
                    h.Type(h.FieldAfter("Suit"), suit);
                    h.Click("Suit");
                    FrameRunner.PressKey(KeyCode.F2);
                    if (suit != "202")
                        FrameRunner.RunFrames(50);
                }
                h.RunUntil(() => Sent(h, "-addid Tester").Length == 6);
                // The extra 20 frames after six sends let any late seventh send show up in the
                // exact comparison below.
                FrameRunner.RunFrames(20);
                // The six expected lines come in pairs: 1000 and 1001, 2000 and 2001, 3000 and
                // 3001. The sixth value is 1 for the 1000s and 3000s and 0 for the 2000s.
                Assert.Equal(new[] { "1000 1 0 0 0 1 0", "1001 1 0 0 0 1 0", "2000 1 0 0 0 0 0", "2001 1 0 0 0 0 0", "3000 1 0 0 0 1 0", "3001 1 0 0 0 1 0" }, Sent(h, "-addid Tester"));
            }
        }

        [Fact]
        public void SearchesListIdsAndTitlesWhoseClickFillsTheFields()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                h.Type(h.FieldAfter("Check items") , "Sword");
                // Search results are drawn as index:id:name.
                Assert.True(h.Shows("0:1000:Dragon Sword"));
                Assert.True(h.Shows("1:1003:Short Sword"));
                h.Click("1:1003:Short Sword");
                // Clicking a result copies its id into both GoodsID and PackedGoodsID.
                Assert.Equal("1003", TestGUIData.GoodsID);
                Assert.Equal("1003", TestGUIData.PackedGoodsID);
                h.Type(h.FieldAfter("Check monster"), "Goblin");
                // A monster search replaces the item results in the list.
                Assert.False(h.Shows("0:1000:Dragon Sword"));
                h.Click("2:110:Goblin King");
                h.Click("Brush strange");
                h.WaitServer("GM -summon 110 1");
                h.Type(h.FieldAfter("Check items"), "S");
                // After the monster search, typing S into the item search leads the list with the
                // monster entry "0:100:Forest Goblin".
                Assert.True(h.Shows("0:100:Forest Goblin"));
            }
        }

        [Fact]
        public void MenuRowsSendTheirFormatUntilThePanelIsOpenedAgain()
        {
            // A plain Harness is used so the test can page with F1 itself instead of going through
            // the tab bar.
            using (Harness h = new Harness())
            {
                h.Open();
                FrameRunner.PressKey(KeyCode.F1);
                // The field is cleared first so the 70 that follows is not appended to the text
                // already there.
                h.Type(h.FieldAfter("grade"), "");
                h.Type(h.FieldAfter("grade"), "70");
                h.Click("grade");
                h.WaitServer("GM -setlev Tester 70 0 0");
                h.Click("recover");
                h.WaitServer("GM -recover Tester");
                FrameRunner.PressKey(KeyCode.F3);
                // F3 and then F1 twice reopen the same page, and the grade row falls back to
                // sending 60 instead of the 70 typed before.
                FrameRunner.PressKey(KeyCode.F1);
                FrameRunner.PressKey(KeyCode.F1);
                h.Click("grade");
                h.WaitServer("GM -setlev Tester 60 0 0");
            }
        }

        [Fact]
        public void SignetSendsTheEmblemOfTheLevelAndStar()
        {
            using (Harness h = Harness.OnTab("Role 1"))
            {
                h.Click("Role 2");
                int level = h.FieldAfter("Signet");
                FrameRunner.QueueType(level, "1");
                FrameRunner.QueueType(level + 1, "2");
                FrameRunner.QueueType(level + 2, "500");
                FrameRunner.RunFrame();
                h.Click("Signet");
                // Level 1, star 2 and count 500 are sent as "0 102 500".
                h.WaitServer("GM -huiji 0 102 500");
                // With HuiJiUp set to "9" and the panel paged twice with F2, the same fields send
                // -1 in place of 102.
                TestGUIData.HuiJiUp = "9";
                FrameRunner.PressKey(KeyCode.F2);
                FrameRunner.PressKey(KeyCode.F2);
                h.Click("Signet");
                h.WaitServer("GM -huiji 0 -1 500");
            }
        }
    }
}
