/*
 * Describes one qualification entry as a category, a certificate speciality and a year. The
 * BarCode and ExcelName attributes tag each stored property with a code and a column header. The
 * two name properties turn absent links into empty text, and CompareTo lets a list of entries sort
 * by Year.
 */
using RenlaRix.Html;
using System;
using RenlaRix.Dictionaries;

namespace RenlaRix.Data
{
    [Serializable]
    [BarCode("QU", ElementType.Class)]
    public class Qualification : IComparable
    {
        /// <summary>
        /// Qualification category
        /// </summary>
        [BarCode("CA", ElementType.Link)]
        [ExcelName("Категория")]
        public QualificationCategory Category { get; set;}

        /// <summary>
        /// Specialty name
        /// </summary>
        [BarCode("SP", ElementType.Link)]
        [ExcelName("Специальность")]
        public SertificateSpeciality Speciality { get; set; }

        /// <summary>
        /// Specialty name as string
        /// </summary>
        public string SpecialityName
        {
            get
            {
                // Starts empty, so a missing Speciality yields an empty string rather than null;
                // CategoryName below follows the same rule.
                string res = string.Empty;
                if (Speciality != null)
                {
                    res += Speciality.FullName;
                }
                return res;
            }
        }

        /// <summary>
        /// Category name as string
        /// </summary>
        public string CategoryName
        {
            get
            {
                string res = string.Empty;
                if (Category != null)
                {
                    res += Category.Name;
                }
                return res;
            }
        }

        /// <summary>
        /// Get instruction year
        /// </summary>
        [ExcelName("Год")]
        [BarCode("YE", ElementType.Value)]
        public decimal Year { get; set; }
        

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // obj must be a Qualification or the cast throws; for example, Years 2015 and 2018
            // give a negative result, so an ascending sort puts 2015 first.
            Qualification qual = (Qualification)obj;
            return this.Year.CompareTo(qual.Year);
        }

        #endregion
    }
}
