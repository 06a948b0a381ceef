/*
 * Attribute carrying one string, set by the constructor and read or replaced through Name.
 */
namespace RenlaRix.Data
{
    public class ExcelName : System.Attribute
    {
        protected string iName;

        public ExcelName(string t)
        {
            iName = t;
        }
        public string Name
        {
            get { return iName; }
            set { iName = value; }
        }
    }
}
