/*
 * Serializable classifier entry holding an integer id and a name.
 */
using System;

namespace KladrSupport
{
    [Serializable]
    public class KladrClassificator
    {
        public int ClassificatorID { get; set; }
        public string Name { get; set; }
    }
}
