using System;
using System.Collections.Generic;
using System.Linq;
using Server.Data;
using SolraViaEngine.Drawing;
using SolraViaEngine.GameEngine.Data;
using SolraViaEngine.GameEngine.FileSystem;
using SolraViaEngine.GameEngine.Logic;
using SolraViaEngine.GameEngine.Sprite;
using SolraViaEngine.GameFramework.GameForScene;
using SolraViaEngine.GameFramework.Logic.Constant;
using SolraViaEngine.Sprite;
using SolraViaEngine.Sprite.Player;
using UnityEngine;

namespace ClientModel
{
    /// <summary>
    /// The map the leader is on: its sprites and its light curtains.
    /// </summary>
    public class GameSceneModel
    {
        public Dictionary<ushort, GSprite> DictGSprite = new Dictionary<ushort, GSprite>();

        /// <summary>The leader.</summary>
        public GSprite mainPeople;

        /// <summary>State of each light curtain of the map, by ID.</summary>
        public Dictionary<int, int> GuangMuStates = new Dictionary<int, int> { { 1, 0 }, { 2, 0 }, { 3, 0 } };

        public void SetGuangMuState(int id, int state)
        {
            if (!GuangMuStates.ContainsKey(id))
            {
                Debug.LogWarning("No light curtain " + id + " on this map");
                return;
            }
            GuangMuStates[id] = state;
            Debug.Log(string.Format("Light curtain {0}: state {1}", id, state));
        }

        public void SetGuangMuStateAll(int state)
        {
            foreach (int id in GuangMuStates.Keys.ToList())
                SetGuangMuState(id, state);
        }

        public virtual void OnLeaderLogin(RoleData role)
        {
        }
    }
}

namespace SolraViaEngine.GameFramework.GameForScene
{
    /// <summary>
    /// The map scene with the roles it shows, by role ID.
    /// </summary>
    public class MapCopyGame : ClientModel.GameSceneModel
    {
        public Dictionary<long, DGOneUser> dicRoles = new Dictionary<long, DGOneUser>();

        /// <summary>The logged-in role joins the roles of the scene, wearing its model.</summary>
        public override void OnLeaderLogin(RoleData role)
        {
            DGOneUser user;
            if (!dicRoles.TryGetValue(role.RoleID, out user))
            {
                user = new DGOneUser { userDBId = role.RoleID };
                GResMgr.Instance.getRes(AssetsPath.GetResPath(0, ""), typeof(GameObject), false,
                    delegate (GameObject model) { user.asset.gameobject = new GResSprite { asset = UnityEngine.Object.Instantiate(model) }; });
                dicRoles[role.RoleID] = user;
            }
            user.userData.intData[SolreLiaLua.LuaInterface.RoleDataUpdates.OCCUPATION] = role.Occupation;
            user.asset.Occupation = role.Occupation;
            GameObject leader = ((GResSprite)user.asset.gameobject).asset;
            leader.name = role.RoleName;
            leader.transform.position = mainPeople.FootPoint;
            // What the role wears shows as its helm and weapon fashion.
            user.userData.dicOtherAttributeData[(int)MixCatergories.HELM_WEAPON] =
                string.Join(",", role.GoodsDataList.Where(g => g.Using == (int)BagCategores.Wield).Select(g => g.GoodsID));
        }
    }
}
