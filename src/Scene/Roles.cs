using System;
using System.Collections.Generic;
using System.Linq;
using Server.Tools;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameFramework.Logic.Constant;
using SolraViaEngine.GameFramework.Model.Config;
using UnityEngine;

namespace SolraViaEngine.Sprite
{
    /// <summary>A loaded model.</summary>
    public class GResSprite
    {
        public GameObject asset;
    }

    /// <summary>
    /// Which parts of a role's fashion are shown.
    /// </summary>
    public class fashionOpt
    {
        public bool onHelm;
        public bool onWeapon;
        public bool onFace;
        public bool onWing;

        /// <summary>Takes the parts the role shows.</summary>
        public void Set(SolraViaEngine.Sprite.Player.DGOneUser user)
        {
            onHelm = user.userData.ShowHelm;
            onWeapon = true;
            onFace = true;
            onWing = user.userData.ShowWing;
        }

        /// <summary>A copy with the parts fixed as asked.</summary>
        public fashionOpt FixStatus(int suitType, bool helm, bool weapon, bool suit, bool face, bool wing, int lod)
        {
            return new fashionOpt { onHelm = helm, onWeapon = weapon, onFace = face, onWing = wing };
        }

        public override string ToString()
        {
            return string.Format("helm {0}, weapon {1}, face {2}, wing {3}", onHelm, onWeapon, onFace, onWing);
        }
    }

    public static class SpriteCreator
    {
        /// <summary>Makes the NPC of the config at a random point within radius pixels of pos; its scene ID is its NPC ID.</summary>
        public static object CreateNPC(ClientModel.GameSceneModel scene, int npcID, Point pos, System.Random r, int radius)
        {
            SolraViaEngine.GameEngine.Sprite.Npc.NPCVO vo = ConfigNPCs.NPCVODict[npcID];
            GSprite sprite = new GSprite
            {
                name = vo.SName,
                SpriteType = GSpriteTypes.NPC,
                objID = npcID,
                ExtensionID = npcID,
                Coordinate = new Point(pos.X + r.Next(-radius, radius + 1), pos.Y + r.Next(-radius, radius + 1)),
            };
            Debug.Log(string.Format("NPC {0} ({1}) made at {2}", vo.SName, npcID, sprite.Coordinate));
            return sprite;
        }
    }
}

namespace SolraViaEngine.Sprite.Player
{
    /// <summary>What the scene knows of a role: its numbers and its other attributes.</summary>
    public class UserData
    {
        public int[] intData = new int[SolreLiaLua.LuaInterface.RoleDataUpdates.COUNT];
        /// <summary>Other attributes by key; the fashion slots (MixCatergories) hold goods IDs joined by ','.</summary>
        public Dictionary<int, string> dicOtherAttributeData = new Dictionary<int, string>();
        public bool ShowHelm = true;
        public bool ShowWing = true;
    }

    /// <summary>A role's model and what it wears.</summary>
    public class RoleAsset
    {
        public int Occupation;
        /// <summary>The loaded model, a GResSprite.</summary>
        public object gameobject;
        public string OccSuit = string.Empty;
        public List<int> WornParts = new List<int>();

        /// <summary>Puts the fashion parts on the model, as the option shows them.</summary>
        public void PartLODrule(object model, List<int> fashions, SolraViaEngine.Sprite.fashionOpt option, bool lod)
        {
            WornParts = new List<int>(fashions);
            GameObject go = model as GameObject ?? (model as SolraViaEngine.Sprite.GResSprite)?.asset;
            if (go == null)
                Debug.Log(string.Format("No model wears [{0}]", fashions.SJoin()));
            else
                Debug.Log(string.Format("Model {0} at {1} facing {2} wears [{3}] ({4})", go.name, go.transform.position, go.transform.eulerAngles.y, fashions.SJoin(), option));
        }

        public void SetOccSuit(string suit, List<int> fashions)
        {
            OccSuit = suit;
            Debug.Log(string.Format("Occupation {0} suit: {1}", Occupation, suit));
        }
    }

    public class DGOneUser
    {
        public long userDBId;
        public UserData userData = new UserData();
        public RoleAsset asset = new RoleAsset();
    }

    /// <summary>A role's view data.</summary>
    public class RoleVO
    {
        public long RoleID;
        public string Occupation = "0";
        public Dictionary<int, string> OtherAttributeDict = new Dictionary<int, string>();

        public void ConvertGoodsDictFromOtherAttributes(Dictionary<int, string> attributes)
        {
            OtherAttributeDict = new Dictionary<int, string>(attributes);
        }

        public void SetFashionToSave(int slot, string goodsIDs)
        {
            OtherAttributeDict[slot] = goodsIDs;
        }

        /// <summary>The goods IDs of every fashion slot, joined by ','.</summary>
        public string GetFashionToSave()
        {
            return string.Join(",", OtherAttributeDict.Where(p => Enum.IsDefined(typeof(MixCatergories), p.Key))
                .SelectMany(p => p.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
        }
    }

    public static class ChangeUI
    {
        /// <summary>The fashion goods IDs to show on the model, from the role's attributes.</summary>
        public static void CalculateFashion(GameObject gameObject, bool isLeader, bool showHelm, bool showweapon, bool showSuit,
            bool showFace, bool showWing, GameObject fender, Dictionary<int, string> attr, out List<int> fashions)
        {
            fashions = new List<int>();
            Dictionary<MixCatergories, bool> shown = new Dictionary<MixCatergories, bool>
            {
                { MixCatergories.HELM_WEAPON, showHelm || showweapon }, { MixCatergories.SUIT, showSuit },
                { MixCatergories.FACE, showFace }, { MixCatergories.WING, showWing },
            };
            foreach (KeyValuePair<MixCatergories, bool> slot in shown)
            {
                string ids;
                if (slot.Value && attr.TryGetValue((int)slot.Key, out ids))
                    foreach (string id in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        fashions.Add(LibExt.SafeToInt32(id));
            }
        }
    }
}
