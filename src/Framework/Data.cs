using System;
using System.Collections.Generic;
using System.Linq;
using Server.Data;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Data
{
    /// <summary>The bags a goods can lie in.</summary>
    public enum BagCategores
    {
        Bag = 0,
        Wield = 1,
    }

    /// <summary>One goods of the role's bags.</summary>
    public class BagItem
    {
        /// <summary>The goods' own ID.</summary>
        public int GUID;
        public int GoodsID;
        public int GCount;
        /// <summary>The bag it lies in (BagCategores).</summary>
        public int BindType;
        /// <summary>Its durability.</summary>
        public int Strong;
    }

    public class BagInfo
    {
        public Dictionary<int, BagItem> ItemDic = new Dictionary<int, BagItem>();

        public void Load(List<GoodsData> goods)
        {
            ItemDic = goods.ToDictionary(g => g.Id, g => new BagItem
            {
                GUID = g.Id, GoodsID = g.GoodsID, GCount = g.GCount, BindType = g.Using, Strong = g.Strong,
            });
        }
    }

    public class GoodsOprator
    {
        /// <summary>The goods loses durability; false when the bags hold no such goods.</summary>
        public bool LoseDurability(int goodsID, int guid, int amount)
        {
            BagItem item;
            if (!Bag().ItemDic.TryGetValue(guid, out item) || item.GoodsID != goodsID)
                return false;
            item.Strong = Math.Max(0, item.Strong - amount);
            Debug.Log(string.Format("Goods {0} ({1}): durability {2}", guid, goodsID, item.Strong));
            return true;
        }

        private static BagInfo Bag()
        {
            return SolraViaEngine.GameEngine.Logic.Global.Data.BagInfo;
        }
    }

    public static class SystemIdCode
    {
        /// <summary>Whether goods of the category are equipment, whose durability shows.</summary>
        public static bool IsShowGoodsType(int categoriy)
        {
            return categoriy >= 0 && categoriy < 50;
        }
    }

    public enum GameInfoTypeIndexes
    {
        Normal,
        Error,
    }

    public class TaskCommonData
    {
        public int TaskType;
        public int CurTaskID;
        public int ProcessNumber;
    }

    public class TaskManager
    {
        public List<TaskCommonData> Tasks = new List<TaskCommonData>();

        /// <summary>The task the guide points at.</summary>
        public int GuideTask;

        /// <summary>The first task of the type (1: the main task), or null.</summary>
        public TaskCommonData FindTaskInfoByType(int type)
        {
            return Tasks.FirstOrDefault(t => t.TaskType == type);
        }

        /// <summary>The guide shows the progress of the task it points at.</summary>
        public void UpdateGuideTaskProcessNumber()
        {
            TaskCommonData task = Tasks.FirstOrDefault(t => t.CurTaskID == GuideTask);
            Debug.Log(string.Format("Guide task {0}: progress {1}", GuideTask, task == null ? 0 : task.ProcessNumber));
        }
    }
}
