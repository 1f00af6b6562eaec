/*
 * These xUnit tests drive a debug tools panel through a Harness, which clicks labelled buttons,
 * types into numbered text fields and steps frames through FrameRunner. Text queued with QueueType
 * is followed by RunFrame before the next click. Outcomes are read from shared static state such
 * as TestGUIData, TimeManager and Global, from scene objects found by name, and from server
 * messages awaited with WaitServer. Every test except the last opens the panel on the "work With"
 * tab.
 */
using System.Linq;
using Server.Data;
using Server.Tools;
using SolraViaEngine.GameEngine.Common;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.Tools;
using SolraViaEngine.GameFramework.Logic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ToolsTests
    {
        [Fact]
        public void AgreementHelpSwitchesBothWays()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                h.Click("Agreement help");
                Assert.True(h.Shows("First, send a protocol string"));
                // A second click on the same label must restore the first view, so the help button
                // is expected to toggle rather than switch once.
                h.Click("Agreement help");
                Assert.True(h.Shows("Receiving agreement"));
            }
        }

        [Fact]
        public void ReceivedAgreementIsHandledAsIfTheServerSentIt()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                // Field 1 holds the command id and field 2 holds comma-separated text. For
                // "-hello, ,world" the single recorded result is expected to have Cmd "-hello:"
                // and ResultString "world", so the blank middle item adds nothing.
                FrameRunner.QueueType(1, "201");
                FrameRunner.QueueType(2, "-hello, ,world");
                FrameRunner.RunFrame();
                h.Click("Receiving agreement");
                ServerCommandResult result = TestGUIData.ServerCommandResultList.Single();
                Assert.Equal("-hello:", result.Cmd);
                Assert.Equal("world", result.ResultString);
            }
        }

        [Fact]
        public void AgreementSendsTheTypedFieldsWithTheRoleId()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                // Field 3 is the packet id and field 4 the comma list. The "r" item is expected to
                // become 10001, giving "10001:100203:1", which is 5+1+6+1+1 = 14 bytes.
                FrameRunner.QueueType(3, "1907");
                FrameRunner.QueueType(4, "r,100203,1");
                FrameRunner.RunFrame();
                h.Click("Agreement");
                h.WaitServer("packet 1907 (14 bytes): 10001:100203:1");
                // An emptied field still sends the packet, with 0 bytes, instead of being
                // rejected.
                h.Type(4, "");
                h.Click("Agreement");
                h.WaitServer("packet 1907 (0 bytes): \"\"");
            }
        }

        [Fact]
        public void AnalysisParsesEachFieldByItsTypeAndSendsTheObject()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                // Fields 5 and 6 are joined into the type name "Server.Data.RoleData", which
                // Analysis reflects into labelled inputs that FieldAfter locates.
                FrameRunner.QueueType(5, "Server.Data.");
                FrameRunner.QueueType(6, "RoleData");
                FrameRunner.RunFrame();
                h.Click("Analysis");
                Assert.True(h.Shows("variable:HuiJis"));
                Assert.True(h.Shows("Types of:System.Int64"));
                FrameRunner.QueueType(h.FieldAfter("variable:RoleID"), "77");
                FrameRunner.QueueType(h.FieldAfter("variable:RoleName"), "Zed");
                // 5000000000 is larger than any int value, so this only round-trips if each field
                // is parsed by its own declared type.
                FrameRunner.QueueType(h.FieldAfter("variable:Experience"), "5000000000");
                FrameRunner.QueueType(h.FieldAfter("variable:HuiJis"), "1,2,3");
                FrameRunner.QueueType(3, "555");
                FrameRunner.RunFrame();
                h.Click("send");
                RoleData sent = (RoleData)TestGUIData.obj;
                Assert.Equal(77, sent.RoleID);
                Assert.Equal("Zed", sent.RoleName);
                Assert.Equal(5000000000L, sent.Experience);
                Assert.Equal(new[] { 1, 2, 3 }, sent.HuiJis);
                // Serializing and deserializing the sent object checks that the array survives,
                // and its byte count must match the packet length sent under id 555.
                byte[] bytes = DataHelper.ObjectToBytes<object>(sent);
                Assert.Equal(new[] { 1, 2, 3 }, DataHelper.BytesToObject<RoleData>(bytes, 0, bytes.Length).HuiJis);
                h.WaitServer("packet 555 (" + bytes.Length + " bytes)");

                // An unknown type name logs an ArgumentNullException and leaves the earlier
                // RoleData inputs on screen.
                h.Type(6, "NoSuchType");
                h.Click("Analysis");
                Assert.Contains("Error: ArgumentNullException", h.DebugLines);
                Assert.True(h.Shows("variable:RoleID"));
            }
        }

        [Fact]
        public void TimeDifferenceAsksTheServerOrAddsMinutesOrSeconds()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                // The sentinel 123 lets RunUntil notice when the server's reply overwrites the
                // offset.
                TimeManager.LocalTimeSubServerTime = 123;
                h.Click("Client/server time difference [minutes][value]");
                h.WaitServer("time sync");
                h.RunUntil(() => TimeManager.LocalTimeSubServerTime != 123);
                // The test treats 10,000,000 units as one second (see the 5 * 60 * 10000000L
                // below), so the synced offset must be within ±1 second.
                Assert.InRange(TimeManager.LocalTimeSubServerTime, -10000000, 10000000);

                long before = TimeManager.LocalTimeSubServerTime;
                // The value input is the field one past the minutes input that follows the label.
                int value = h.FieldAfter("Client/server time difference [minutes][value]") + 1;
                h.Type(value, "5");
                h.Click("Client/server time difference [minutes][value]");
                Assert.Equal(before + 5 * 60 * 10000000L, TimeManager.LocalTimeSubServerTime);
                // With minutes non-zero, 5 adds 5 × 60 × 10^7 = 3,000,000,000. With minutes set to
                // 0, the same 5 adds only 5 × 10^7 = 50,000,000.
                h.Type(value - 1, "0");
                h.Click("Client/server time difference [minutes][value]");
                Assert.Equal(before + 5 * 60 * 10000000L + 5 * 10000000L, TimeManager.LocalTimeSubServerTime);
            }
        }

        [Fact]
        public void TogglesSetTheOverlaysWhichStayWhenThePanelCloses()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                h.Click("Showing obstacles");
                h.Click("Display visual range");
                h.Click("Invitation to beta");
                Assert.True(DebugInfo.Instance.ShowZhangAiWu);
                Assert.True(Global.g_bIsYaoQingCeShi);
                // After F3 and one frame the view-range cube is still active, but no obstacle cube
                // is found.
                FrameRunner.PressKey(KeyCode.F3);
                FrameRunner.RunFrame();
                Assert.True(GameObject.Find("ViewRangeCube").activeSelf);
                Assert.Null(GameObject.Find("ZuDangCube"));
                // The cube is expected to be gone once the shared ShowViewRange flag is cleared.
                TestGUIData.ShowViewRange = false;
                FrameRunner.RunFrame();
                Assert.Null(GameObject.Find("ViewRangeCube"));
            }
        }

        [Fact]
        public void FpsCounterSwitchesAndCacheClears()
        {
            using (Harness h = Harness.OnTab("work With"))
            {
                FPSCounter counter = Global.MainCamera.GetComponent<FPSCounter>();
                Assert.False(counter.enabled);
                h.Click("Show/hide FPS");
                // Sixty frames are run before the FPS text is checked.
                FrameRunner.RunFrames(60);
                Assert.True(h.Shows("FPS: 50"));
                Assert.True(Caching.cachedCount > 0);
                h.Click("Clear client cache");
                Assert.Equal(0, Caching.cachedCount);
            }
        }

        [Fact]
        public void Page4ShowsTheVoiceAndDecryptionTimes()
        {
            // This test uses the plain constructor and Open instead of OnTab, then reaches page 4
            // by pressing F1 four times.
            using (Harness h = new Harness())
            {
                h.Open();
                USpeaker.CompressLength = 42;
                for (int i = 0; i < 4; i++)
                    FrameRunner.PressKey(KeyCode.F1);
                // The label uses a full-width colon, so the test matches it exactly.
                Assert.True(h.Shows("Compression time："));
                Assert.True(h.Shows("42"));
            }
        }
    }
}
