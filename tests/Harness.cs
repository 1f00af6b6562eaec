using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.Tools;
using SolraViaEngine.GameFramework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The program as the start joins it, against the server stand-in started in-process on a
    /// free port: the game's start and the GM panel, frames, and what the server and Debug print.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public static readonly int[] UnlockPattern = { 1, 0, 1, 0, 1, 1, 0, 0, 1 };

        public readonly StandInServer Server;
        private readonly StringWriter serverLines = new StringWriter();
        private readonly StringWriter debugLines = new StringWriter();
        // Writes lock the synchronized writers themselves; reads take the same locks.
        private readonly TextWriter serverSync, debugSync;
        private readonly TextWriter console = Console.Out;

        /// <summary>The game's static state as a new process has it: each test starts from it again.</summary>
        private static readonly Dictionary<FieldInfo, object> Initial = new[] { typeof(TestGUIData), typeof(Global), typeof(TimeManager), typeof(MUDebug) }
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Where(f => !f.IsLiteral)
            .ToDictionary(f => f, f => f.GetValue(null));

        public Harness()
        {
            FrameRunner.Reset();
            FrameRunner.FrameMilliseconds = 2;
            foreach (KeyValuePair<FieldInfo, object> field in Initial)
                field.Key.SetValue(null, field.Value == null || field.Value is string || field.Value.GetType().IsValueType
                    ? field.Value : Activator.CreateInstance(field.Value.GetType()));
            serverSync = TextWriter.Synchronized(serverLines);
            debugSync = TextWriter.Synchronized(debugLines);
            Console.SetOut(debugSync);
            Server = new StandInServer(ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.xml")), serverSync);
            int port = Server.Start(0);
            new GameObject("GameMain").AddComponent<GameMain>();
            Global.Data.ServerData.LastServer.nServerPort = port;
            new GameObject("PlayZone").AddComponent<PlayZone>();
            RunUntil(() => Global.Data.roleData.RoleID != 0);
        }

        private static readonly string MenuFile = Path.Combine(AppContext.BaseDirectory, "GameRes", "GMMenu.txt");
        private string shippedMenu;

        /// <summary>Pages 1 and 2 list these rows instead of the shipped menu until the test ends; page 1 opens.</summary>
        public void Menu(params string[] lists)
        {
            shippedMenu = shippedMenu ?? File.ReadAllText(MenuFile);
            File.WriteAllText(MenuFile, "[list]\n" + string.Join("\n[list]\n", lists) + "\n");
            if (unlocked)
                FrameRunner.PressKey(KeyCode.F1);
            else
                Open();
            FrameRunner.PressKey(KeyCode.F1);
        }

        public string ServerLines
        {
            get { lock (serverSync) return serverLines.ToString(); }
        }

        public string DebugLines
        {
            get { lock (debugSync) return debugLines.ToString(); }
        }

        /// <summary>Runs frames until the condition holds; fails after about two seconds.</summary>
        public void RunUntil(Func<bool> condition)
        {
            for (int i = 0; i < 1000 && !condition(); i++)
                FrameRunner.RunFrame();
            Assert.True(condition(), "Timed out. Server:\n" + ServerLines + "\nDebug:\n" + DebugLines);
        }

        /// <summary>Runs frames until the server has printed the line.</summary>
        public void WaitServer(string line)
        {
            RunUntil(() => ServerLines.Contains("[server] " + line + Environment.NewLine));
        }

        private bool unlocked;

        public void Unlock()
        {
            unlocked = true;
            foreach (int press in UnlockPattern)
                FrameRunner.PressKey(KeyCode.Menu, press == 1 ? 0.6f : 0);
        }

        /// <summary>Unlocks the panel and opens it with a long Menu press.</summary>
        public void Open()
        {
            Unlock();
            FrameRunner.PressKey(KeyCode.Menu, 0.6f);
        }

        /// <summary>A new harness with the panel open on the tab of the tab bar.</summary>
        public static Harness OnTab(string tab)
        {
            Harness h = new Harness();
            h.Open();
            FrameRunner.PressKey(KeyCode.F3);
            FrameRunner.PressKey(KeyCode.F2);
            h.Click(tab);
            return h;
        }

        public void Click(string text, int n = 1)
        {
            FrameRunner.QueueClick(text, n);
            FrameRunner.RunFrame();
        }

        public void Type(int field, string text)
        {
            FrameRunner.QueueType(field, text);
            FrameRunner.RunFrame();
        }

        public bool Shows(string text)
        {
            FrameRunner.RunFrame();
            foreach (DrawnControl control in FrameRunner.LastFrame)
                if (control.Text == text)
                    return true;
            return false;
        }

        /// <summary>The number of the text field drawn right after the control with the text.</summary>
        public int FieldAfter(string text, int n = 1)
        {
            FrameRunner.RunFrame();
            int seen = 0;
            bool found = false;
            foreach (DrawnControl control in FrameRunner.LastFrame)
            {
                if (found && control.Number > 0)
                    return control.Number;
                if (control.Text == text && ++seen == n)
                    found = true;
            }
            throw new InvalidOperationException("No field after " + text + " in\n" + FrameRunner.FormatLastFrame() + "\nDebug:\n" + DebugLines);
        }

        public void Dispose()
        {
            SolraViaEngine.GameEngine.Network.GameInstance.Game.GameClient.Disconnect();
            Server.Stop();
            if (shippedMenu != null)
                File.WriteAllText(MenuFile, shippedMenu);
            Console.SetOut(console);
            FrameRunner.Reset();
        }
    }
}
