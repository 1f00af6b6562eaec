/*
 * Supplies the constants, configuration tables and grid arithmetic that scene code reads.
 * ConfigNPCs.Load fills a dictionary of NPC records from XML elements, keyed by ID.
 * GameManager.MapMgr.ActiveTerrain holds the grid size that MapUtils uses to turn grids into world
 * points and that ScenePath uses to turn pixel coordinates into grids. ScenePath works out a fixed
 * 20 by 14 grid window around the leader. Its four corners all come from the same clamped starting
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameEngine.Sprite.Npc;
using SolraViaEngine.GameFramework.Logic.Constant;
using UnityEngine;

namespace SolraViaEngine.GameFramework.Logic.Constant
{
    public static class GameAnimationNames
    {
        public const string STAND = "Stand";
        public const string ATTACK = "Attack";
        public const string MAGIC = "Magic";
    }

    /// <summary>
    /// Entry i is i times 45 degrees, so index 2 is 90 and index 7 is 315.
    /// </summary>
    public static class RoleDirction
    {
        /// <summary>The angle of each of the eight directions.</summary>
        public static readonly float[] DIR8_DEGREE = { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f };
    }

    /// <summary>Fashion slots of a role's other attributes.</summary>
    public enum MixCatergories
    {
        HELM_WEAPON = 1,
        SUIT = 2,
        FACE = 3,
        WING = 4,
    }

    public enum AttackTypes
    {
        AtAttack,
        AtBeAttacked,
        AtMiss,
    }
}

namespace SolraViaEngine.GameFramework.Model.Config
{
    /// <summary>The NPC table, from Config/NPCs.xml.</summary>
    public static class ConfigNPCs
    {
        public static Dictionary<int, NPCVO> NPCVODict = new Dictionary<int, NPCVO>();

        public static void Load()
        {
            // Clearing first means a second Load replaces the table instead of merging into it.
            NPCVODict.Clear();
            foreach (XElement element in Global.GetXElementList(Global.GetGameResXml("Config/NPCs.xml"), "NPC"))
            {
                NPCVO vo = new NPCVO
                {
                    ID = Global.GetXElementAttributeInt(element, "ID"),
                    SName = Global.GetXElementAttributeStr(element, "SName"),
                };
                // Assigning by key means a later element with an ID already seen overwrites the
                // earlier one.
                NPCVODict[vo.ID] = vo;
            }
        }
    }

    public static class ConfigRoles
    {
        /// <summary>How the occupation's base class attacks: 0 close, 1 magic, 2 ranged.</summary>
        public static int GetJobAttackType(int occupation)
        {
            // The result is the remainder of the base class ID divided by 3. For a base ID of 5 it
            // gives 2, which is ranged.
            return Global.CalcOriginalOccupationID(occupation) % 3;
        }
    }

    /// <summary>The models of refined goods, by goods ID.</summary>
    public static class ConfigStrong
    {
        public static Dictionary<int, string> RefineStrongModelMap = new Dictionary<int, string>();
    }

    public class RoleAnimationConfig
    {
        private static RoleAnimationConfig instance;

        public static RoleAnimationConfig Instance()
        {
            // Created on the first call and returned on every later call.
            return instance ?? (instance = new RoleAnimationConfig());
        }

        public string AttackAnimationName(int attackType)
        {
            // Only type 1 gets the Magic animation. Types 0 and 2 from GetJobAttackType, and any
            // other value, play Attack.
            return attackType == 1 ? GameAnimationNames.MAGIC : GameAnimationNames.ATTACK;
        }
    }
}

namespace SolraViaEngine.GameEngine.Sprite.Npc
{
    public class NPCVO
    {
        public int ID;
        public string SName;
    }
}

namespace SolreLiaLua
{
    public static class LuaInterface
    {
        /// <summary>Indexes of a role's numbers (UserData.intData).</summary>
        public static class RoleDataUpdates
        {
            public const int LEVEL = 0;
            public const int OCCUPATION = 1;
            /// <summary>
            /// Equals the number of indexes listed before it.
            /// </summary>
            public const int COUNT = 2;
        }
    }
}

namespace SolraViaEngine.GameFramework
{
    /// <summary>The terrain of a map: its size in grids.</summary>
    public class MapTerrain
    {
        /// <summary>Pixels of a grid side.</summary>
        public int GridSize = 64;
        /// <summary>
        /// With the default 64 pixel grid, 256 grids span 16384 pixels on each axis.
        /// </summary>
        public int GridCols = 256;
        public int GridRows = 256;
    }

    public class MapMgr
    {
        public MapTerrain ActiveTerrain = new MapTerrain();
    }

    public static class GameManager
    {
        public static MapMgr MapMgr = new MapMgr();
    }

    public static class AnimationExt
    {
        /// <summary>Plays the animation in step with the fixed update.</summary>
        public static void playOnSynWithFixUpdate(this Animation animation, string name)
        {
            animation.Play(name);
        }
    }
}

namespace Maths
{
    public static class MapUtils
    {
        /// <summary>The world point on the terrain at a grid.</summary>
        public static Vector3 GetTerrainPoint(SolraViaEngine.GameFramework.MapTerrain terrain, int gridX, int gridY)
        {
            // Grid X becomes world x and grid Y becomes world z, at height 0. For example, grid 10
            // with 64 pixel grids is 640 pixels before dividing by PixelsPerUnit.
            return new Vector3(gridX * terrain.GridSize / GSprite.PixelsPerUnit, 0f, gridY * terrain.GridSize / GSprite.PixelsPerUnit);
        }
    }
}

namespace SolraViaEngine.GameFramework.CamareSystem
{
    public class CoordMgr
    {
        /// <summary>The map point under the mouse; with no mouse, the leader's place.</summary>
        public Point GetClientMouse()
        {
            // Always returns the leader's coordinate; no mouse position is read here.
            return Global.Data.Leader.Coordinate;
        }
    }
}

namespace SolraViaEngine.GameFramework.ROL
{
    public class ClientLogic
    {
        public static ClientLogic getInstance = new ClientLogic();

        public object mapSceneModel
        {
            // Hands back Global.Data.GameScene typed as object, so callers must cast it.
            get { return Global.Data.GameScene; }
        }
    }
}

namespace SolraViaEngine.GameFramework.ROL.Path
{
    /// <summary>
    /// The grids the leader sees: a window of ViewCols by ViewRows grids around it.
    /// </summary>
    public static class ScenePath
    {
        public const int ViewCols = 20;
        public const int ViewRows = 14;

        private static Point Grid(GSprite sprite)
        {
            int size = GameManager.MapMgr.ActiveTerrain.GridSize;
            // Integer division truncates toward zero. X 650 with 64 pixel grids gives grid 10.
            return new Point(sprite.Coordinate.X / size, sprite.Coordinate.Y / size);
        }

        /// <summary>Bottom left.</summary>
        public static Point GetStartRightBottomGrid(GSprite leader)
        {
            Point g = Grid(leader);
            // Steps back half the window, 10 columns and 7 rows, and clamps at 0. A leader at grid
            // (25, 3) gives (15, 0).
            return new Point(Math.Max(0, g.X - ViewCols / 2), Math.Max(0, g.Y - ViewRows / 2));
        }

        /// <summary>Bottom right.</summary>
        public static Point GetEndRightBottomGrid(ClientModel.GameSceneModel scene)
        {
            Point start = GetStartRightBottomGrid(scene.mainPeople);
            // Adds 19 columns to the start, so the window is 20 grids wide on the starting row.
            return new Point(start.X + ViewCols - 1, start.Y);
        }

        /// <summary>Top left.</summary>
        public static Point GetStartTopLeftGrid(GSprite leader)
        {
            Point start = GetStartRightBottomGrid(leader);
            // Adds 13 rows to the start, so the window is 14 grids tall in the starting column.
            return new Point(start.X, start.Y + ViewRows - 1);
        }

        /// <summary>Top right.</summary>
        public static Point GetEndTopLeftGrid(ClientModel.GameSceneModel scene)
        {
            Point start = GetStartRightBottomGrid(scene.mainPeople);
            // The corner opposite the start. For a start of (15, 0) it is (34, 13).
            return new Point(start.X + ViewCols - 1, start.Y + ViewRows - 1);
        }

        /// <summary>Length of the window, in grids.</summary>
        public static int GetEnd(ClientModel.GameSceneModel scene)
        {
            // The scene argument is not read; the result is always the column count.
            return ViewCols;
        }

        /// <summary>Width of the window, in grids.</summary>
        public static int GetStart(ClientModel.GameSceneModel scene)
        {
            // The scene argument is not read; the result is always the row count.
            return ViewRows;
        }
    }
}
