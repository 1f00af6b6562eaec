using System;
using System.Xml.Linq;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Network.GameInstance;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameFramework.GameForScene;
using SolraViaEngine.GameFramework.Logic;
using SolraViaEngine.GameEngine.Logic.UI.MainBottom.Skill;
using UnityEngine;

namespace SolraViaEngine.GameFramework
{
    public enum GameStates
    {
        Init,
        Playing,
        Sleep,
    }

    /// <summary>
    /// The game's start, the component the scene holds: it sets up the game's data, reads the
    /// settings and the config, makes the camera and the map, connects to the server and logs in,
    /// then hands on what the server sends, frame by frame.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        public static GameMain Instance;

        public GameStates GameState = GameStates.Init;

        private bool progression = true;

        private void Awake()
        {
            Instance = this;
            Global.Data = new GData();
            Global.GGlobal.RegisterListeners(Global.Data.EventMgr);
            XElement settings = Global.GetGameResXml("Settings.xml");
            Global.Data.UserID = Global.GetXElementAttributeStr(settings, "UserID");
            Global.Data.ServerData.LastServer.strServerIP = Global.GetXElementAttributeStr(settings, "ServerIP");
            Global.Data.ServerData.LastServer.nServerPort = Global.GetXElementAttributeInt(settings, "ServerPort");
            Global.Data.ServerData.LastServer.strServerName = Global.GetXElementAttributeStr(settings, "ServerName");
            Context.IsShowGmMenuInMobile = Global.GetXElementAttributeStr(settings, "ShowGmMenuInMobile") == "1";
            ConfigLoader.Load();
        }

        private void Start()
        {
            GameObject camera = new GameObject("Main Camera");
            Global.MainCamera = camera.AddComponent<Camera>();
            camera.AddComponent<FPSCounter>().enabled = false;
            GGlobal.SkillTimerManagerO = new GameObject("SkillTimerManager").AddComponent<SkillTimerManager>();

            MapCopyGame scene = new MapCopyGame();
            Global.Data.Leader = new GSprite { name = "Leader", SpriteType = GSpriteTypes.Leader };
            scene.mainPeople = Global.Data.Leader;
            Global.Data.GameScene = scene;
            Game.Connect();
        }

        private void Update()
        {
            if (progression)
                Game.GameClient.ProcessReceived();
        }

        /// <summary>The game stops handling what the server sends.</summary>
        public void StopProgression()
        {
            progression = false;
            Debug.Log("Game progression stopped");
        }

        public void SetGameState(GameStates state)
        {
            GameState = state;
            Debug.Log("Game state: " + state);
        }
    }
}
