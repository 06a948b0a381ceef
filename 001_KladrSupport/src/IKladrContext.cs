/*
 * Contract for a KLADR lookup context covering territory queries, upper-level codes and parent
 * lookup, plus settable Error, ErrorMessage and FullException properties for error state.
 */
using System;
using System.Collections.Generic;

namespace KladrSupport
{
    public interface IKladrContext
    {
        string ErrorMessage { get; set; }
        bool Error { get; set; }
        Exception FullException { get; set; }

        List<Kladr> GetTerritory(long territoryId);
        List<Kladr> GetTerritory(string name, IList<KladrTerritory> kladrTerritoryList);
        long GetUpperLevelCode(long code, int i);
        Kladr GetParentElement(Kladr element);
    }
}
