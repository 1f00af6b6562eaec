/*
 * Tests of the GM panel's lock, paging and closing. After Open, F3 and F2 move between the menu
 * view and the tab bar. A single Menu press that differs from the unlock pattern keeps the panel
 * from drawing anything. Clicking "Switch menu" pages forward until the panel closes.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        [Fact]
        public void UnlockOpenPageAndClose()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                Assert.True(h.Shows("servertime:"));
                Assert.True(h.Shows("↓↓Switch menu↓↓"));
                FrameRunner.PressKey(KeyCode.F3);
                Assert.False(h.Shows("↓↓Switch menu↓↓"));
                FrameRunner.PressKey(KeyCode.F2);
                Assert.True(h.Shows("Recycling of ordinary backpacks"));
                FrameRunner.PressKey(KeyCode.F2);
                Assert.True(h.Shows("Role - Currency Tab Resources"));
                // After "shut down" one more frame must draw no controls at all.
                h.Click("shut down");
                FrameRunner.RunFrame();
                Assert.Empty(FrameRunner.LastFrame);
            }
        }

        [Fact]
        public void OneWrongPressKeepsThePanelLocked()
        {
            using (Harness h = new Harness())
            {
                for (int i = 0; i < Harness.UnlockPattern.Length; i++)
                    FrameRunner.PressKey(KeyCode.Menu, (i == 4 ? 1 - Harness.UnlockPattern[i] : Harness.UnlockPattern[i]) == 1 ? 0.6f : 0);
                FrameRunner.PressKey(KeyCode.Menu, 0.6f);
                FrameRunner.PressKey(KeyCode.F2);
                Assert.Empty(FrameRunner.LastFrame);
            }
        }

        [Fact]
        public void SwitchMenuCyclesPagesAndClosesAtZero()
        {
            using (Harness h = new Harness())
            {
                h.Open();
                // Eight clicks still leave the panel open, and the ninth closes it.
                for (int page = 1; page <= 8; page++)
                    h.Click("↓↓Switch menu↓↓");
                Assert.True(h.Shows("↓↓Switch menu↓↓"));
                h.Click("↓↓Switch menu↓↓");
                Assert.False(h.Shows("↓↓Switch menu↓↓"));
            }
        }
    }
}
