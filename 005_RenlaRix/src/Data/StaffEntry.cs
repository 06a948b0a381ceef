/*
 * Serializable staffing line tying an organisation, a subdivision and a post to a quantity and
 * comment; every property is an unchecked get/set.
 */
using RenlaRix.Dictionaries;

namespace RenlaRix.Data {
  [System.Serializable]
  public class StaffEntry {
    LPU _lpu;
    public LPU UZ { get => _lpu; set => _lpu = value; } // – Идентификатор МО
    Subdivision _fl;
    public Subdivision Branch { get => _fl; set => _fl = value; } // – Идентификатор филиала (отделения) МО
    Post _sp;
    public Post StuffPost { get => _sp; set => _sp = value; } // – ID ШД ФРМР
    /// <summary>
    /// Decimal keeps fractional quantities such as 0.5 exact.
    /// </summary>
    decimal _q;
    public decimal Quantity { get => _q; set => _q = value; } // – Количество
    string _cmt;
    public string Comment { get => _cmt; set => _cmt = value; } // – Комментарий
  }
}
