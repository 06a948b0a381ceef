using System.Collections.Generic;

namespace RenlaRix.Data
{
    /// <summary>
    /// Conversion of imported text into dictionary entries
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// The first element whose Name equals the text, or null
        /// </summary>
        public static T GetElementByName<T>(List<T> list, string name) where T : class
        {
            System.Reflection.PropertyInfo property = typeof(T).GetProperty("Name");
            foreach (T item in list)
            {
                if ((string)property.GetValue(item, null) == name)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
