/*
 * Holds one graduate's diploma record: the linked institution, education type and speciality, plus
 * the graduation date, series and number. The read-only name properties turn the links into
 * display strings and give an empty string when a link is null. CompareTo orders records by
 * GraduationDate alone, so sorting puts smaller date values first.
 */
using System;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data
{
    /// <summary>
    /// Образовательный ценз
    /// </summary>
    [Serializable]
    [BarCode("DE", ElementType.Class)]
    public class DiplomaEducation : IComparable
    {
        /// <summary>
        /// ОУ
        /// </summary>
        [BarCode("GF", ElementType.Link)]
        [ExcelName("Учебное заведение")]
        public EducationInstitution GraduatedFrom { get; set; }

        /// <summary>
        /// Тип образования
        /// </summary>
        [BarCode("TY", ElementType.Link)]
        [ExcelName("Тип")]
        public EducationType Type { get; set; }

        /// <summary>
        /// Тип образования
        /// </summary>
        public string TypeName
        {
            get
            {
                // Starting from an empty string means a null Type gives "" rather than null, and a
                // null Type.Name also gives "" because string concatenation treats null as empty.
                string result = string.Empty;
                if (Type != null)
                    result += Type.Name;
                return result;
            }
        }

        /// <summary>
        /// Учреждение выпуска
        /// </summary>
        public string GraduatedFromName
        {
            get
            {
                string result = string.Empty;
                if (GraduatedFrom != null)
                    result += GraduatedFrom.Name;
                return result;
            }
        }

        /// <summary>
        /// Полное наименование специальности
        /// </summary>
        public string SpecailityName
        {
            get
            {
                string result = string.Empty;
                // Uses the speciality's FullName, not Name as the two properties above do.
                if (GraduationSpeciality != null)
                    result += GraduationSpeciality.FullName;
                return result;
            }
        }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        [ExcelName("Дата выпуска")]
        [BarCode("GD", ElementType.Value)]
        public decimal GraduationDate { get; set; }

        /// <summary>
        /// Серия диплома
        /// </summary>
        [ExcelName("Серия диплома")]
        [BarCode("DS", ElementType.Value, true)]
        public string DiplomaSerie { get; set; }

        /// <summary>
        /// Номер диплома
        /// </summary>
        [ExcelName("Номер диплома")]
        [BarCode("DN", ElementType.Value, true)]
        public string DiplomaNumber { get; set; }

        /// <summary>
        /// Серия и номер диплома
        /// </summary>
        public string SerieAndNumber
        {
            // The space is always added, so missing parts leave it dangling: series "AB" with a
            // null number gives "AB ", and both null give " ".
            get { return DiplomaSerie + " " + DiplomaNumber; }
        }

        /// <summary>
        /// Специальность
        /// </summary>
        [BarCode("GS", ElementType.Link)]
        [ExcelName("Специальность")]
        public Speciality GraduationSpeciality { get; set; }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // The cast requires obj to be a DiplomaEducation; comparing with any other type throws
            // InvalidCastException.
            DiplomaEducation de2 = (DiplomaEducation) obj;
            // Only the date decides: 5 against 7 gives a negative result, and equal dates give 0
            // whatever the other fields hold.
            return GraduationDate.CompareTo(de2.GraduationDate);
        }

        #endregion
    }
}
