/*
 * Holds an organisation's identity (internal GUID, full name, INN, KPP) and its links to
 * dictionary entries: types, level and nomenclature. Each property is an unchecked get/set over a
 * private field, so any reference may be null.
 */
using System;
using System.Collections.Generic;
using RenlaRix.Dictionaries;

namespace RenlaRix.Data {
  [System.Serializable]
  public class LPU {
    Guid _id;
    public Guid ID { get => _id; set => _id = value; } // – Внутренний GUID
    string _name;
    public string Name { get => _name; set => _name = value; } // – Полное наименование
    string _inn;
    public string INN { get => _inn; set => _inn = value; }
    string _kpp;
    public string KPP { get => _kpp; set => _kpp = value; }
    /// <summary>
    /// Being a list, one organisation can carry several types, and null differs from an empty list.
    /// </summary>
    List<OrganisationType> _type;
    public List<OrganisationType> Type { get => _type; set => _type = value; } // - Тип
    Level _level;
    public Level LPULevel { get => _level; set => _level = value; } // - Уровень
    Nomenclature _nom;
    public Nomenclature Nomen { get => _nom; set => _nom = value; }
  }
}
