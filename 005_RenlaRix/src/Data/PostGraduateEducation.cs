using System;
using System.Text;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data
{
    /// <summary>
    /// Entries are ordered by start date through CompareTo. An entry with no start date sorts as if
    /// it began at the current moment, so its position can shift between sorts. Every compared
    /// object must be a PostGraduateEducation, since the cast throws InvalidCastException for any
    /// other type and NullReferenceException for null.
    /// </summary>
    [Serializable]
    [BarCode("PGE", ElementType.Class)]
    public class PostGraduateEducation : IComparable
    {
        /// <summary>
        /// Учебное заведение
        /// </summary>
        [ExcelName("Учебное заведение")]
        [BarCode("BO", ElementType.Link)]
        public EducationInstitution BaseOrg { get; set; }

        /// <summary>
        /// Наименование учебного заведения
        /// </summary>
        public string BaseOrgName
        {
            get
            {
                // A missing institution gives an empty string rather than null, so callers can
                // bind or print the name without a null check.
                var sb = new StringBuilder();

                // Учебное заведение
                if (BaseOrg != null)
                {
                    sb.Append(BaseOrg.Name);
                }

                // The result is never null. It is empty when BaseOrg is unset or its name is
                // empty.
                return sb.ToString();
            }
        }

        /// <summary>
        /// Серия и номер документа
        /// </summary>
        public string SerieAndNumber
        {
            // With both parts empty the result is a single space, not an empty string. For
            // example, serie "AB" and number "123" give "AB 123", while a missing serie gives "
            // 123".
            get { return DiplomaSerie + " " + DiplomaNumber; }
        }

        /// <summary>
        /// Наименование специальности
        /// </summary>
        public string SpecialityName
        {
            get
            {
                // Like the other name properties, this returns an empty string when the specialty
                // is unset, so display code needs no null handling.
                var sb = new StringBuilder();

                // Подготовка
                if (PostGraduationSpeciality != null)
                {
                    sb.Append(PostGraduationSpeciality.FullName);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Наименование учёной степени
        /// </summary>
        public string DegreeName
        {
            get
            {
                // An unset degree yields an empty string, not null.
                var sb = new StringBuilder();

                // Учёная степень
                if (Degree != null)
                {
                    sb.Append(Degree.Name);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Тип
        /// </summary>
        [BarCode("TY", ElementType.Link)]
        [ExcelName("Тип образования")]
        public PostGraduationEducationType Type { get; set; }

        /// <summary>
        /// Наименование типа
        /// </summary>
        public string TypeName
        {
            get
            {
                // An unset type yields an empty string, not null.
                var sb = new StringBuilder();

                // Тип
                if (Type != null)
                {
                    sb.Append(Type.Name);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Дата начала
        /// </summary>
        [BarCode("DB", ElementType.Value)]
        [ExcelName("Дата начала")]
        public DateTime? DateBegin { get; set; }

        /// <summary>
        /// Признак заполнения даты начала
        /// </summary>
        public bool DateBeginHasValue => DateBegin != null;

        /// <summary>
        /// Расчётная дата начала
        /// </summary>
        public DateTime DateBeginValue => DateBegin == null ? DateTime.Now : DateBegin.Value;

        /// <summary>
        /// Дата окончания
        /// </summary>
        [BarCode("DE", ElementType.Value)]
        [ExcelName("Дата окончания")]
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Признак заполнения даты окончания
        /// </summary>
        public bool DateEndHasValue => DateEnd != null;

        /// <summary>
        /// Расчётная дата окончания
        /// </summary>
        public DateTime DateEndValue => DateEnd == null ? DateTime.Now : DateEnd.Value;

        /// <summary>
        /// Дата получения документа
        /// </summary>
        [BarCode("DD", ElementType.Value)]
        [ExcelName("Дата получения документа")]
        public DateTime? DateDocum { get; set; }

        /// <summary>
        /// Расчётная дата получения документа
        /// </summary>
        public DateTime DateDocumValue => DateDocum == null ? DateTime.Now : DateDocum.Value;

        /// <summary>
        /// Признак заполнения даты получения документа
        /// </summary>
        public bool DateDocumHasValue => DateDocum != null;

        /// <summary>
        /// Учёная степень
        /// </summary>
        [BarCode("DEG", ElementType.Link)]
        [ExcelName("Учёная степень")]
        public AcademicDegree Degree { get; set; }

        /// <summary>
        /// Серия диплома
        /// </summary>
        [BarCode("DS", ElementType.Value, true)]
        [ExcelName("Серия")]
        public string DiplomaSerie { get; set; }

        /// <summary>
        /// Номер диплома
        /// </summary>
        [BarCode("DN", ElementType.Value, true)]
        [ExcelName("Номер")]
        public string DiplomaNumber { get; set; }

        /// <summary>
        /// Послевузовская специальность
        /// </summary>
        [BarCode("PGS", ElementType.Link)]
        [ExcelName("Специальность")]
        public SertificateSpeciality PostGraduationSpeciality { get; set; }

        /// <summary>
        /// Сравнить
        /// </summary>
        /// <param name="obj">объект</param>
        public int CompareTo(object obj)
        {
            // Перевод в текущий тип
            var postGraduateEducation = (PostGraduateEducation)obj;

            // Сравнение по дате начала; без даты - одно и то же текущее время для обеих сторон
            DateTime now = DateTime.Now;
            return (DateBegin ?? now).CompareTo(postGraduateEducation.DateBegin ?? now);
        }
    }
}
