using System.Collections.Generic;
using System;

namespace MSData {
  /// <summary>
  /// Binary serialization writes the private backing fields by name, so renaming _skr, _dtb, _dte
  /// or any other backing field in this file breaks reading data saved before the change.
  /// </summary>
  [System.Serializable]
  public class SkipPayment {
    SkipPaymentReason _skr;
    public SkipPaymentReason Reason { get => _skr; set => _skr = value; } // - отсутствия
    /// <summary>
    /// Either date may be null, and nothing here checks that DateBegin comes before DateEnd.
    /// </summary>
    DateTime? _dtb;
    public DateTime? DateBegin { get => _dtb; set => _dtb = value; } // - Дата начала отсутствия
    DateTime? _dte;
    public DateTime? DateEnd { get => _dte; set => _dte = value; } // - Дата окончания отсутствия
  }

  [System.Serializable]
  public class StaffEntry {
    /// <summary>
    /// A new entry has no facility, branch or post until each is assigned; nothing here requires
    /// them.
    /// </summary>
    LPU _lpu;
    public LPU UZ { get => _lpu; set => _lpu = value; } // – Идентификатор МО
    Subdivision _fl;
    public Subdivision Branch { get => _fl; set => _fl = value; } // – Идентификатор филиала (отделения) МО
    Post _sp;
    public Post StuffPost { get => _sp; set => _sp = value; } // – ID ШД ФРМР
    /// <summary>
    /// Decimal keeps fractional amounts exact, such as 0.5 or 0.25; no range is checked, so zero
    /// and negative values are stored as given.
    /// </summary>
    decimal _q;
    public decimal Quantity { get => _q; set => _q = value; } // – Количество
    string _cmt;
    public string Comment { get => _cmt; set => _cmt = value; } // – Комментарий
  }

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
    /// No constructor creates this list, so Type is null until set and must be checked before
    /// enumerating; the setter keeps the caller's list itself, so later changes to it show here.
    /// </summary>
    List<OrganisationType> _type;
    public List<OrganisationType> Type { get => _type; set => _type = value; } // - Тип
    Level _level;
    public Level LPULevel { get => _level; set => _level = value; } // - Уровень
    Nomenclature _nom;
    public Nomenclature Nomen { get => _nom; set => _nom = value; }
  }

  [System.Serializable]
  public class Award {
    string _num;
    public string Number { get => _num; set => _num = value; }
    string _nom;
    public string Name { get => _nom; set => _nom = value; }
    DateTime? _dt;
    public DateTime? Issued { get => _dt; set => _dt = value; }
  }

  [System.Serializable]
  public class DocumentEntity {
    DocumentType _DocType;
    public DocumentType Type { get => _DocType; set => _DocType = value; }
    string _ser;
    public string Serie { get => _ser; set => _ser = value; }
    string _num;
    public string Number { get => _num; set => _num = value; }
    string _issued;
    public string Issued { get => _issued; set => _issued = value; }
    DateTime? _dt;
    public DateTime? IssueDate { get => _dt; set => _dt = value; }
  }

  [System.Serializable]
  public class AddressEntity {
    Territory terr;
    public Territory Region { get => terr; set => terr = value; }
    KLADR _Dist;
    public KLADR District { get => _Dist; set => _Dist = value; }
    KLADR _City;
    public KLADR City { get => _City; set => _City = value; }
    string str;
    public string Street { get => str; set => str = value; }
    string _hs;
    public string House { get => _hs; set => _hs = value; }
    string _bld;
    public string Building { get => _bld; set => _bld = value; }
    string _app;
    public string Apartment { get => _app; set => _app = value; }
    RegistrationType _reg;
    public RegistrationType Registration { get => _reg; set => _reg = value; }
    DateTime? _dt;
    public DateTime? RegistrationDate { get => _dt; set => _dt = value; }
  }

  [Serializable]
  public class DiplomaEducation {
    EducationInstitution _org;
    public EducationInstitution GraduatedFrom { get => _org; set => _org = value; }
    EducationType _type;
    public EducationType Type { get => _type; set => _type = value; }
    decimal _dt;
    public decimal GraduationDate { get => _dt; set => _dt = value; }
    string _ser;
    public string DiplomaSerie { get => _ser; set => _ser = value; }
    string _num;
    public string DiplomaNumber { get => _num; set => _num = value; }
    Speciality _sps;
    public Speciality GraduationSpeciality { get => _sps; set => _sps = value; }
  }

  [Serializable]
  public class PostGraduateEducation {
    EducationInstitution _org;
    public EducationInstitution BaseOrg { get => _org; set => _org = value; }
    PostGraduationEducationType _type;
    public PostGraduationEducationType Type { get => _type; set => _type = value; }
    /// <summary>
    /// All three dates are nullable and independent; no order among begin, end and document date is
    /// enforced.
    /// </summary>
    DateTime? _dtb;
    public DateTime? DateBegin { get => _dtb; set => _dtb = value; }
    DateTime? _dte;
    public DateTime? DateEnd { get => _dte; set => _dte = value; }
    DateTime? _dtd;
    public DateTime? DateDocum { get => _dtd; set => _dtd = value; }
    AcademicDegree _acd;
    public AcademicDegree Degree { get => _acd; set => _acd = value; }
    string _ser;
    public string DiplomaSerie { get => _ser; set => _ser = value; }
    string _num;
    public string DiplomaNumber { get => _num; set => _num = value; }
    SertificateSpeciality _s;
    public SertificateSpeciality PostGraduationSpeciality { get => _s; set => _s = value; }
  }

  [Serializable]
  public class SertificateEducation {
    EducationInstitution _org;
    public EducationInstitution IssueOrg { get => _org; set => _org = value; }
    /// <summary>
    /// IssueDate may be null while serie and number are set; nothing here ties them together.
    /// </summary>
    DateTime? _dt;
    public DateTime? IssueDate { get => _dt; set => _dt = value; }
    string _ser;
    public string SertificateSerie { get => _ser; set => _ser = value; }
    string _num;
    public string SertificateNumber { get => _num; set => _num = value; }
    SertificateSpeciality _s;
    public SertificateSpeciality EducationSpeciality { get => _s; set => _s = value; }
  }


}
