/*
 * Holds one address as a serializable record: dictionary references for region, district, city and
 * registration type, free-text street, house, housing, building and apartment, and an optional
 * registration date. Each property is a plain get/set over a private field. Each carries a BarCode
 * attribute with a short code, marked Link for dictionary entries and Value for plain data.
 */
using System;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data {
  [System.Serializable]
  [BarCode("AE", ElementType.Class)]
  public class AddressEntity {
    Territory terr;
    [BarCode("REG", ElementType.Link)]
    public Territory Region { get => terr; set => terr = value; }
    /// <summary>
    /// District and City share the KLADR type and are set independently; nothing here checks that
    /// the city lies in the district or in the region.
    /// </summary>
    KLADR _Dist;
    [BarCode("DIS", ElementType.Link)]
    public KLADR District { get => _Dist; set => _Dist = value; }
    KLADR _City;
    [BarCode("CI", ElementType.Link)]
    public KLADR City { get => _City; set => _City = value; }
    string str;
    [BarCode("ST", ElementType.Value, true)]
    public string Street { get => str; set => str = value; }
    string _hs;
    [BarCode("HO", ElementType.Value, true)]
    public string House { get => _hs; set => _hs = value; }
    string _hsg;
    [BarCode("HG", ElementType.Value, true)]
    public string Housing { get => _hsg; set => _hsg = value; }
    string _bld;
    [BarCode("BL", ElementType.Value, true)]
    public string Building { get => _bld; set => _bld = value; }
    string _app;
    [BarCode("AP", ElementType.Value, true)]
    public string Apartment { get => _app; set => _app = value; }
    RegistrationType _reg;
    [BarCode("RT", ElementType.Link)]
    public RegistrationType Registration { get => _reg; set => _reg = value; }
    DateTime? _dt;
    [BarCode("RD", ElementType.Value)]
    public DateTime? RegistrationDate { get => _dt; set => _dt = value; }
  }
}
