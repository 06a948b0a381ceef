/*
 * Serializable record of one retraining entry: institution, speciality, diploma serie and number,
 * hours and a decimal that the column header labels as the year. ExcelName supplies column headers
 * and BarCode tags each member. Read-only properties flatten the linked dictionary objects into
 * display strings, and CompareTo orders entries by Hours.
 */
using System;
using System.Windows.Forms;

namespace RenlaRix.Data
{
    [System.Serializable]
    [Html.BarCode("RE", Html.ElementType.Class)]
    public class Retrainment :IComparable
    {
        [ExcelName("Учебное заведение")]
        [Html.BarCode("OR",Html.ElementType.Link)]
        public  Dictionaries.EducationInstitution  Organisation { get; set; }

        [Html.BarCode("ES", Html.ElementType.Link)]
        [ExcelName("Специальность")]
        public Dictionaries.SertificateSpeciality EducationSpeciality { get; set; }


        [Html.BarCode("DS", Html.ElementType.Value,true)]
        [ExcelName("Серия")]
        public string DiplomaSerie { get; set; }


        [Html.BarCode("DN", Html.ElementType.Value,true)]
        [ExcelName("Номер")]
        public string DiplomaNumber { get; set; }

        [ExcelName("Количество часов")]
        [Html.BarCode("HO", Html.ElementType.Value)]
        public decimal Hours { get; set; }

        [Html.BarCode("TD", Html.ElementType.Value)]
        [ExcelName("Год")]
        public decimal  TrainingDate { get; set; }

        /// <summary>
        /// Yields an empty string, never null, when no institution is linked; SpecialityName does
        /// the same for the speciality.
        /// </summary>
        public string OrgName
        {
            get
            {
                string t = string.Empty;
                if (this.Organisation != null)
                {
                    t = t + this.Organisation.Name;
                }
                return t;
            }
        }
        public string SpecialityName
        {
            get
            {
                string t = string.Empty;
                if (this.EducationSpeciality != null)
                {
                    t = t + this.EducationSpeciality.FullName;
                }
                return t;
            }
        }
        /// <summary>
        /// Null parts become empty, so serie "AB" with number "123" gives "AB 123", and two nulls
        /// give a single space.
        /// </summary>
        public string SerieAndNumber
        { get { return DiplomaSerie + " " + DiplomaNumber; } }


        /// <summary>
        /// Ascending by Hours; a non-Retrainment argument throws InvalidCastException, and null
        /// throws once ret.Hours is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            Retrainment ret = (Retrainment)obj;
            return (this.Hours.CompareTo((ret.Hours)));
        }
    }
}
