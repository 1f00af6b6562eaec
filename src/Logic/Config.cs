/*
 * Loads client config tables from XML under GameRes into static lookups. ConfigGoods and
 * ConfigMonsters each clear their dictionary and refill it, keyed by ID, from their own file.
 * ConfigLoader.Load runs those two and ConfigNPCs.Load, then fills Global.Data's level-up
 * experience array, its rebirth proportion map and the extended property names. Every reader goes
 * through Global's XML helpers, so a missing attribute reads as empty text. Lookups such as
 * GetGoodNoteType return -1 until Load has filled the table.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SolraViaEngine.GameEngine.Sprite.Npc;

namespace SolraViaEngine.GameEngine.Logic
{
    public class GoodVO
    {
        public int ID;
        public string Title;
        public int Categoriy;
        public int SuitID;
        /// <summary>1 for rebirth equipment.</summary>
        public int RebornEquip;
        public int ToOccupation;
        public int Color;
    }

    /// <summary>
    /// The goods table, from Config/Goods.xml.
    /// </summary>
    public static class ConfigGoods
    {
        /// <summary>
        /// Keyed by the ID attribute of each Item row, and filled only by Load.
        /// </summary>
        public static Dictionary<int, GoodVO> GoodsXmlNodeDict = new Dictionary<int, GoodVO>();

        /// <summary>Names of the goods colours.</summary>
        public static Dictionary<int, string> debugMap = new Dictionary<int, string>
        {
            { 0, "White" }, { 1, "Green" }, { 2, "Blue" }, { 3, "Purple" }, { 4, "Orange" },
        };

        public static void Load()
        {
            // Clearing first makes Load repeatable: a reload drops goods that are no longer in the
            // file instead of keeping stale entries.
            GoodsXmlNodeDict.Clear();
            foreach (XElement element in Global.GetXElementList(Global.GetGameResXml("Config/Goods.xml"), "Item"))
            {
                GoodVO vo = new GoodVO
                {
                    ID = Global.GetXElementAttributeInt(element, "ID"),
                    Title = Global.GetXElementAttributeStr(element, "Title"),
                    Categoriy = Global.GetXElementAttributeInt(element, "Categoriy"),
                    SuitID = Global.GetXElementAttributeInt(element, "SuitID"),
                    RebornEquip = Global.GetXElementAttributeInt(element, "RebornEquip"),
                    ToOccupation = Global.GetXElementAttributeInt(element, "ToOccupation"),
                    Color = Global.GetXElementAttributeInt(element, "Color"),
                };
                // The indexer is used rather than Add, so a duplicate ID does not throw and the
                // later row replaces the earlier one.
                GoodsXmlNodeDict[vo.ID] = vo;
            }
        }

        /// <summary>The category of the goods, or -1 when the table has no such goods.</summary>
        public static int GetGoodNoteType(int goodsID)
        {
            GoodVO vo;
            // Callers get -1 both for an unknown ID and before Load has run, so they cannot tell
            // the two cases apart.
            return GoodsXmlNodeDict.TryGetValue(goodsID, out vo) ? vo.Categoriy : -1;
        }
    }

    public class MonsterVO
    {
        public int ID;
        public string SName;
    }

    /// <summary>
    /// The monster table, from Config/Monsters.xml.
    /// </summary>
    public static class ConfigMonsters
    {
        public static Dictionary<int, MonsterVO> MonsterXmlNode = new Dictionary<int, MonsterVO>();

        public static void Load()
        {
            MonsterXmlNode.Clear();
            foreach (XElement element in Global.GetXElementList(Global.GetGameResXml("Config/Monsters.xml"), "Monster"))
            {
                MonsterVO vo = new MonsterVO
                {
                    ID = Global.GetXElementAttributeInt(element, "ID"),
                    SName = Global.GetXElementAttributeStr(element, "SName"),
                };
                // As with goods, a repeated monster ID keeps the last row read.
                MonsterXmlNode[vo.ID] = vo;
            }
        }
    }

    /// <summary>
    /// Reads the rest of the config that the client keeps: the level-up experience and the
    /// property names.
    /// </summary>
    public static class ConfigLoader
    {
        public static void Load()
        {
            ConfigGoods.Load();
            ConfigMonsters.Load();
            SolraViaEngine.GameFramework.Model.Config.ConfigNPCs.Load();

            XElement levels = Global.GetGameResXml("Config/LevelUp.xml");
            List<XElement> rows = Global.GetXElementList(levels, "Level");
            // The array has one slot more than there are rows, so that level IDs 1 to Count index
            // it directly and slot 0 stays 0. For example, three rows with IDs 1, 2 and 3 give a
            // length of 4. A row ID above the row count falls outside the array and throws.
            long[] experience = new long[rows.Count + 1];
            foreach (XElement row in rows)
                experience[Global.GetXElementAttributeInt(row, "ID")] = long.Parse(Global.GetXElementAttributeStr(row, "Exp"));
            // The finished array is swapped in whole, so readers see either the old table or the
            // new one, never a half-filled one.
            Global.Data.LevelUpExperienceList = experience;
            Global.Data.LevelUpExpProportionList.Clear();
            // ChangeLife rows are keyed by their Count attribute. The proportion is parsed with
            // the invariant culture, so "1.5" reads as 1.5 whatever the machine's locale is.
            foreach (XElement row in Global.GetXElementList(levels, "ChangeLife"))
                Global.Data.LevelUpExpProportionList[Global.GetXElementAttributeInt(row, "Count")] =
                    double.Parse(Global.GetXElementAttributeStr(row, "Proportion"), System.Globalization.CultureInfo.InvariantCulture);

            List<XElement> props = Global.GetXElementList(Global.GetGameResXml("Config/ExtPropIndexes.xml"), "ExtPropIndexes");
            // Names keep the file's row order, so a property's index is its row position in
            // ExtPropIndexes.xml.
            ExtPropIndexes.ExtPropIndexChineseNames = props.ConvertAll(e => Global.GetXElementAttributeStr(e, "Description")).ToArray();
        }
    }
}
