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
            foreach (T item in list)
            {
                if (Utility.GetValuefromField<T>(item, "Name") == name)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
