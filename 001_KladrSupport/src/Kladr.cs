/*
 * Serializable KLADR record with an id, a name, parent links and a level. It sorts by name and
 * prints as ID, Name and IndexCode joined by semicolons.
 */
using System;

namespace KladrSupport
{
    [Serializable]
    public class Kladr : IComparable
    {        
        private int _kladrLevel;

        public long ID { get; set; }
        public string Name { get; set; }
        public long? Parent { get; set; }
        public int? KladrLevel { 
            get 
            { 
                return _kladrLevel; 
            } 
            set 
            { 
                // Null is stored as 4, so the getter never yields null; setting null and then
                // reading gives 4.
                if (value == null)
                    _kladrLevel = 4;
                else
                    _kladrLevel = (int)value; 
            }
        }
        public string IndexCode { get; set; }
        public long? ParentType { get; set; }

        public int CompareTo(object obj)
        {
            int result = 0;

            Kladr category = (Kladr)obj;

           
            // An item with a null Parent returns 0 against everything, so only items with a parent
            // are ordered by Name.
            if (Parent != null)
            {
                result = this.Name.CompareTo(category.Name);
            }

            return result;
        }

        public override string ToString()
        {
            return ID + ";" + Name + ";" + IndexCode;
        }
    }
}
