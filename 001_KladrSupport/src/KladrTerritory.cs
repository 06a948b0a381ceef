/*
 * Serializable territory entry with an id, a name and an optional parent type; ToString returns
 * only the Name.
 */
using System;

namespace KladrSupport
{
  [Serializable]
  public class KladrTerritory : IComparable
  {
    public long ID { get; set; }
    public string Name { get; set; }
    public int? ParentType { get; set; }

    public int CompareTo(object obj)
    {
      int result = 0;
      KladrTerritory territory = (KladrTerritory)obj;

      // When ParentType is null the result is 0, so only entries that have a parent type are
      // ordered by Name.
      if (ParentType != null)
      {             
        result = Name.CompareTo(territory.Name);         
      }
      return result;
    }

    public override string ToString()
    {
      return Name;
    }
  }
}
