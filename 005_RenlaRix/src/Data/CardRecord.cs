/*
 * Holds one entry of a personal card: an employment period with its organisation, medical care
 * type and conditions, position, subdivision, regime, military status, wage and post. Each
 * property that links to a reference object has a read-only partner that returns that object's
 * name, or an empty string when no object is set, so readers always get a string. The nullable
 * start and end dates get HasValue and Value helpers, and the Value helpers return
 * DateTime.MinValue for a missing date. CompareTo sorts records by start date and breaks ties by
 * the post.
 */
using System;
using RenlaRix.Html;
using RenlaRix.Dictionaries;
namespace RenlaRix.Data
{
    /// <summary>
    /// Класс записи из личной карточки
    /// </summary>
    [BarCode("REC", ElementType.Class)]
    [Serializable]
    public class CardRecord : IComparable
    {
        #region Свойства
        /// <summary>
        /// Продолжительность трудовых отношений
        /// </summary>
        [ExcelName("Продолжительность трудовых отношений")]
        [BarCode("DU", ElementType.Value)]
        public decimal Duration { get; set; }
        /// <summary>
        /// Численность прикрепленного населения
        /// </summary>
        [ExcelName("Численность прикрепленного населения")]
        [BarCode("POP", ElementType.Value)]
        public decimal Population { get; set; }
        /// <summary>
        /// Наименование организации
        /// </summary>
        [ExcelName("Организация")]
        [BarCode("ORG", ElementType.Value,true)]
        public string Organisation { get; set; }
        /// <summary>
        /// Тип организации
        /// </summary>
        public OrganisationType OrgType { get; set; }
        /// <summary>
        /// Вид медицинской помощи
        /// </summary>
        [ExcelName("Вид медицинской помощи")]
        [BarCode("MCA", ElementType.Link)]
        public MedicalCare Care { get; set; }
        /// <summary>
        /// Условия оказания медицинской помощи
        /// </summary>
        [ExcelName("Условия медицинской помощи")]
        [BarCode("MCO", ElementType.Link)]
        public MedicalCondition Conditions { get; set; }
        /// <summary>
        /// Условия оказания
        /// </summary>
        public string ConditionsName
        {
            // Reads the linked object's Name on every call, with no caching, so the text follows
            // any later change to Conditions.
            get
            {
                // Because s starts as string.Empty, the getter returns an empty string, not null,
                // when Conditions is unset.
                string s = string.Empty;
                if (Conditions!=null)
                {
                    // If Conditions.Name is itself null, string concatenation treats it as empty,
                    // so the result is still an empty string.
                    s += Conditions.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Вид помощи
        /// </summary>
        public string CareName
        {
            // Same pattern as ConditionsName: an empty string when Care is null, otherwise
            // Care.Name.
            get
            {
                string s = string.Empty;
                if (Care != null)
                {
                    s += Care.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Тип учреждения
        /// </summary>
        public string OrgTypeName
        {
            // Returns OrgType.Name, or an empty string when no organisation type is linked; it is
            // computed on each read and has no setter.
            get
            {
                string s = string.Empty;
                if (OrgType!=null)
                {
                    s += OrgType.Name;
                }
                return s;
            }
        }
        /// <summary>
        /// Занимаемая должность
        /// </summary>
        [ExcelName("Вид должности")]
        [BarCode("RP", ElementType.Link)]
        public Position RecrodPosition { get; set; }
        /// <summary>
        /// Профиль работы
        /// </summary>
        [ExcelName("Профиль подразделения")]
        [BarCode("RS", ElementType.Link)]
        public Subdivision RecordSubdivision { get; set; }
        /// <summary>
        /// Название подразделения
        /// </summary>
        [ExcelName("Название подразделения")]
        [BarCode("UN", ElementType.Value,true)]
        public string Unit { get; set; }
        /// <summary>
        /// Подразделение
        /// </summary>
        public string RecrodSubdivisionName
        {
            // Unlike the other name getters, this one reads the subdivision's FullName rather than
            // Name.
            get
            {
                string s = string.Empty;
                if (RecordSubdivision!=null)
                {
                    s += RecordSubdivision.FullName;
                };
                return s;
            }
        }
        /// <summary>
        /// Должность
        /// </summary>
        public string RecrodPositionName
        {
            // Name of the RecrodPosition link. It is separate from RecordPost, which has its own
            // getter, RecordPostName.
            get
            {
                string s = string.Empty;
                if (RecrodPosition!=null)
                {
                    s += RecrodPosition.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Основание начала трудовых отношений
        /// </summary>
        [ExcelName("Основание начала трудовых отношений")]
        [BarCode("TI", ElementType.Link)]
        public RecordTypeIn TypeIn { get; set; }
        /// <summary>
        /// Основание начала
        /// </summary>
        public string TypeInName
        {
            // An empty string when TypeIn is null, otherwise the Name of the linked start reason.
            get
            {
                string s = string.Empty;
                if (TypeIn!=null)
                {
                    s += TypeIn.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Приказ на начало трудовых отношений
        /// </summary>
        [ExcelName("Приказ на начало трудовых отношений")]
        [BarCode("OI", ElementType.Value,true)]
        public string OrderIn { get; set; }
        /// <summary>
        /// Основание окончания трудовых отношений
        /// </summary>
        [ExcelName("Основание окончания трудовых отношений")]
        [BarCode("TO", ElementType.Link)]
        public RecordTypeOut TypeOut { get; set; }
        /// <summary>
        /// Основание окончания
        /// </summary>
        public string TypeOutName
        {
            // Mirrors TypeInName for the end reason; a record with no TypeOut yields an empty
            // string.
            get
            {
                string s = string.Empty;
                if (TypeOut!=null)
                {
                    s += TypeOut.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Приказ на окончание трудовых отношений
        /// </summary>
        [ExcelName("Приказ на окончание трудовых отношений")]
        [BarCode("OO", ElementType.Value,true)]
        public string OrderOut { get; set; }
        /// <summary>
        /// Дата начала трудовых отношений
        /// </summary>
        [ExcelName("Дата начала трудовых отношений")]
        [BarCode("DB", ElementType.Value)]
        public DateTime? DateBegin { get; set; }
        /// <summary>
        /// True only when a start date is stored. This is the only way to tell a stored
        /// DateTime.MinValue from the substitute that DateBeginValue returns for a missing date.
        /// </summary>
        public bool DateBeginHasValue
        {
            get
            {
                return DateBegin.HasValue;
            }
        }
        /// <summary>
        /// Non-nullable view of DateBegin in which a missing date becomes DateTime.MinValue.
        /// CompareTo relies on it: an undated record sorts before every dated one, and two undated
        /// records tie on date.
        /// </summary>
        public DateTime DateBeginValue
        {
            get
            {
                if (!DateBegin.HasValue)
                { return DateTime.MinValue; }
                return DateBegin.Value;
            }
        }
        /// <summary>
        /// Дата окончания трудовых отношений
        /// </summary>
        [ExcelName("Дата окончания трудовых отношений")]
        [BarCode("DE", ElementType.Value)]
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// Same role as DateBeginHasValue, but for the end date.
        /// </summary>
        public bool DateEndHasValue
        {
            get { return DateEnd.HasValue; }
        }
        /// <summary>
        /// Returns DateTime.MinValue when DateEnd is unset. Callers that must tell an unset end
        /// date from a real one should check DateEndHasValue.
        /// </summary>
        public DateTime DateEndValue
        {
            get
            {
                if (!DateEnd.HasValue)
                { return DateTime.MinValue; }
                return DateEnd.Value;
            }
        }
        /// <summary>
        /// Режим работы
        /// </summary>
        [ExcelName("Режим работы")]
        [BarCode("RR", ElementType.Link)]
        public Regime RecordRegime { get; set; }
        /// <summary>
        /// Режим работы
        /// </summary>
        public string RecordRegimeName
        {
            // An empty string for a record with no linked regime, otherwise RecordRegime.Name.
            get
            {
                string s = string.Empty;
                if (RecordRegime!=null)
                {
                    s += RecordRegime.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Отношение к военной службе
        /// </summary>
        [ExcelName("Отношение к военной службе")]
        [BarCode("RM", ElementType.Link)]
        public Military RecordMilitary { get; set; }
        /// <summary>
        /// Воинское звание
        /// </summary>
        public string RecordMilitaryName
        {
            // Returns RecordMilitary.Name or an empty string, rebuilt from the link on every read.
            get
            {
                string s = string.Empty;
                if (RecordMilitary != null)
                {
                    s += RecordMilitary.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Ставка
        /// </summary>
        [ExcelName("Ставка")]
        [BarCode("WA", ElementType.Value)]
        public decimal Wage { get; set; }
        /// <summary>
        /// Тип ставки
        /// </summary>
        [ExcelName("Тип занятия должности")]
        [BarCode("RPT", ElementType.Link)]
        public PositionType RecordPositionType { get; set; }
        /// <summary>
        /// Тип должности
        /// </summary>
        public string RecordPositionTypeName 
        {
            // An empty string when RecordPositionType is null, otherwise its Name.
            get
            {
                string s = string.Empty;
                if (RecordPositionType != null)
                {
                    s += RecordPositionType.Name;
                };
                return s;
            }
        }
        /// <summary>
        /// Должность
        /// </summary>
        [ExcelName("Должность")]
        [BarCode("RPS", ElementType.Link)]
        public Post RecordPost { get; set; }
        /// <summary>
        /// Должность
        /// </summary>
        public string RecordPostName
        {
            // Returns RecordPost.Name or an empty string. RecordPost is also the tie-breaker used
            // in CompareTo.
            get
            {
                string s = string.Empty;
                if (RecordPost != null)
                {
                    s += RecordPost.Name;
                };
                return s;
            }
        }
        #endregion

        #region Реализация IComparable
        /// <summary>
        /// Сравнение записей карточки
        /// </summary>
        public int CompareTo(object obj)
        {
            // x takes the date comparison result, and it is replaced by the post comparison only
            // when the dates are equal.
            int x = 0;
            // The direct cast throws InvalidCastException when obj is not a CardRecord. A null obj
            // passes the cast and then throws NullReferenceException when temp is read on the next
            // line.
            CardRecord temp = (CardRecord)obj;
            // Both sides use DateBeginValue, so a missing start date compares as
            // DateTime.MinValue. Example: comparing a dated record with an undated one gives a
            // positive result, which puts the undated one first.
            int dateCompare = DateBeginValue.CompareTo(temp.DateBeginValue);
            x = dateCompare;
            // Only on equal start dates is RecordPost consulted; a record without a post comes first.
            if (dateCompare == 0)
                x = System.Collections.Generic.Comparer<Post>.Default.Compare(RecordPost, temp.RecordPost);
            // The sign follows IComparable: negative when this record sorts first, zero when both
            // start dates and posts are equal. When both posts are non-null,
            // Comparer<Post>.Default needs Post to implement IComparable<Post> or IComparable;
            // otherwise it throws ArgumentException.
            return x;
        }
        #endregion
    }
}
