using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;

namespace Server.Tools
{
    /// <summary>
    /// Binary form of the protocol data classes (protobuf).
    /// </summary>
    public static class DataHelper
    {
        /// <summary>Serializes by the object's own type, so T may be object.</summary>
        public static byte[] ObjectToBytes<T>(T instance)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                RuntimeTypeModel.Default.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static T BytesToObject<T>(byte[] data, int offset, int count)
        {
            using (MemoryStream ms = new MemoryStream(data, offset, count))
                return (T)RuntimeTypeModel.Default.Deserialize(ms, null, typeof(T));
        }
    }

    public static class LibExt
    {
        /// <summary>The number in the text, or defVal when there is none.</summary>
        public static int SafeToInt32(string str, int defVal = 0)
        {
            int value;
            return int.TryParse((str ?? string.Empty).Trim(), out value) ? value : defVal;
        }

        /// <summary>The value of the key, or defVal when there is none.</summary>
        public static V Get<K, V>(this Dictionary<K, V> dict, K key, V defVal)
        {
            V value;
            return dict.TryGetValue(key, out value) ? value : defVal;
        }

        /// <summary>The items joined with ','.</summary>
        public static string SJoin<T>(this IEnumerable<T> items)
        {
            return string.Join(",", items);
        }
    }
}

namespace Server.Tools.Pattern
{
    /// <summary>
    /// One shared instance of T, made on first use.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get { return instance ?? (instance = new T()); }
        }
    }
}
