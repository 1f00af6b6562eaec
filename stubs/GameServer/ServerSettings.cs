// A stand-in for the game server (a host program that is not rebuilt): its own small settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Server.Data;

namespace GameServer
{
    /// <summary>The stand-in's settings: its port, the role it logs in, the property table's shape.</summary>
    public class ServerSettings
    {
        public int Port = 4402;
        public RoleData Role = new RoleData();
        /// <summary>Values per row of the property table.</summary>
        public int Columns = 12;
        /// <summary>The fixed rows of the property table, in order: name and values.</summary>
        public List<KeyValuePair<string, double[]>> Sources = new List<KeyValuePair<string, double[]>>();

        public static ServerSettings Load(string path)
        {
            return Parse(XDocument.Load(path).Root);
        }

        public static ServerSettings Parse(XElement root)
        {
            var s = new ServerSettings();
            s.Port = (int?)root.Attribute("Port") ?? s.Port;
            XElement role = root.Element("Role");
            if (role != null)
            {
                Fill(s.Role, role);
                foreach (XElement goods in role.Elements("Goods"))
                {
                    var g = new GoodsData();
                    Fill(g, goods);
                    s.Role.GoodsDataList.Add(g);
                }
                foreach (XElement task in role.Elements("Task"))
                {
                    var t = new TaskData();
                    Fill(t, task);
                    s.Role.TaskDataList.Add(t);
                }
            }
            XElement props = root.Element("Props");
            if (props != null)
            {
                s.Columns = (int?)props.Attribute("Columns") ?? s.Columns;
                foreach (XElement src in props.Elements("Source"))
                {
                    double[] values = new double[s.Columns];
                    string[] parts = ((string)src.Attribute("Values") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length && i < values.Length; i++)
                        values[i] = double.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
                    s.Sources.Add(new KeyValuePair<string, double[]>((string)src.Attribute("Name") ?? "", values));
                }
            }
            return s;
        }

        /// <summary>Sets each public field named by an attribute; a list field takes numbers joined by ','.</summary>
        private static void Fill(object target, XElement e)
        {
            foreach (XAttribute a in e.Attributes())
            {
                FieldInfo f = target.GetType().GetField(a.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                if (f == null)
                    throw new FormatException("settings.xml: " + e.Name + " has no field " + a.Name);
                if (f.FieldType == typeof(List<int>))
                    f.SetValue(target, a.Value.Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(v => int.Parse(v.Trim(), CultureInfo.InvariantCulture)).ToList());
                else
                    f.SetValue(target, Convert.ChangeType(a.Value, f.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }
}
