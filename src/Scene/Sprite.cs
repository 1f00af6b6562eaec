using System;
using System.Collections.Generic;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine.Logic;
using UnityEngine;

namespace SolraViaEngine.Drawing
{
    /// <summary>A point of the map in pixels.</summary>
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString()
        {
            return "{X=" + X + ",Y=" + Y + "}";
        }
    }
}

namespace SolraViaEngine.GameEngine.Sprite
{
    public enum GSpriteTypes
    {
        Leader,
        Other,
        Monster,
        NPC,
    }

    /// <summary>
    /// A sprite of the scene: the leader, another role, a monster or an NPC.
    /// </summary>
    public class GSprite
    {
        /// <summary>Pixels of the map to one unit of the world.</summary>
        public const float PixelsPerUnit = 100f;

        public string name = string.Empty;
        public GSpriteTypes SpriteType;
        public int RoleID;
        /// <summary>The ID of the sprite in the scene.</summary>
        public int objID;
        /// <summary>The ID of its config (NPC or monster ID).</summary>
        public int ExtensionID;
        /// <summary>Index of its eight directions.</summary>
        public int Direction;
        public Point Coordinate;

        /// <summary>Cooling of the skills, in seconds, by skill ID.</summary>
        public Dictionary<int, int> SkillCooling = new Dictionary<int, int>();
        public DateTime NoneFightReduceCoolingRefershTime;
        public DateTime CoolingEndTime;

        /// <summary>Where it stands in the world.</summary>
        public Vector3 FootPoint
        {
            get { return new Vector3(Coordinate.X / PixelsPerUnit, 0f, Coordinate.Y / PixelsPerUnit); }
        }

        /// <summary>Out of fight, the cooling of the skill goes down by a second.</summary>
        public void NoneFightReduceCooling(int skillID)
        {
            int cooling;
            SkillCooling.TryGetValue(skillID, out cooling);
            SkillCooling[skillID] = Math.Max(0, cooling - 1);
        }

        /// <summary>The cooling ends when the longest cooling left has passed.</summary>
        public void SynCoolingEndTime()
        {
            int longest = 0;
            foreach (int cooling in SkillCooling.Values)
                longest = Math.Max(longest, cooling);
            CoolingEndTime = DateTime.Now.AddSeconds(longest);
            Debug.Log(string.Format("{0}: cooling ends at {1:HH:mm:ss} ({2} skills)", name, CoolingEndTime, SkillCooling.Count));
        }
    }

    /// <summary>
    /// The leader's position in world units.
    /// </summary>
    public static class LeaderInfo
    {
        public static Vector2 LeaderPos
        {
            get
            {
                Point p = Global.Data.Leader.Coordinate;
                return new Vector2(p.X / GSprite.PixelsPerUnit, p.Y / GSprite.PixelsPerUnit);
            }
        }
    }
}
