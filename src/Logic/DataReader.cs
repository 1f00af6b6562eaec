using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SolraViaEngine.GameEngine.Logic;

namespace DataReader
{
    /// <summary>One shared instance of a config reader, made (and read) on first use.</summary>
    public static class ConfigbaseEx<T> where T : new()
    {
        public static readonly T Instance = new T();
    }

    /// <summary>
    /// The channels (platforms) the role can come from, by PTID, from Config/ChannelName.xml.
    /// </summary>
    public class ConfigChannelName
    {
        private readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public ConfigChannelName()
        {
            foreach (XElement element in Global.GetXElementList(Global.GetGameResXml("Config/ChannelName.xml"), "Channel"))
                names[Global.GetXElementAttributeInt(element, "PTID")] = Global.GetXElementAttributeStr(element, "Name");
        }

        /// <summary>The channel's name; for one not listed, "Unknown" or an empty text.</summary>
        public string GetPTNameByPTID(int ptid, bool unknownIfNone)
        {
            string name;
            if (names.TryGetValue(ptid, out name))
                return name;
            return unknownIfNone ? "Unknown" : string.Empty;
        }
    }
}
