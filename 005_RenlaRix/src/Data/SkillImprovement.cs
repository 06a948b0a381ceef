using RenlaRix.Html;
using System;
using RenlaRix.Dictionaries;

namespace RenlaRix.Data
{
    /// <summary>
    /// Courses sort by issue date, with a missing date taken as the current moment.
    /// </summary>
    [Serializable]
    [BarCode("SI", ElementType.Class)]
    public class SkillImprovement : IComparable
    {
        /// <summary>
        /// Education institution
        /// </summary>
        [ExcelName("Учебное заведение")]
        [BarCode("ORG", ElementType.Link)]
        public EducationInstitution Organisation { get; set; }

        /// <summary>
        /// Education institution name as string
        /// </summary>
        public string OrgName
        {
            // Empty string when no institution is linked.
            get
            {
                string res = string.Empty;
                if (Organisation != null)
                {
                    res += Organisation.Name;
                }
                return res;
            }
        }

        /// <summary>
        /// Education Speciality name as string
        /// </summary>
        public string SpecialityName
        {
            // Empty string when no education speciality is linked.
            get
            {
                string res = string.Empty;
                if (EducationSpeciality != null)
                {
                    res += EducationSpeciality.FullName;
                }
                return res;
            }
        }

        /// <summary>
        /// Get instuction cycle
        /// </summary>
        [BarCode("CY", ElementType.Value, true)]
        [ExcelName("Цикл")]
        public string Cycle { get; set; }

        /// <summary>
        /// Get instruction hours count
        /// </summary>
        [ExcelName("Количество часов")]
        [BarCode("HO", ElementType.Value)]
        public decimal Hours { get; set; }

        /// <summary>
        /// Get instruction year
        /// </summary>
        [ExcelName("Год")]
        [BarCode("YE", ElementType.Value)]
        public decimal Year { get; set; }

        /// <summary>
        /// Get instruction Diploma Serie
        /// </summary>
        [BarCode("DS", ElementType.Value, true)]
        [ExcelName("Серия")]
        public string DiplomaSerie { get; set; }

        /// <summary>
        /// Get instruction Diploma Number
        /// </summary>
        [BarCode("DN", ElementType.Value, true)]
        [ExcelName("Номер")]
        public string DiplomaNumber { get; set; }

        /// <summary>
        /// Get instruction Iissue Date
        /// </summary>
        [ExcelName("Дата документа")]
        [BarCode("ID", ElementType.Value)]
        public DateTime? IssueDate { get; set; }

        /// <summary>
        /// Get instruction Issue Date
        /// </summary>
        public System.DateTime IssueDateValue
        {
            // An unset date yields DateTime.Now, so the value changes between reads; use
            // IssueDateHasValue to tell a real date apart.
            get
            {
                return IssueDate ?? DateTime.Now;
            }
        }

        /// <summary>
        /// Defines whether the issue date is set or not
        /// </summary>
        public bool IssueDateHasValue
        {
            get
            {
                return IssueDate != null;
            }
        }

        /// <summary>
        /// Education Speciality
        /// </summary>
        [ExcelName("Специальность")]
        [BarCode("ES", ElementType.Link)]
        public SertificateSpeciality EducationSpeciality { get; set; }

        /// <summary>
        /// One space always separates the parts, e.g. serie "AB" and number "123" give "AB 123";
        /// with both null the result is " ".
        /// </summary>
        public string SerieAndNumber
        {
            get
            {
                return DiplomaSerie + " " + DiplomaNumber;
            }
        }


        #region IComparable Members

        /// <summary>
        /// Undated courses sort as now, after any dated course from the past.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Throws on an argument that is not a SkillImprovement.
            SkillImprovement st = (SkillImprovement)obj;
            // Both sides take the same "now", so two undated courses compare equal.
            DateTime now = DateTime.Now;
            return (this.IssueDate ?? now).CompareTo(st.IssueDate ?? now);
        }

        #endregion
    }
}
