using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace UTools
{
    /// <summary>
    /// Loads every table row class from Resources/Data/&lt;RowClass&gt;.txt (tab-separated, first line
    /// the property names) on first use, and keeps the rows per class in table order and by id.
    /// </summary>
    public class UDataManager
    {
        private static Dictionary<Type, List<UDataBase>> s_tables;
        private static Dictionary<int, UDataBase> s_byId;

        private static void load()
        {
            if (s_tables != null) return;
            s_tables = new Dictionary<Type, List<UDataBase>>();
            s_byId = new Dictionary<int, UDataBase>();
            List<Type> types = new List<Type>();
            foreach (Type type in typeof(UDataBase).Assembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(UDataBase)) && !type.IsAbstract) types.Add(type);
            }
            // Ids of some tables overlap (items and fitness levels): the first table in UDataType
            // order keeps the id, so id 1 stays the diamond item.
            types.Sort((a, b) => order(a).CompareTo(order(b)));
            foreach (Type type in types)
            {
                List<UDataBase> rows = new List<UDataBase>();
                s_tables[type] = rows;
                TextAsset asset = Resources.Load<TextAsset>("Data/" + type.Name);
                if (asset == null || string.IsNullOrEmpty(asset.text)) continue;
                string[] lines = asset.text.Replace("\r", "").Split('\n');
                string[] keys = lines[0].Split('\t');
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Trim().Length == 0) continue;
                    UDataBase row = (UDataBase)Activator.CreateInstance(type);
                    string[] cells = lines[i].Split('\t');
                    for (int k = 0; k < keys.Length && k < cells.Length; k++)
                    {
                        setValue(row, keys[k], cells[k]);
                    }
                    row.dataType = type.Name;
                    row.InitValues();
                    rows.Add(row);
                    if (!s_byId.ContainsKey(row.id)) s_byId[row.id] = row;
                }
            }
        }

        private static int order(Type type)
        {
            Data.UDataType dataType;
            return Enum.TryParse(type.Name, out dataType) ? (int)dataType : int.MaxValue;
        }

        private static void setValue(UDataBase row, string key, string text)
        {
            PropertyInfo property = row.GetType().GetProperty(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null || !property.CanWrite) return;
            Type type = property.PropertyType;
            object value;
            if (type == typeof(string)) value = text;
            else if (text.Length == 0) return;
            else if (type == typeof(bool)) value = text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            property.SetValue(row, value);
        }

        /// <summary>
        /// Rows of one table in table order; an empty key takes every row, otherwise only rows whose
        /// registered value under key equals value.
        /// </summary>
        public static List<T> Find<T>(string key = "", string value = "") where T : UDataBase
        {
            load();
            List<T> result = new List<T>();
            List<UDataBase> rows;
            if (!s_tables.TryGetValue(typeof(T), out rows)) return result;
            foreach (UDataBase row in rows)
            {
                string rowValue;
                if (string.IsNullOrEmpty(key) || (row.values.TryGetValue(key, out rowValue) && rowValue == value))
                {
                    result.Add((T)row);
                }
            }
            return result;
        }

        public static UDataBase GetValueById(int id)
        {
            load();
            UDataBase row;
            return s_byId.TryGetValue(id, out row) ? row : null;
        }
    }
}
