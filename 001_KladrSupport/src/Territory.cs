/*
 * Serializable territory record with an id, a name and an optional parent type, ordered by name in
 * the same way as KladrTerritory.
 */
using System;

namespace KladrSupport
{
    [Serializable]
    public class Territory : IComparable
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public int? ParentType { get; set; }

        public int CompareTo(object obj)
        {
            int result = 0;

            Territory territory = (Territory)obj;

            // A null ParentType yields 0, which leaves such items unordered against the others.
            if (ParentType != null)
            {
                result = Name.CompareTo(territory.Name);
            }

            return result;
        }
    }
}
