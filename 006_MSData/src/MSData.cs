/*
 * Four serializable data holders for awards, identity-style documents, diploma education and
 * postgraduate education, each storing values in private fields exposed through plain get/set
 * properties with no validation or logic. Classes link by holding references to other types, such
 * as an EducationInstitution or Speciality, so one record can carry a nested object graph.
 */
using System.Collections.Generic;
using System;

namespace MSData {
  /// <summary>
  /// With [Serializable], runtime formatters store the private fields rather than the properties,
  /// so renaming a field such as _num changes the stored form.
  /// </summary>
  [System.Serializable]
  public class Award {
    string _num;
    public string Number { get => _num; set => _num = value; }
    string _nom;
    public string Name { get => _nom; set => _nom = value; }
    /// <summary>
    /// Null means no date was set; nothing here requires one.
    /// </summary>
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
    /// <summary>
    /// Issued is free text kept apart from IssueDate, and setting one never updates the other.
    /// </summary>
    string _issued;
    public string Issued { get => _issued; set => _issued = value; }
    DateTime? _dt;
    public DateTime? IssueDate { get => _dt; set => _dt = value; }
  }

  [Serializable]
  public class DiplomaEducation {
    EducationInstitution _org;
    public EducationInstitution GraduatedFrom { get => _org; set => _org = value; }
    EducationType _type;
    public EducationType Type { get => _type; set => _type = value; }
    /// <summary>
    /// Unlike the nullable DateTime dates elsewhere, this is a decimal, so an unset value reads as
    /// 0 rather than null.
    /// </summary>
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
    /// DateBegin and DateEnd are not checked against each other, so an end before the begin is
    /// stored as given.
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
    /// <summary>
    /// For binary serialization, every referenced field type must itself be serializable.
    /// </summary>
    SertificateSpeciality _s;
    public SertificateSpeciality PostGraduationSpeciality { get => _s; set => _s = value; }
  }



}
