/*
 * Orders Kladr items by ascending KladrLevel, so level 1 comes before level 4, and equal levels
 * compare as 0.
 */
using System.Collections.Generic;

namespace KladrSupport
{
    public class KladrLevelComparer : IComparer<Kladr>
    {
        public int Compare(Kladr x, Kladr y)
        {
            if (x.KladrLevel == y.KladrLevel)
            {
                return 0;
            }

            if (x.KladrLevel > y.KladrLevel)
            {
                return 1;
            }

            return -1;
        }
    }
}
