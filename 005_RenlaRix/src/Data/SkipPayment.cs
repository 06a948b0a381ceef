/*
 * Serializable absence period: a dictionary reason plus optional begin and end dates, each tagged
 * by a BarCode attribute with a two-letter code and element kind. Read-only helpers expose the
 * dates without nullables.
 */
using System;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data {
  [System.Serializable]
  [BarCode("SP", ElementType.Class)]
  public class SkipPayment {
    SkipPaymentReason _skr;
    [BarCode("RE", ElementType.Link)]
    public SkipPaymentReason Reason { get => _skr; set => _skr = value; } // - отсутствия
    DateTime? _dtb;
    [BarCode("DB", ElementType.Value)]
    public DateTime? DateBegin { get => _dtb; set => _dtb = value; } // - Дата начала отсутствия
    DateTime? _dte;
    [BarCode("DE", ElementType.Value)]
    public DateTime? DateEnd { get => _dte; set => _dte = value; } // - Дата окончания отсутствия

    public bool DateBeginHasValue { get { return DateBegin.HasValue; } }

    /// <summary>
    /// A missing date yields DateTime.MinValue, so check DateBeginHasValue first; the same holds
    /// for DateEndValue.
    /// </summary>
    public DateTime DateBeginValue { get { return DateBegin ?? DateTime.MinValue; } }

    public bool DateEndHasValue { get { return DateEnd.HasValue; } }

    public DateTime DateEndValue { get { return DateEnd ?? DateTime.MinValue; } }
  }
}
