/*
 * Static helpers make a deep copy through a binary serialization round-trip, remove duplicates
 * from a list, turn a list into a DataTable built from the properties of T, and read properties by
 * name through reflection. The territory helpers read the "ID" or "Parent" property through the
 * shared GetValue and return 0 when the item is not a T.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


namespace RenlaRix
{
    public class Utility
    {
        // New
        #region New

        // Actions -------------------------------------------------------------

        // Function

        #region Functions

        public static T Duplicate<T>(T input)
        {
            // Duplicate
            if (input != null)
            {
                // Serializing into the stream and rewinding it to position 0 before deserializing
                // gives a separate object graph; BinaryFormatter needs the object's type to be
                // serializable.
                MemoryStream ms = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, input);
                ms.Position = 0;
                T output = (T)formatter.Deserialize(ms);
                ms.Close();
                ms.Dispose();
                return output;
            }

            // Input is null
            return default(T);
        }

        public static List<T> GetUniques<T>(List<T> things)
        {
            // Each distinct item becomes one dictionary key, so [3, 1, 3] yields 3 and 1; the
            // counts are kept but never returned, and a null item throws because dictionary keys
            // cannot be null.
            Dictionary<T, int> unique = new Dictionary<T, int>();
            int count;
            foreach (T item in things)
            {
                if (unique.TryGetValue(item, out count))
                {
                    unique[item] = ++count;
                }
                else
                {
                    unique.Add(item, 1);
                }
            }

            List<T> result = new List<T>();
            foreach (KeyValuePair<T, int> item in unique)
            {
                result.Add(item.Key);
            }

            return result;
        }

        public static DataTable ToDataTable<T>(IList<T> data)
        {
            System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T));
            // One column is made for each property that TypeDescriptor reports for T, using the
            // property's name and type, in descriptor order.
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                System.ComponentModel.PropertyDescriptor prop = props[i];
                table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One buffer is refilled for every item, with values[i] matching column i.
            object[] values = new object[props.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }


        public static string GetValuefromField<T>(object value, string field)
        {
            // An empty string comes back when value is not a T, including when it is null.
            string result = string.Empty;
            if (value is T)
            {
                T domain = (T)value;
                Object o = domain.GetType().GetProperty(field)
                   .GetValue(domain, null);
                result = o.ToString();
            }
            return result;
        }
        #endregion

        // TerrID --------------------------------------------------------------

        // Function

        #region Functions

        public static long GetTerritoryID<T>(Object item)
        {
            // A non-T item gives 0; the (long) cast unboxes, so the ID property must hold a long.
            long result = 0;
            if (item is T)
            {
                T territory = (T)item;
                result = (long)GetValue(territory, "ID");
            }
            return result;
        }

        private static object GetValue<T>(T item, string propertyName)
        {
            // The lookup uses the runtime type, not T, so properties declared on derived types are
            // found.
            return item.GetType().GetProperty(propertyName)
                   .GetValue(item, null);
        }

        #endregion

        // ParentID ------------------------------------------------------------

        // Function

        #region Functions

        public static long GetParentTerritoryID<T>(Object item)
        {
            long result = 0;
            if (item is T)
            {
                T territory = (T)item;
                // This works like GetTerritoryID but reads "Parent", which must also hold a long.
                result = (long)GetValue(territory, "Parent");
            }
            return result;
        }
        #endregion
        #endregion
    }
}
