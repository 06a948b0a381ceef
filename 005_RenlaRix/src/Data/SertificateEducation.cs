/*
 * Holds one education certificate: issuing institution, optional issue date, serie, number and
 * speciality, each a BarCode-tagged property over a private field. Read-only helpers below turn
 * these into display values.
 */
using System;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data {
  [Serializable]
  [BarCode("SE", ElementType.Class)]
  public class SertificateEducation {
    EducationInstitution _org;
    [BarCode("ORG", ElementType.Link)]
    public EducationInstitution IssueOrg { get => _org; set => _org = value; }
    /// <summary>
    /// IssueDate may be null while serie and number are set; nothing here ties them together.
    /// </summary>
    DateTime? _dt;
    [BarCode("ID", ElementType.Value)]
    public DateTime? IssueDate { get => _dt; set => _dt = value; }
    string _ser;
    [BarCode("SS", ElementType.Value, true)]
    public string SertificateSerie { get => _ser; set => _ser = value; }
    string _num;
    [BarCode("SN", ElementType.Value, true)]
    public string SertificateNumber { get => _num; set => _num = value; }
    SertificateSpeciality _s;
    [BarCode("ES", ElementType.Link)]
    public SertificateSpeciality EducationSpeciality { get => _s; set => _s = value; }

    public bool IssueDateHasValue { get { return IssueDate != null; } }

    /// <summary>
    /// Falls back to DateTime.Now when no date is set, so the value differs between reads; check
    /// IssueDateHasValue first.
    /// </summary>
    public DateTime IssueDateValue { get { return IssueDate ?? DateTime.Now; } }

    public string SpecialityName { get { return EducationSpeciality != null ? EducationSpeciality.FullName : string.Empty; } }

    /// <summary>
    /// Null parts become empty in the concatenation: serie null and number "123" give " 123", and
    /// both null give a single space.
    /// </summary>
    public string SerieAndNumber { get { return SertificateSerie + " " + SertificateNumber; } }
  }
}
