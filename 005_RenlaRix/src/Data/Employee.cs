/*
 * Holds one staff member's personal card: plain values, dictionary links, a nested identity
 * document, and lists of addresses, awards, unpaid periods, employment records and several kinds
 * of education entries, most tagged with BarCode, ExcelName or ParusSynonym attributes. Reflection
 * over the BarCode tags drives the field-by-field comparison in Equals and SubEqulas and the
 * dictionary consistency check in ValidateDictionaries. Computed getters derive display data from
 * the lists: a status icon and text, the current post and subdivision, the latest qualification,
 * certificate and improvement, the age, and HTML fragments for search results. Duplicate fills
 * this instance from another one, rebuilding nested entries as new objects. The Validate methods
 * report each rule to an ErrorWriter and return whether all rules passed; several of them read
 * shared lists from SystemVariables.MainForm.
 */
using System;
using System.Collections.Generic;
using RenlaRix.Dictionaries;
using System.Collections;
using RenlaRix.Errors;
using RenlaRix.Html;
using RenlaRix.Logging;

namespace RenlaRix.Data
{
    /// <summary>
    /// Сотрудник
    /// </summary>
    [BarCode("EMP", ElementType.Class)]
	[Serializable()]
	public class Employee:IComparable
	{
        /// <summary>
        /// The text form is FIO, so surname, name and patronymic are joined by single spaces; a
        /// null part contributes an empty string, which leaves two adjacent spaces in its place.
        /// </summary>
        public override string ToString()
        {
            return FIO;
        }
        #region Equals
        /// <summary>
        /// Compares two employees property by property through reflection, using the BarCode tag of
        /// each property to choose how. Being an overload that takes Employee, it is picked only
        /// when the argument's static type is Employee; object.Equals and GetHashCode are not
        /// overridden in this class.
        /// </summary>
        public bool Equals(Employee obj)
        {
            // Starts true and is only ever ANDed with results, so one differing property makes the
            // answer false while the remaining properties are still walked.
            bool res = true;
            // Public properties of the runtime type; a property needs both a getter and a setter
            // to be compared, so computed read-only properties such as FIO, Post or ImageHint
            // never take part.
            System.Reflection.PropertyInfo[] fields = GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo fi in fields)
                if (fi.CanRead && fi.CanWrite && fi.Name != "ChangeTime")
                {
                    // Only properties carrying a BarCode attribute are compared; UZ has none, so
                    // two employees attached to different institutions can still compare equal.
                    // The attribute's ElementType selects one of four comparison rules below.
                    RenlaRix.Html.BarCode bc = (BarCode)Attribute.GetCustomAttribute(fi, typeof(BarCode));

                    if (bc != null)
                    {
                        if (bc.Type == ElementType.Value)
                        {
                            // Value kind: both sides become strings, with null mapped to the empty
                            // string, so null and an empty string compare equal, and values
                            // compare by their text form; for example decimals 1.0 and 1.00 give
                            // different strings and count as different.
                            string val1 = (fi.GetValue(this, null) == null ? "" : fi.GetValue(this, null).ToString());
                            string val2 = (fi.GetValue(obj, null) == null ? "" : fi.GetValue(obj, null).ToString());
                            res &= val1 == val2;
                        }
                        else 
                            if (bc.Type == ElementType.Link)
                            {
                                // Link kind: the ID property of each referenced object is found by
                                // reflection on that object's own type and compared as text; a
                                // null link becomes the empty string. Names or other fields of the
                                // linked object play no part.
                                string val1 = (fi.GetValue(this, null) == null ? "" : fi.GetValue(this, null).GetType().GetProperty("ID").GetValue(fi.GetValue(this, null), null).ToString());
                                string val2 = (fi.GetValue(obj, null) == null ? "" : fi.GetValue(obj, null).GetType().GetProperty("ID").GetValue(fi.GetValue(obj, null), null).ToString());
                                res &= val1 == val2;
                            }
                            else
                                if (bc.Type == ElementType.List)
                                {
                                    // List kind: both values are cast to IList so lists of any
                                    // entry type are handled the same way.
                                    IList l1 = (IList)fi.GetValue(this, null);
                                    IList l2 = (IList)fi.GetValue(obj, null);
                                    // Two missing lists count as equal and leave res as it was;
                                    // one missing and one present is a mismatch, even when the
                                    // present list is empty.
                                    if (l1 == null && l2 == null)
                                    {
                                        res = res;
                                    }
                                    else
                                        if (l1 != null && l2 != null)
                                        {
                                            // Lists must have the same length and then match
                                            // element by element in the same order, each pair
                                            // compared recursively with SubEqulas; the same
                                            // entries in a different order make the employees
                                            // unequal.
                                            if (l1.Count == l2.Count)
                                            {
                                                for (int i = 0; i < l1.Count; i++)
                                                {
                                                    object el1 = l1[i];
                                                    object el2 = l2[i];

                                                    res &= SubEqulas(el1, el2);
                                                }
                                            }
                                            else
                                            {
                                                res = false;
                                            }
                                        }
                                        else
                                        {
                                            res = false;
                                        }
                                }
                                else
                                    if (bc.Type == ElementType.Class)
                                    {
                                        // Class kind: a nested object such as Document is compared
                                        // recursively with the same rules.
                                        object el1 = fi.GetValue(this, null);
                                        object el2 = fi.GetValue(obj, null);

                                        res &= SubEqulas(el1, el2);                                        
                                    }
                    }
                }

            // True only if every BarCode property except ChangeTime matched under its rule.
            return res;
        }
        /// <summary>
        /// Applies the same four comparison rules as Equals to any pair of objects, without the
        /// ChangeTime exclusion. The property list comes from o1's runtime type and is read from o2
        /// with the same PropertyInfo objects, so both are expected to be of the same type and o1
        /// must not be null. Recursion follows List and Class tags to any depth, which is how
        /// entries inside lists and nested documents get compared.
        /// </summary>
        public bool SubEqulas(object o1, object o2)
        {            
            bool res = true;
            
            // Properties are enumerated from o1 only; o2 is read through them.
            System.Reflection.PropertyInfo[] fields = o1.GetType().GetProperties();
            
            foreach (System.Reflection.PropertyInfo fi in fields)
                if (fi.CanRead && fi.CanWrite)
                {
                    RenlaRix.Html.BarCode bc = (BarCode)Attribute.GetCustomAttribute(fi, typeof(BarCode));

                    if (bc != null)
                    {
                        if (bc.Type == ElementType.Value)
                        {
                            string val1 = (fi.GetValue(o1, null) == null ? "" : fi.GetValue(o1, null).ToString());
                            string val2 = (fi.GetValue(o2, null) == null ? "" : fi.GetValue(o2, null).ToString());
                            res &= val1 == val2;
                        }
                        else
                            if (bc.Type == ElementType.Link)
                            {
                                string val1 = (fi.GetValue(o1, null) == null ? "" : fi.GetValue(o1, null).GetType().GetProperty("ID").GetValue(fi.GetValue(o1, null), null).ToString());
                                string val2 = (fi.GetValue(o2, null) == null ? "" : fi.GetValue(o2, null).GetType().GetProperty("ID").GetValue(fi.GetValue(o2, null), null).ToString());
                                res &= val1 == val2;
                            }
                            else
                                if (bc.Type == ElementType.List)
                                {
                                    // As in Equals, two missing lists match, one missing list
                                    // fails, and present lists must agree in count and in order.
                                    IList l1 = (IList)fi.GetValue(o1, null);
                                    IList l2 = (IList)fi.GetValue(o2, null);
                                    if (l1 == null && l2 == null)
                                    {
                                        res = res;
                                    }
                                    else
                                        if (l1 != null && l2 != null)
                                        {
                                            if (l1.Count == l2.Count)
                                            {
                                                for (int i = 0; i < l1.Count; i++)
                                                {
                                                    object el1 = l1[i];
                                                    object el2 = l2[i];
                                                    res &= SubEqulas(el1, el2);                                                                                                        
                                                }

                                            }
                                            else
                                            {
                                                res = false;
                                            }
                                        }
                                        else
                                        {
                                            res = false;
                                        }
                                }
                                else
                                    if (bc.Type == ElementType.Class)
                                    {
                                        object el1 = fi.GetValue(o1, null);
                                        object el2 = fi.GetValue(o2, null);

                                        res &= SubEqulas(el1, el2);
                                    }
                    }
                }
            // ANDed result over all BarCode properties of the pair.
            return res;
        }
        #endregion
        #region Image hint
        /// <summary>
        /// Chooses one status icon from resources by checks in fixed order: all employment records
        /// closed gives the silhouette, an active unpaid period gives the white figure, and only
        /// then are staleness and empty sections weighed to choose cross, exclamation or tick.
        /// Earlier returns win, so an employee whose every record is closed gets the silhouette
        /// even with no education entered. The checks mirror TextHint, which gives the matching
        /// wording.
        /// </summary>
        public System.Drawing.Bitmap ImageHint
        {
            get
            {
                // Flags start in their favourable state and are cleared or set by the checks
                // below.
                bool educationNotOld = true;
                bool improvementNotOld = true;
                bool improvementAlmostOld = false;
                bool educationFullFilled = true;
                // полное заполнение
                bool cardFilled = true;

                // educationFullFilled stays true only when every education list (diploma
                // specialities, post-graduate, certificates, retraining, improvements,
                // qualifications) is null or empty, so true here means the education section has
                // no entries at all.
                educationFullFilled &= EmployeeSpecialities == null ||
                    EmployeeSpecialities.Count == 0;

                educationFullFilled &= EmployeePostGraduateEducation == null ||
                    EmployeePostGraduateEducation.Count == 0;

                educationFullFilled &= EmployeeSertificateEducation == null ||
                    EmployeeSertificateEducation.Count == 0;

                educationFullFilled &= EmployeeRetrainment == null ||
                    EmployeeRetrainment.Count == 0;

                educationFullFilled &= EmployeeSkillImprovement == null ||
                    EmployeeSkillImprovement.Count == 0;

                educationFullFilled &= EmployeeQualification == null ||
                    EmployeeQualification.Count == 0;

                // cardFilled follows the same pattern: true means there are no employment records.
                cardFilled &= EmployeeRecords == null || EmployeeRecords.Count == 0;

                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    // Every record must have an end date for the silhouette; since each entry is
                    // ANDed, the backward walk gives the same result as a forward one.
                    int last = EmployeeRecords.Count - 1;
                    bool flag = true;
                    for (int i = last; i >= 0; i--)
                    {
                        flag &= EmployeeRecords[i].DateEndHasValue;

                    }
                    if (flag)
                    {
                        // Returned before any education check runs.
                        return Properties.Resources.user_silhouette;
                    }
                }

                // A record counts as current when it has a begin date and either no end date or
                // the present moment lies strictly between begin and end; records without a begin
                // date are ignored, and one current record is enough to set the flag.
                if (EmployeeSkipPayment != null && EmployeeSkipPayment.Count > 0)
                {
                    int last = EmployeeSkipPayment.Count - 1;

                    bool flag = false;
                    for (int i = last; i >= 0; i--)
                    {
                        if (EmployeeSkipPayment[i].DateBeginHasValue)
                        {
                            if (!EmployeeSkipPayment[i].DateEndHasValue)
                                flag = true;
                            else
                                flag |=
                                EmployeeSkipPayment[i].DateBeginValue < DateTime.Now
                                && DateTime.Now < EmployeeSkipPayment[i].DateEndValue;
                        }
                    }
                    if (flag)
                    {
                        // Returned before staleness or empty sections are considered.
                        return Properties.Resources.user_white;
                    }
                }

                if (EmployeeQualification != null && EmployeeQualification.Count > 0)
                {
                    // maxYear starts at -1 so any real year replaces it. Example: if the latest
                    // category year is six years before the current year, 6 > 5 and the category
                    // is stale; a year exactly five years back still counts as valid.
                    decimal maxYear = new decimal(-1);

                    foreach (Qualification q in EmployeeQualification)
                    {
                        if (q.Year > maxYear)
                            maxYear = q.Year;
                    }

                    if ((decimal)DateTime.Now.Year - maxYear > new decimal(5))
                        educationNotOld = false;
                }

                // The latest date is taken across both skill improvements and certificates. The
                // whole check runs only when at least one skill improvement exists, so
                // certificates alone never make the record stale. A missing certificate list adds
                // no dates.
                if (EmployeeSkillImprovement != null && EmployeeSkillImprovement.Count > 0)
                {
                    // Starts at MinValue so the first real date replaces it.
                    DateTime maxDate = DateTime.MinValue;

                    foreach (SkillImprovement s in EmployeeSkillImprovement)
                    {
                        if (s.IssueDateValue > maxDate)
                            maxDate = s.IssueDateValue;
                    }

                    if (EmployeeSertificateEducation != null)
                    foreach (SertificateEducation s in EmployeeSertificateEducation)
                    {
                        if (s.IssueDateValue > maxDate)
                            maxDate = s.IssueDateValue;
                    }

                    // Five full years after the latest date marks training stale; between 59
                    // months and five years it is almost stale. Example: a date 59 months and ten
                    // days back passes the five-year test but fails the 59-month one, so
                    // improvementAlmostOld is set and the exclamation icon is chosen.
                    if (maxDate.AddYears(5) < DateTime.Now)
                        improvementNotOld = false;
                    else
                        if (maxDate.AddMonths(59) < DateTime.Now)
                            improvementAlmostOld = true;
                }

                // A stale category, stale training, an empty education section or an empty
                // employment history each give the cross; the exclamation appears only when none
                // of these holds and training is within its last month.
                if (!educationNotOld || !improvementNotOld || educationFullFilled || cardFilled)
                {
                    // Cross icon for any of the failing states above.
                    return Properties.Resources.cross_circle;
                }
                else
                    if (improvementAlmostOld)
                    {
                        return Properties.Resources.exclamation;
                    }
                    else
                        return Properties.Resources.tick;
            }
        }
        #endregion
        #region Text hint
        /// <summary>
        /// Builds a text explanation matching ImageHint's checks, one message per line separated by
        /// Environment.NewLine. The dismissed and unpaid-period cases replace everything collected
        /// so far and return at once; otherwise missing sections, a stale category and stale or
        /// soon-expiring training are appended in that order. An employee with nothing to report
        /// gets an empty string.
        /// </summary>
        public string TextHint
        {
            get
            {
                // Accumulates messages; stays empty when every check passes.
                string res = string.Empty;
                bool educationNotOld = true;
                bool educationNotAlmostOld = true;
                bool educationFullFilled = true;
                // полное заполнение
                bool cardFilled = true;

                // Same empty-section test as in ImageHint: true when every education list is null
                // or empty.
                educationFullFilled &= EmployeeSpecialities == null ||
                    EmployeeSpecialities.Count == 0;

                educationFullFilled &= EmployeePostGraduateEducation == null ||
                    EmployeePostGraduateEducation.Count == 0;

                educationFullFilled &= EmployeeSertificateEducation == null ||
                    EmployeeSertificateEducation.Count == 0;

                educationFullFilled &= EmployeeRetrainment == null ||
                    EmployeeRetrainment.Count == 0;

                educationFullFilled &= EmployeeSkillImprovement == null ||
                    EmployeeSkillImprovement.Count == 0;

                educationFullFilled &= EmployeeQualification == null ||
                    EmployeeQualification.Count == 0;

                cardFilled &= EmployeeRecords == null || EmployeeRecords.Count == 0;


                if (educationFullFilled)
                {
                    // Missing-education message is the first line when present.
                    res += "Не заполнен раздел образование";
                }

                if (cardFilled)
                {
                    // A separator is added only when text already exists, so the result never
                    // starts with a newline; the same guard precedes every appended message below.
                    if (res.Length > 0)
                        res += Environment.NewLine;
                    res += "Не заполнен раздел личное дело";
                }
                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    int last = EmployeeRecords.Count - 1;

                    bool flag = true;
                    for (int i = last; i >= 0; i--)
                    {
                        flag &= EmployeeRecords[i].DateEndHasValue;
                    }
                    if (flag)
                    {
                        // Returns only the dismissal text; any missing-section messages built
                        // above are dropped.
                        res = "Уволен";return res;
                    }
                }

                if (EmployeeSkipPayment != null && EmployeeSkipPayment.Count > 0)
                {
                    int last = EmployeeSkipPayment.Count - 1;

                    bool flag = false;
                    for (int i = last; i >= 0; i--)
                    {
                        if (EmployeeSkipPayment[i].DateBeginHasValue)
                        {
                            if (!EmployeeSkipPayment[i].DateEndHasValue)
                                flag = true;
                            else flag |=
                            EmployeeSkipPayment[i].DateBeginValue < DateTime.Now
                        && DateTime.Now < EmployeeSkipPayment[i].DateEndValue;
                        }
                    }
                    if (flag)
                    {
                        // Same current-period rule as ImageHint; this text also replaces earlier
                        // messages.
                        res = "Временная нетрудоспособность (отпуск, учеба)";
                        return res;
                    }
                }

                if (EmployeeQualification != null && EmployeeQualification.Count > 0)
                {
                    decimal maxYear = new decimal(-1);

                    foreach (Qualification q in EmployeeQualification)
                    {
                        if (q.Year > maxYear)
                            maxYear = q.Year;
                    }

                    // Same threshold as the icon: more than five years since the latest category
                    // year.
                    if ((decimal)DateTime.Now.Year - maxYear > new decimal(5))
                    {
                        educationNotOld = false;
                        if (res.Length > 0)
                            res += Environment.NewLine;
                        res += "Просрочена квалификационная категория";
                    }
                }

                if (EmployeeSkillImprovement != null && EmployeeSkillImprovement.Count > 0)
                {
                    DateTime maxDate = DateTime.MinValue;

                    foreach (SkillImprovement s in EmployeeSkillImprovement)
                    {
                        if (s.IssueDateValue > maxDate)
                            maxDate = s.IssueDateValue;
                    }

                    if (EmployeeSertificateEducation != null)
                    foreach (SertificateEducation s in EmployeeSertificateEducation)
                    {
                        if (s.IssueDateValue > maxDate)
                            maxDate = s.IssueDateValue;
                    }

                    // Same five-year and 59-month limits as ImageHint, using the latest date
                    // across improvements and certificates.
                    if (maxDate.AddYears(5) < DateTime.Now)
                    {
                        educationNotAlmostOld = false;
                        if (res.Length > 0)
                            res += Environment.NewLine;
                        res += "Просрочено повышение квалификации";
                    }
                    else
                        if (maxDate.AddMonths(59) < DateTime.Now)
                        {
                            // educationNotAlmostOld can only become false in the branch above, so
                            // here it is always true and the one-month warning depends on
                            // educationNotOld: a stale qualification category suppresses it.
                            if (educationNotAlmostOld)
                                if (educationNotOld)
                                {
                                    if (res.Length > 0)
                                        res += Environment.NewLine;
                                    res += "Повышение квалификации истекает через 1 месяц";
                                }

                        }
                }
                return res;
            }
        }
        #endregion
        #region Поля
        private Guid _id;
        /// <summary>
        /// BarCode tags mark properties for the reflection-driven comparison and dictionary checks;
        /// ElementType says whether the value is plain, a dictionary link, a list or a nested
        /// class.
        /// </summary>
        [BarCode("ID", ElementType.Value)]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private decimal _population;
        [BarCode("POP", ElementType.Value)]
        public decimal Population
        {
            get { return _population; }
            set { _population = value; }
        }
        private string _tabelNumber;
        [ExcelName("Табельный номер")]
        [BarCode("TN", ElementType.Value, true)]
        public string TabelNumber
        {
            get { return _tabelNumber; }
            set { _tabelNumber = value; }
        }
        /// <summary>
        /// UZ has no BarCode, so Equals and ValidateDictionaries skip it; Duplicate sets it from
        /// the current user rather than copying it.
        /// </summary>
        private LPU _uZ;
        public LPU UZ
        {
            get { return _uZ; }
            set { _uZ = value; }
        }
        /// <summary>
        /// ChangeTime is the one BarCode property Equals skips by name, and Duplicate stamps it
        /// with the current time.
        /// </summary>
        private DateTime _changeTime;
        [BarCode("CT", ElementType.Value)]
        [ExcelName("Метка времени")]
        public DateTime ChangeTime
        {
            get { return _changeTime; }
            set { _changeTime = value; }
        }
        private Territory _region;
        [ExcelName("Субъект РФ")]
        [BarCode("REG", ElementType.Link)]
        public Territory Region
        {
            get { return _region; }
            set { _region = value; }
        }
        private string _name;
        [ExcelName("Имя")]
        [ParusSynonym("/Сотрудник/ФИО/Имя")]
        [BarCode("NA", ElementType.Value, true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _surname;
        [ExcelName("Фамилия")]
        [BarCode("SU", ElementType.Value, true)]
        [ParusSynonym("/Сотрудник/ФИО/Фамилия")]
        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }
        private string _patroname;
        [BarCode("PA", ElementType.Value, true)]
        [ParusSynonym("/Сотрудник/ФИО/Отчество")]
        [ExcelName("Отчество")]
        public string Patroname
        {
            get { return _patroname; }
            set { _patroname = value; }
        }
        private SexEnum _sex;
        [BarCode("SEX", ElementType.Value)]
        [ParusSynonym("/Сотрудник/ФИО/Пол")]
        [ExcelName("Пол")]
        public SexEnum Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Any Sex value other than Female yields the male label.
        /// </summary>
        public string SexName
        {
            get
            {
                if (Sex == SexEnum.Female)
                {
                    return "жен";
                }
                return "муж";
            }
        }
        private DateTime? _birthdate;
        [ParusSynonym("/Сотрудник/ФИО/ДатаРожд")]
        [BarCode("BID", ElementType.Value)]
        [ExcelName("Дата рождения")]       
        public DateTime? Birthdate
        {
            get { return _birthdate; }
            set { _birthdate = value; }
        }
        /// <summary>
        /// Lets callers tell a real birth date apart from the BirthdateValue fallback.
        /// </summary>
        public bool BirthdateHasValue
        {
            get
            {
                return Birthdate != null;
            }
        }
        /// <summary>
        /// Falls back to today's date when Birthdate is missing, and drops the time part either
        /// way; callers that need to know whether a date exists check BirthdateHasValue first.
        /// </summary>
        public DateTime BirthdateValue
        {
            get
            {
                return (Birthdate ?? DateTime.Now).Date;
            }
        }
        private DateTime? _deathdate;
        [BarCode("DED", ElementType.Value)]
        [ParusSynonym("/Сотрудник/ФИО/ДатаСмерти")]
        [ExcelName("Дата смерти")]
        public DateTime? Deathdate
        {
            get { return _deathdate; }
            set { _deathdate = value; }
        }
        public bool DeathdateHasValue
        {
            get
            {
                return Deathdate != null;
            }
        }
        /// <summary>
        /// Unlike BirthdateValue, the fallback keeps the current time of day and the stored value
        /// is not truncated to a date.
        /// </summary>
        public DateTime DeathdateValue
        {
            get
            {
                return Deathdate ?? DateTime.Now;
            }
        }
        private DocumentEntity _document;
        [BarCode("DOC", ElementType.Class)] 
        [ParusSynonym("/Сотрудник/ДокументЛичн")]
        [ExcelName("Документ")]
        public DocumentEntity Document
        {
            get { return _document; }
            set { _document = value; }
        }
        private string _snils;
        [ParusSynonym("/Сотрудник/ДокументЛичн/СНИЛС")]
        [ExcelName("СНИЛС")]
        [BarCode("SNI", ElementType.Value)]
        public string SNILS
        {
            get { return _snils; }
            set { _snils = value; }
        }
        private string _inn;
        [BarCode("INN", ElementType.Value)]
        [ExcelName("ИНН")]
        public string INN
        {
            get { return _inn; }
            set { _inn = value; }
        }
        private List<AddressEntity> _addresses;
        [ExcelName("Адреса")]
        [BarCode("LAE", ElementType.List)]
        [ParusSynonym("/Сотрудник/АдрМЖРФ")]
        public List<AddressEntity> Addresses
        {
            get { return _addresses; }
            set { _addresses = value; }
        }
        private string _phone;
        [ExcelName("Телефон")]
        [BarCode("PHO", ElementType.Value, true)]
        [ParusSynonym("/Сотрудник/РасширенныеДанные/Телефон")]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        private Marriage _marriageState;
        [ParusSynonym("/Сотрудник/РасширенныеДанные/СемПоложение", "MarriageList")]
        [ExcelName("Семейное положение")]
        [BarCode("MS", ElementType.Link)]
        public Marriage MarriageState
        {
            get { return _marriageState; }
            set { _marriageState = value; }
        }
        /// <summary>
        /// Empty string when no marital status is linked, so display code needs no null check.
        /// </summary>
        public string MarriageStateName
        {
            get
            {
                string res = string.Empty;
                if(MarriageState!=null)
                    res+=MarriageState.Name;
                return res;
            }
        }
        private Сitizenship _citizenshipState;
        [BarCode("CS", ElementType.Link)]
        [ParusSynonym("/Сотрудник/РасширенныеДанные/Гражданство", "СitizenshipList")]
        [ExcelName("Гражданство")]
        public Сitizenship CitezenshipState
        {
            get { return _citizenshipState; }
            set { _citizenshipState = value; }
        }
        /// <summary>
        /// Empty string when no citizenship is linked.
        /// </summary>
        public string CitezenshipStateName
        {
            get
            {
                string res = string.Empty;
                if(CitezenshipState!=null)
                    res+=CitezenshipState.Name;
                return res;
            }
        }
        private bool? _realPerson;
        [BarCode("IRP", ElementType.Value)]
        public bool? IsRealPerson
        {
            get { return _realPerson; }
            set { _realPerson = value; }
        }
        
        private bool? _hasAuto;
        [BarCode("HA", ElementType.Value)]
        public bool? HasAuto
        {
            get { return _hasAuto; }
            set { _hasAuto = value; }
        }
        private bool? _children;
        [BarCode("HC", ElementType.Value)]
        public bool? HasChildren
        {
            get { return _children; }
            set { _children = value; }
        }
        private List<SkipPayment> _employeeSkipPayment;
        [BarCode("ESP",ElementType.List)]
        [ExcelName("Невыплаты")]
        public List<SkipPayment> EmployeeSkipPayment
        {
            get { return _employeeSkipPayment; }
            set { _employeeSkipPayment = value; }
        }
        private List<Award> _employeeAwards;
        [BarCode("LAW", ElementType.List)]
        [ExcelName("Награды")]
        public List<Award> EmployeeAwards
        {
            get { return _employeeAwards; }
            set { _employeeAwards = value; }
        }
        private List<CardRecord> _employeeRecords;
        [ExcelName("Личное дело")]
        [ParusSynonym("/Сотрудник/ЛичноеДело")]
        [BarCode("LCR", ElementType.List)]
        public List<CardRecord> EmployeeRecords
        {
            get { return _employeeRecords; }
            set { _employeeRecords = value; }
        }
        private List<DiplomaEducation> _employeeSpecialities;
        [ExcelName("Специальность по диплому")]
        [BarCode("LDE", ElementType.List)]
        [ParusSynonym("/Сотрудник/СпециальностиДиплом")]
        public List<DiplomaEducation> EmployeeSpecialities
        {
            get { return _employeeSpecialities; }
            set { _employeeSpecialities = value; }
        }
        private List<PostGraduateEducation> _employeePostGraduateEducation;
        [BarCode("LPG", ElementType.List)]
        [ExcelName("Послевузовское образование")]
        [ParusSynonym("/Сотрудник/ПослевузОбраз")]
        public List<PostGraduateEducation> EmployeePostGraduateEducation
        {
            get { return _employeePostGraduateEducation; }
            set { _employeePostGraduateEducation = value; }
        }
        private List<SertificateEducation> _employeeSertificateEducation;
        [BarCode("LSE", ElementType.List)]
        [ParusSynonym("/Сотрудник/Сертификации")]
        [ExcelName("Специальность по сертификату")]
        public List<SertificateEducation> EmployeeSertificateEducation
        {
            get { return _employeeSertificateEducation; }
            set { _employeeSertificateEducation = value; }
        }
        private List<SkillImprovement> _employeeSkillImprovement;
        [ParusSynonym("/Сотрудник/ПовышенияКвалиф")]
        [ExcelName("Повышение квалификации")]
        [BarCode("LSI", ElementType.List)]
        public List<SkillImprovement> EmployeeSkillImprovement
        {
            get { return _employeeSkillImprovement; }
            set { _employeeSkillImprovement = value; }
        }
        private List<Retrainment> _employeeRetrainment;
        [BarCode("LRE", ElementType.List)]
        [ParusSynonym("/Сотрудник/ПрофПодготовки")]
        [ExcelName("Переподготовка")]
        public List<Retrainment> EmployeeRetrainment
        {
            get { return _employeeRetrainment; }
            set { _employeeRetrainment = value; }
        }
        private List<Qualification> _employeeQualification;
        [BarCode("LQU", ElementType.List)]
        [ExcelName("Квалификационная категория")]
        public List<Qualification> EmployeeQualification
        {
            get { return _employeeQualification; }
            set { _employeeQualification = value; }
        }
        #endregion
        #region Административные свойства
        /// <summary>
        /// Used by ToString, CompareTo and the dictionary-validation log message.
        /// </summary>
        public string FIO
        {
            get
            {
                return Surname + " " + Name + " " + Patroname;
            }
        }
        /// <summary>
        /// The age suffix is added only when Birthdate is set; otherwise just the name is returned.
        /// </summary>
        public string FioAndFullAges
        {
            get 
            {
                string res = "";                
                res += FIO;

                if (Birthdate != null)
                    res += " (" + FullAges + " лет)";
                return res; 
            }
        }
        /// <summary>
        /// Completed years: the year difference, minus one when this year's birthday has not yet
        /// come. Example: born on the 15th of month 6, on the 14th of month 6 the day test fails
        /// and one is subtracted; on the 15th nothing is subtracted. Without Birthdate both dates
        /// are now and the result is 0.
        /// </summary>
        public int FullAges
        {
            get
            {
                DateTime now = DateTime.Now;

                DateTime birth = Birthdate ?? DateTime.Now;

                int ages = now.Year - birth.Year + (now.Month > birth.Month ? 0 :
                    (now.Month < birth.Month ? -1 : (now.Day >= birth.Day ? 0 : -1)));
                return ages;
            }
        }
        /// <summary>
        /// Starts from the first record and moves to any open record whose position type ID is 1
        /// and whose begin date is later than the current pick. The post name is returned only if
        /// the final pick is still open and has a post. Example: a closed first record and an open
        /// type-1 second record that began later yield the second record's post; if no record
        /// qualifies and the first is closed, the result is empty.
        /// </summary>
        public string Post
        {
            get
            {
                string res = string.Empty;

                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {                    
                    CardRecord maxRecord = EmployeeRecords[0];

                    foreach (CardRecord r in EmployeeRecords)
                    {
                        // The first record is kept as the starting pick even when it is not of
                        // type 1, so an open first record of another type can still supply the
                        // post when no later type-1 record exists.
                        if (!r.DateEndHasValue && 
                            r.RecordPositionType != null && r.RecordPositionType.ID == 1 && r.DateBeginValue > maxRecord.DateBeginValue)
                            maxRecord = r;
                    }

                    if (maxRecord.RecordPost != null && !maxRecord.DateEndHasValue)
                        res = maxRecord.RecordPostName;
                }

                return res;
            }
        }
        /// <summary>
        /// Record selection is identical to Post; -1 means no open record with a post was chosen.
        /// </summary>
        public int PostID
        {
            get
            {
                int res = -1;

                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    CardRecord maxRecord = EmployeeRecords[0];

                    foreach (CardRecord r in EmployeeRecords)
                    {
                        if (!r.DateEndHasValue && r.RecordPositionType != null &&
                            r.RecordPositionType.ID == 1 && r.DateBeginValue > maxRecord.DateBeginValue)
                            maxRecord = r;
                    }

                    if (maxRecord.RecordPost != null && !maxRecord.DateEndHasValue)
                        res = maxRecord.RecordPost.ID;
                }

                return res;
            }
        }
        /// <summary>
        /// Same choice of record as Post; an open record without a position type is passed over.
        /// </summary>
        public string Subdivision
        {
            get
            {
                string res = string.Empty;

                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    CardRecord maxRecord = EmployeeRecords[0];

                    foreach (CardRecord r in EmployeeRecords)
                    {
                        if (!r.DateEndHasValue && r.RecordPositionType != null && r.RecordPositionType.ID == 1 && r.DateBeginValue > maxRecord.DateBeginValue)
                            maxRecord = r;
                    }

                    // The name comes from RecrodSubdivisionName once the chosen record is open and
                    // has a RecordSubdivision.
                    if (maxRecord.RecordSubdivision != null && !maxRecord.DateEndHasValue)
                        res = maxRecord.RecrodSubdivisionName;
                }

                return res;
            }
        }
        /// <summary>
        /// Same selection as Subdivision; -1 when the chosen record is closed or has no
        /// subdivision.
        /// </summary>
        public int SubdivisionID
        {
            get
            {
                int res = -1;

                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    CardRecord maxRecord = EmployeeRecords[0];

                    foreach (CardRecord r in EmployeeRecords)
                    {
                        if (!r.DateEndHasValue && r.RecordPositionType != null && r.RecordPositionType.ID == 1 && r.DateBeginValue > maxRecord.DateBeginValue)
                            maxRecord = r;
                    }

                    if (maxRecord.RecordSubdivision != null && !maxRecord.DateEndHasValue)
                        res = maxRecord.RecordSubdivision.ID;
                }

                return res;
            }
        }
        /// <summary>
        /// Latest certificate issue date as short date text. The list is dereferenced directly, so
        /// it must be set; an empty list gives an empty string, and ties keep the earlier entry.
        /// </summary>
        public string SertificateDate
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSertificateEducation.Count > 0)
                {
                    SertificateEducation maxDateRecord = EmployeeSertificateEducation[0];
                    foreach (SertificateEducation sc in EmployeeSertificateEducation)
                    {
                        if (sc.IssueDateValue > maxDateRecord.IssueDateValue)
                            maxDateRecord = sc;
                    }

                    res = maxDateRecord.IssueDateValue.ToShortDateString();
                }

                return res;
            }
        }
        /// <summary>
        /// Year of the latest skill improvement, chosen by comparing IssueDate and printed from
        /// IssueDateValue; EmployeeSkillImprovement must be non-null.
        /// </summary>
        public string ImprovmentDateYear
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSkillImprovement.Count > 0)
                {
                    SkillImprovement maxDate = EmployeeSkillImprovement[0];
                    foreach (SkillImprovement s in EmployeeSkillImprovement)
                    {

                        if (s.IssueDate > maxDate.IssueDate)
                            maxDate = s;
                    }

                    res = maxDate.IssueDateValue.Year.ToString();
                }
                return res;
            }
        }
        /// <summary>
        /// Same choice as ImprovmentDateYear, printed as a short date.
        /// </summary>
        public string ImprovmentDate
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSkillImprovement.Count > 0)
                {
                    SkillImprovement maxDate = EmployeeSkillImprovement[0];
                    foreach (SkillImprovement s in EmployeeSkillImprovement)
                    {
                        if (s.IssueDate > maxDate.IssueDate)
                            maxDate = s;
                    }

                    res = maxDate.IssueDateValue.ToShortDateString();
                }
                return res;
            }
        }
        /// <summary>
        /// Year of the qualification with the highest Year, the first one on ties;
        /// EmployeeQualification must be non-null and an empty list gives an empty string.
        /// </summary>
        public string CategoryDate
        {
            get
            {
                string res = string.Empty;

                if (EmployeeQualification.Count > 0)
                {
                    Qualification q = EmployeeQualification[0];
                    foreach (Qualification qual in EmployeeQualification)
                    {
                        if (qual.Year > q.Year)
                            q = qual;
                    }

                    res = q.Year.ToString();
                }

                return res;
            }
        }
        /// <summary>
        /// Category name of the same entry CategoryDate picks.
        /// </summary>
        public string CategoryName
        {
            get
            {
                string res = string.Empty;

                if (EmployeeQualification.Count > 0)
                {
                    Qualification q = EmployeeQualification[0];
                    foreach (Qualification qual in EmployeeQualification)
                    {
                        if (qual.Year > q.Year)
                            q = qual;
                    }

                    res = q.CategoryName;
                }

                return res;
            }
        }
        /// <summary>
        /// A missing birth date shows today's date, through the BirthdateValue fallback.
        /// </summary>
        public string BirthdateString
        {
            get
            {                
                return BirthdateValue.ToShortDateString();
            }
        }
        #region Ссылки
        /// <summary>
        /// Fixed label, identical for the four edit properties in this region.
        /// </summary>
        public string EditCard
        {
            get
            {
                return "Редактировать";
            }
        }
        public string EditEducation
        {
            get
            {
                return "Редактировать";
            }
        }
        public string EditJob
        {
            get
            {
                return "Редактировать";
            }
        }
        public string EditHistory
        {
            get
            {
                return "Редактировать";
            }
        }
        #endregion
        #endregion
        #region Инициализация
        /// <summary>
        /// Overwrites this instance with Source's data. Nested entries (addresses, unpaid periods,
        /// awards, the document, education and employment records) are rebuilt as new objects field
        /// by field, so editing the copy's entries leaves Source's untouched; dictionary-linked
        /// values such as Region, CitezenshipState, MarriageState and the link fields inside
        /// entries are assigned directly, not rebuilt. A list that is null in Source is left as it
        /// is here rather than cleared.
        /// </summary>
        public void Duplicate(Employee Source)
        {
            if (Source.Addresses != null)
            {
                // A fresh list replaces any existing one, so entries already on this instance are
                // discarded.
                Addresses = new List<AddressEntity>();
                foreach (AddressEntity a in Source.Addresses)
                {
                    AddressEntity ae = new AddressEntity();
                    ae.Apartment = a.Apartment;
                    ae.Building = a.Building;
                    ae.City = a.City;
                    ae.District = a.District;
                    ae.House = a.House;
                    ae.Region = a.Region;
                    ae.Registration = a.Registration;
                    ae.RegistrationDate = a.RegistrationDate;
                    ae.Street = a.Street;

                    Addresses.Add(ae);
                }
            }

            if (Source.EmployeeSkipPayment != null)
            {
                // Only the begin date, end date and reason are carried over for each unpaid
                // period.
                this.EmployeeSkipPayment = new List<SkipPayment>();
                foreach (SkipPayment sp in Source.EmployeeSkipPayment)
                {
                    SkipPayment s = new SkipPayment();
                    s.DateBegin = sp.DateBegin;
                    s.DateEnd = sp.DateEnd;
                    s.Reason = sp.Reason;
                    EmployeeSkipPayment.Add(s);
                }
            }

            if (Source.EmployeeAwards != null)
            {
                EmployeeAwards = new List<Award>();
                foreach (Award a in Source.EmployeeAwards)
                {
                    Award newA = new Award();
                    newA.Issued = a.Issued;
                    newA.Name = a.Name;
                    newA.Number = a.Number;
                    EmployeeAwards.Add(newA);
                }
            }

            // ChangeTime is set to now instead of copied, and UZ comes from the logged-in user's
            // institution through SystemVariables.MainForm; ID is copied, so the copy refers to
            // the same employee.
            ChangeTime = DateTime.Now;
            ID = Source.ID;
            TabelNumber = Source.TabelNumber;
            Region = Source.Region;
            Population = Source.Population;
            UZ = SystemVariables.MainForm.CurrentUser.UZ;

            Birthdate = Source.Birthdate;
            CitezenshipState = Source.CitezenshipState;
            Deathdate = Source.Deathdate;

            // A null Source.Document leaves this Document unchanged.
            if (Source.Document != null)
            {
                DocumentEntity document = new DocumentEntity();

                document.Issued = Source.Document.Issued;
                document.IssueDate = Source.Document.IssueDate;
                document.Number = Source.Document.Number;
                document.Serie = Source.Document.Serie;
                document.Type = Source.Document.Type;
                this.Document = document;
            }

            this.HasAuto = Source.HasAuto;
            this.IsRealPerson = Source.IsRealPerson;
            this.HasChildren = Source.HasChildren;
            this.MarriageState = Source.MarriageState;
            this.Name = Source.Name;
            this.Patroname = Source.Patroname;
            this.Phone = Source.Phone;
            this.Sex = Source.Sex;
            this.SNILS = Source.SNILS;
            this.INN = Source.INN;
            this.Surname = Source.Surname;

            if (Source.EmployeeSpecialities != null)
            {
                this.EmployeeSpecialities = new List<DiplomaEducation>();
                foreach (DiplomaEducation de in Source.EmployeeSpecialities)
                {
                    DiplomaEducation newDe = new DiplomaEducation();
                    newDe.Type = de.Type;
                    newDe.DiplomaNumber = de.DiplomaNumber;
                    newDe.DiplomaSerie = de.DiplomaSerie;
                    newDe.GraduatedFrom = de.GraduatedFrom;
                    newDe.GraduationDate = de.GraduationDate;
                    newDe.GraduationSpeciality = de.GraduationSpeciality;

                    EmployeeSpecialities.Add(newDe);
                }
            }

            if (Source.EmployeePostGraduateEducation != null)
            {
                this.EmployeePostGraduateEducation = new List<PostGraduateEducation>();
                foreach (PostGraduateEducation pge in Source.EmployeePostGraduateEducation)
                {
                    PostGraduateEducation newPge = new PostGraduateEducation();
                    newPge.BaseOrg = pge.BaseOrg;
                    newPge.DateBegin = pge.DateBegin;
                    newPge.DateDocum = pge.DateDocum;
                    newPge.DateEnd = pge.DateEnd;
                    newPge.Degree = pge.Degree;
                    newPge.DiplomaNumber = pge.DiplomaNumber;
                    newPge.DiplomaSerie = pge.DiplomaSerie;
                    newPge.PostGraduationSpeciality = pge.PostGraduationSpeciality;
                    newPge.Type = pge.Type;

                    EmployeePostGraduateEducation.Add(newPge);
                }
            }

            if (Source.EmployeeSertificateEducation != null)
            {
                this.EmployeeSertificateEducation = new List<SertificateEducation>();
                foreach (SertificateEducation se in Source.EmployeeSertificateEducation)
                {
                    SertificateEducation newSe = new SertificateEducation();
                    newSe.EducationSpeciality = se.EducationSpeciality;
                    newSe.IssueDate = se.IssueDate;
                    newSe.IssueOrg = se.IssueOrg;
                    newSe.SertificateNumber = se.SertificateNumber;
                    newSe.SertificateSerie = se.SertificateSerie;

                    EmployeeSertificateEducation.Add(newSe);
                }
            }

            if (Source.EmployeeSkillImprovement != null)
            {
                this.EmployeeSkillImprovement = new List<SkillImprovement>();
                foreach (SkillImprovement s in Source.EmployeeSkillImprovement)
                {
                    SkillImprovement newSi = new SkillImprovement();
                    newSi.Cycle = s.Cycle;
                    newSi.DiplomaNumber = s.DiplomaNumber;
                    newSi.DiplomaSerie = s.DiplomaSerie;
                    newSi.EducationSpeciality = s.EducationSpeciality;
                    newSi.Hours = s.Hours;
                    newSi.IssueDate = s.IssueDate;
                    newSi.Organisation = s.Organisation;
                    newSi.Year = s.Year;

                    EmployeeSkillImprovement.Add(newSi);
                }
            }

            if (Source.EmployeeRetrainment != null)
            {
                this.EmployeeRetrainment = new List<Retrainment>();
                foreach (Retrainment r in Source.EmployeeRetrainment)
                {
                    Retrainment newR = new Retrainment();
                    newR.DiplomaNumber = r.DiplomaNumber;
                    newR.DiplomaSerie = r.DiplomaSerie;
                    newR.EducationSpeciality = r.EducationSpeciality;
                    newR.Hours = r.Hours;
                    newR.Organisation = r.Organisation;
                    newR.TrainingDate = r.TrainingDate;

                    EmployeeRetrainment.Add(newR);
                }
            }

            if (Source.EmployeeQualification != null)
            {
                this.EmployeeQualification = new List<Qualification>();
                foreach (Qualification q in Source.EmployeeQualification)
                {
                    Qualification newQ = new Qualification();
                    newQ.Category = q.Category;
                    newQ.Speciality = q.Speciality;
                    newQ.Year = q.Year;

                    EmployeeQualification.Add(newQ);
                }
            }

            if (Source.EmployeeRecords != null)
            {
                this.EmployeeRecords = new List<CardRecord>();
                foreach (CardRecord c in Source.EmployeeRecords)
                {
                    // Only the listed fields are carried over; any other CardRecord property keeps
                    // its default in the copy.
                    CardRecord newC = new CardRecord();

                    newC.Population = c.Population;

                    newC.Care = c.Care;
                    newC.Conditions = c.Conditions;
                    newC.Organisation = c.Organisation;
                    newC.DateBegin = c.DateBegin;
                    newC.OrderIn = c.OrderIn;
                    newC.TypeIn = c.TypeIn;
                    newC.DateEnd = c.DateEnd;
                    newC.OrderOut = c.OrderOut;
                    newC.TypeOut = c.TypeOut;
                    newC.Duration = c.Duration;
                    newC.RecordMilitary = c.RecordMilitary;
                    newC.RecordPositionType = c.RecordPositionType;
                    newC.RecordRegime = c.RecordRegime;
                    newC.RecrodPosition = c.RecrodPosition;
                    newC.RecordPost = c.RecordPost;
                    newC.Unit = c.Unit;
                    newC.Wage = c.Wage;
                    newC.RecordSubdivision = c.RecordSubdivision;

                    EmployeeRecords.Add(newC);
                }
            }
        }
        #endregion
        #region Валидация
        /// <summary>
        /// Runs the personal-card rules without stopping early: each check is ANDed into result and
        /// passed to e.Write with its error code and pass/fail value, so the writer sees the
        /// outcome of every check that runs. Dates in the future anywhere on the card are collected
        /// in dates and reported once at the end. Document must be non-null, and the uniqueness
        /// checks read SystemVariables.MainForm.EmployeeList.
        /// </summary>
        public bool ValidateEmployee(ErrorWriter e)
        {
            bool result = true;
            bool dates = true;

            result &= Surname != null && Surname.Length > 0;
            // The same condition is evaluated for result and for the writer; this pattern repeats
            // for each rule below.
            e.Write(Error.НеУказанаФамилия, Surname != null && Surname.Length > 0);

            result &= Name != null && Name.Length > 0;
            e.Write(Error.НеУказаноИмя, Name != null && Name.Length > 0);

            result &= Patroname != null && Patroname.Length > 0;
            e.Write(Error.НеУказаноОтчество, Patroname != null && Patroname.Length > 0);

            // The character check runs only when all three name parts are filled, so an empty part
            // produces just its missing-field error.
            if (Surname != null && Surname.Length > 0 && Name != null && Name.Length > 0 &&
                Patroname != null && Patroname.Length > 0)
            {
                // The pattern is unanchored but asks for as many allowed characters in a row as
                // the string has, so it matches only when every character is a Cyrillic letter,
                // ё/Ё, a hyphen or a space. Example: a six-letter Cyrillic surname gives six
                // allowed characters in a row and passes; one Latin letter breaks the run and
                // fails.
                result &= System.Text.RegularExpressions.Regex.IsMatch(Surname,
                        "[а-яА-Я\\- ёЁ]{" + Surname.Length + "}") &&
                        System.Text.RegularExpressions.Regex.IsMatch(Name,
                        "[а-яА-Я\\- ёЁ]{" + Name.Length + "}") &&
                        System.Text.RegularExpressions.Regex.IsMatch(Patroname,
                        "[а-яА-Я\\- ёЁ]{" + Patroname.Length + "}");
                e.Write(Error.НеверныеСимволыВФамилииИмениОтчестве,
                        System.Text.RegularExpressions.Regex.IsMatch(Surname,
                        "[а-яА-Я\\- ёЁ]{" + Surname.Length + "}") &&
                        System.Text.RegularExpressions.Regex.IsMatch(Name,
                        "[а-яА-Я\\- ёЁ]{" + Name.Length + "}") &&
                        System.Text.RegularExpressions.Regex.IsMatch(Patroname,
                        "[а-яА-Я\\- ёЁ]{" + Patroname.Length + "}"));
            }

            // The whole uniqueness and SNILS block is skipped when the document type is unset.
            // Type ID 9 switches the uniqueness rule: another employee with the same document
            // series and number is searched for instead of the same SNILS, skipping records with
            // this ID so the employee does not match itself.
            if (Document.Type != null)
                if (Document.Type.ID == 9)
                {
                    if (Document.Serie != null && Document.Number != null)
                    {
                        foreach (Employee em in SystemVariables.MainForm.EmployeeList)
                        {
                            if(em.ID != ID)
                            if (em.Document.Serie == Document.Serie && em.Document.Number == Document.Number)
                            {
                                result = false;
                                // The duplicate is written with the same error code as the SNILS
                                // duplicate below, and the search stops at the first hit.
                                e.Write(Error.СотрудникСТакимСНИЛСУжеСуществует, false);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // For other document types SNILS must contain three, three, three and two
                    // digit groups joined by hyphens; the regex is unanchored, so the groups may
                    // sit anywhere in the string.
                    result &= SNILS != null && System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}");

                    if (SNILS != null &&System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}"))
                    {
                        foreach (Employee em in SystemVariables.MainForm.EmployeeList)
                        {
                            // Uniqueness compares SNILS text exactly against every other employee
                            // in the loaded list.
                            if (em.ID != ID && em.SNILS == SNILS)
                            {
                                result = false;
                                e.Write(Error.СотрудникСТакимСНИЛСУжеСуществует, false);
                                break;
                            }
                        }
                    }

                    // The format error is written after the uniqueness search, so a malformed
                    // SNILS gets this error and no duplicate search.
                    e.Write(Error.НеверныйФорматСНИЛС,
                        SNILS != null && System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}"));

                    result &= SNILS != null && System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}");

                    // The checksum is tested only for a well-formatted SNILS, so a malformed one
                    // yields just the format error.
                    if (SNILS != null && System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}"))
                    {
                        result &= ControlSum.CheckSNILS(SNILS);
                        e.Write(Error.НевернаяКонтрольнаяСуммаВСНИЛС, ControlSum.CheckSNILS(SNILS));
                    }
                }


            // INN is optional: null or empty skips all INN checks. When present it must contain a
            // run of twelve digits and then pass ControlSum.CheckINNPHYS.
            if (INN != null && INN.Length > 0)
            {
                e.Write(Error.НеверныйФорматИНН,
                    System.Text.RegularExpressions.Regex.IsMatch(INN, @"([0-9]){12}"));
                result &= System.Text.RegularExpressions.Regex.IsMatch(INN, @"([0-9]){12}");
                if (System.Text.RegularExpressions.Regex.IsMatch(INN, @"([0-9]){12}"))
                {
                    result &= ControlSum.CheckINNPHYS(INN);
                    e.Write(Error.НевернаяКонтрольнаяСуммаИНН, ControlSum.CheckINNPHYS(INN));
                }
            }

            // Birthdate is required; the age, death-date and document-date rules below need it and
            // are skipped without it.
            result &= Birthdate != null;
            e.Write(Error.НеУказанаДатаРождения, Birthdate != null);
            if (Birthdate != null)
            {
                dates &= Birthdate <= DateTime.Now;
                // Age must be strictly between 16 and 110 full years, so an employee who has just
                // turned exactly 16 fails.
                result &= FullAges > 16 && FullAges < 110;
                e.Write(Error.РаботникДолженБытьСтарше16ИМладше110Лет, FullAges > 16 && FullAges < 110);
                if (Deathdate != null)
                {
                    // Death must fall more than sixteen years after birth.
                    result &= Deathdate > Birthdate.Value.AddYears(16);
                    e.Write(Error.ДатаСмертиМеньшеДатыРождения,
                        (Deathdate.Value > Birthdate.Value.AddYears(16)));
                }
                // Document is read without a null check here and in the required-field checks
                // below.
                if (Document.IssueDateHasValue)
                {
                    result &= Document.IssueDateValue > BirthdateValue;
                    e.Write(Error.ДатаВыдачиДокументаМеньшеДатыРождения,
                        (Document.IssueDateValue > BirthdateValue));
                }
            }

            result &= TabelNumber != null && TabelNumber.Length > 0;
            e.Write(Error.НеУказанТабельныйНомер, TabelNumber != null && TabelNumber.Length > 0);

            result &= Document.Type != null;
            e.Write(Error.НеУказанТипДокумента, Document.Type != null);
            result &= Document.Serie != null && Document.Serie.Length > 0;
            e.Write(Error.НеУказанаСерияДокумента, Document.Serie != null && Document.Serie.Length > 0);
            result &= Document.Number != null && Document.Number.Length > 0;
            e.Write(Error.НеУказанНомерДокумента, Document.Number != null && Document.Number.Length > 0);

            result &= Document.Issued != null && Document.Issued.Length > 0;
            e.Write(Error.НеУказаноКемВыданДокумент, Document.Issued != null && Document.Issued.Length > 0);

            // The document issue date is required; a future issue date clears dates, which is
            // reported at the end.
            result &= Document.IssueDate != null;
            e.Write(Error.НеУказаноКогдаВыданДокумент, Document.IssueDate != null);
            if (Document.IssueDate != null)
            {
                dates &= Document.IssueDate <= DateTime.Now;
            }

            // At least one address is required; each address needs region, district, city,
            // registration date and registration type, and its registration date must not precede
            // birth. Errors are written per address, so the same code can be written several
            // times.
            if (Addresses != null && Addresses.Count > 0)
            {
                foreach (AddressEntity address in Addresses)
                {
                    result &= address.Region != null;
                    e.Write(Error.ВОдномИзАдресовНеУказанРегион, address.Region != null);
                    result &= address.District != null;
                    e.Write(Error.ВОдномИзАдресовНеУказанРайон, address.District != null);
                    result &= address.City != null;
                    e.Write(Error.ВОдномИзАдресовНеУказанНаселённыйПункт, address.City != null);
                    result &= address.RegistrationDate != null;
                    e.Write(Error.ВОдномИзАдресовНеУказанаДатаРегистрации, address.RegistrationDate != null);
                    result &= address.Registration != null;
                    e.Write(Error.ВОдномИзАдресовНеУказанТипРегистрации, address.Registration != null);

                    if (address.RegistrationDate != null)
                    {
                        dates &= address.RegistrationDate <= DateTime.Now;
                        if (address.RegistrationDate != null && BirthdateHasValue)
                        {
                            result &= address.RegistrationDate >= BirthdateValue;
                            e.Write(Error.ВодномИзАдресовДатаРегистрацииМеньшеДатыРождения,
                                (address.RegistrationDate >= BirthdateValue));
                        }
                    }
                }
            }
            else
            {
                // No addresses fails the card outright.
                result = false;
                e.Write(Error.НеУказанАдрес, false);
            }

            // Awards are optional, but each entered award needs a date, a name and a number.
            if (EmployeeAwards != null && EmployeeAwards.Count > 0)
            {
                foreach (Award em in EmployeeAwards)
                {
                    if (em.Issued != null)
                    {
                        dates &= em.Issued <= DateTime.Now;
                    }
                    result &= em.Issued != null;
                    e.Write(Error.УОднойИзНаградНеУказанаДата, em.Issued != null);

                    result &= em.Name != null && em.Name.Length > 0;
                    e.Write(Error.УОднойИзНаградНеУказаноНазвание,
                        em.Name != null && em.Name.Length > 0);

                    result &= em.Number != null && em.Number.Length > 0;
                    e.Write(Error.УОднойИзНаградНеУказанНомер,
                        em.Number != null && em.Number.Length > 0);
                }
            }

            // One combined report covers every date checked above.
            result &= dates;
            e.Write(Error.ВсеДатыВКарточкеДолжныБытьМеньшеТекущейДаты, dates);

            return result;
        }
        /// <summary>
        /// Checks each employment record's required fields and dates, then that main-position
        /// records do not overlap in time, and finally, if all passed, that open records exist in
        /// the staff schedule. With no records only the final dates report runs, so an empty
        /// history passes here.
        /// </summary>
        public bool ValidateRecords(ErrorWriter e)
        {
            bool result = true;
            bool dates = true;


            if (EmployeeRecords != null && EmployeeRecords.Count > 0)
            {
                foreach (CardRecord r in EmployeeRecords)
                {
                    if (r.DateBeginHasValue)
                    {
                        dates &= r.DateBeginValue <= DateTime.Now;
                    }

                    if (r.DateEndHasValue)
                    {
                        dates &= r.DateEndValue <= DateTime.Now;
                    }

                    // Begin must be strictly earlier than end; equal dates fail.
                    if (r.DateBeginHasValue && r.DateEndHasValue)
                    {
                        result &= r.DateBeginValue < r.DateEndValue;
                        e.Write(Error.ДатаОкончанияТрудовыхОтношенийМеньшеДатыНачала,
                            (r.DateBeginValue < r.DateEndValue));
                    }

                    result &= r.DateBegin != null;
                    // Each required-field rule is written per record, so the same error code can
                    // appear once for every record that lacks the field.
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанаДатаНачалаТрудовыхОтношений,
                        r.DateBegin != null);
                    result &= r.OrderIn != null && r.OrderIn.Length > 0;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанНомерПриказаНаЗачисление,
                        r.OrderIn != null && r.OrderIn.Length > 0);
                    result &= r.TypeIn != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанТипЗаписиНаЗачисление,
                        r.TypeIn != null);
                    result &= r.RecordMilitary != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказаноОтношениеКВоеннойСлужбе,
                        r.RecordMilitary != null);
                    result &= r.RecordPositionType != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанТипЗанятияДолжности,
                        r.RecordPositionType != null);
                    result &= r.RecordPost != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанаДолжность,
                        r.RecordPost != null);
                    result &= r.RecordRegime != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанРежимРаботы,
                        r.RecordRegime != null);
                    result &= r.RecrodPosition != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанВидДолжности,
                        r.RecrodPosition != null);
                    // new decimal(0, 0, 0, false, 1) is zero with one decimal place, so this is a
                    // plain Wage != 0 test that catches an unset rate.
                    result &= r.Wage != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанаСтавка, r.Wage != new decimal(0, 0, 0, false, 1));
                    // The rate must lie from 0.2 to 3 inclusive, since new decimal(2, 0, 0, false,
                    // 1) equals 0.2.
                    result &= r.Wage >= new decimal(2, 0, 0, false, 1) && r.Wage <= 3;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеверноУказанаСтавка, r.Wage >= new decimal(2, 0, 0, false, 1) && r.Wage <= 3);
                    result &= r.Organisation != null && r.Organisation.Length > 0;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанаОрганизация,
                        r.Organisation != null && r.Organisation.Length > 0);
                    result &= r.Care != null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказанВидМедицинскойПомощи, r.Care != null);
                    result &= r.Conditions!=null;
                    e.Write(Error.ВОднойИзТрудовыхЗаписейНеУказаныУсловияМедицинскойПомощи,
                        r.Conditions != null);
                }

                // Parallel lists: dts[k] and dte[k] hold the begin and end of the k-th record
                // whose position type ID is 1, in record order.
                ArrayList dts = new ArrayList();
                ArrayList dte = new ArrayList();

                foreach (CardRecord r in EmployeeRecords)
                {
                    if (r.RecordPositionType != null && r.RecordPositionType.ID == 1)
                    {
                        // A missing begin becomes MinValue and a missing end MaxValue, so an open
                        // record reaches indefinitely forward and overlaps anything starting after
                        // its begin.
                        dts.Add((r.DateBegin == null ? DateTime.MinValue : r.DateBegin.Value));
                        dte.Add((r.DateEnd == null ? DateTime.MaxValue : r.DateEnd.Value));
                    }
                }

                for (int i = 0; i < dts.Count; i++)
                {
                    for (int j = 0; j < dts.Count; j++)
                    {
                        if (i != j)
                        {
                            DateTime? dt1 = (DateTime?)dts[i];
                            DateTime? de1 = (DateTime?)dte[i];
                            DateTime? dt2 = (DateTime?)dts[j];
                            DateTime? de2 = (DateTime?)dte[j];

                            // Two periods do not overlap when one starts at or after the other
                            // ends; touching periods are allowed. Example: a record ending on the
                            // day the next begins gives de1 <= dt2 and passes, while an open
                            // record that began before another's end overlaps it. Each pair is
                            // visited twice, as (i, j) and (j, i), so one overlap writes the error
                            // twice.
                            if ((dt1 >= de2) || (de1 <= dt2))
                            {
                            }
                            else
                            {
                                result = false;
                                e.Write(Error.ВЛичномДелеОдновременноУказаноНесколькоОсновныхДолжностей,
                                    false);
                            }
                        }
                    }
                }
            }
            // The future-date report is written whether or not records exist.
            result &= dates;
            e.Write(Error.ВсеДатыВЛичномДелеДолжныБытьМеньшеТекущейДаты, dates);

            // The staff-schedule check runs only when everything above passed and there are
            // records. It writes an error for each open record with no matching branch and post in
            // StaffEntryList, but it never changes result. It reads cr.RecordPost.ID, which the
            // earlier required-field check ensures is present.
            if (result && EmployeeRecords != null)
            {
                int count = 1;
                foreach (CardRecord cr in EmployeeRecords)
                {
                    if (!cr.DateEndHasValue)
                    {
                        bool hasRecord = false;
                        foreach (StaffEntry se in SystemVariables.MainForm.StaffEntryList)
                        {
                            if (cr.RecordSubdivision != null && cr.RecordSubdivision.ID == se.Branch.ID
                                && cr.RecordPost.ID == se.StuffPost.ID)
                            {
                                hasRecord = true;
                                break;
                            }
                        }

                        if (!hasRecord)
                        {
                            e.Write(Error.ПозицияОтсутствуетВШтатномРасписании, false);
                        }
                    }
                    count++;
                }
            }

            return result;
        }
        /// <summary>
        /// Checks that every dictionary link anywhere in the card still matches the loaded
        /// dictionaries, and logs the employee's FIO when any link does not.
        /// </summary>
        public bool ValidateDictionaries()
        {
            bool result = true;
            result = SubValidateDictionaries(this);
            if (!result)
            {
                SystemLoggin.Write("Dictionary validation failed for " + FIO);
            }
            return result;
        }
        /// <summary>
        /// Walks the object's BarCode properties: Link values whose class has a DictionaryName
        /// attribute are looked up, List elements and Class values are walked recursively, and
        /// plain values and links without the attribute are ignored.
        /// </summary>
        private static bool SubValidateDictionaries(Object item)
        {
            bool result = true;
            System.Reflection.PropertyInfo[] fields = item.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo fi in fields)
                if (fi.CanRead && fi.CanWrite)
                {
                    RenlaRix.Html.BarCode bc = (BarCode)Attribute.GetCustomAttribute(fi, typeof(BarCode));

                    if (bc != null)
                    {
                        if (bc.Type == ElementType.Link)
                        {
                            Object o = fi.GetValue(item, null);

                            DictionaryName dictionaryName = null;

                            if (o != null)
                            {
                                // The dictionary to compare with is named by the DictionaryName
                                // attribute on the linked object's class, not on the property.
                                dictionaryName = (DictionaryName)Attribute.GetCustomAttribute(o.GetType(), typeof(DictionaryName));
                            }

                            if (o != null && dictionaryName != null)
                            {
                                System.Reflection.PropertyInfo pi = o.GetType().GetProperty("ID");
                                // ID and Name of the linked object are read as text by reflection,
                                // so the linked class must expose both.
                                string ID = pi.GetValue(o, null).ToString();
                                pi = o.GetType().GetProperty("Name");
                                string Name = pi.GetValue(o, null).ToString();

                                // The dictionary list is read by reflection from the Main property
                                // with that name on SystemVariables.MainForm and cast to IList.
                                IList il = (IList)typeof(Main).GetProperty(dictionaryName.Name).GetValue(SystemVariables.MainForm, null);

                                bool found = false;
                                foreach (Object o1 in il )
                                {
                                    // IDs and names are compared as text. The first entry with a
                                    // matching ID decides: the same Name passes, a different Name
                                    // fails and logs the dictionary name.
                                    if (o1.GetType().GetProperty("ID").GetValue(o1,null).ToString() == ID)
                                    {
                                        found = true;
                                        if (o1.GetType().GetProperty("Name").GetValue(o1, null).ToString() == Name)
                                        {
                                            result = result;
                                            break;
                                        }
                                        else
                                        {
                                            result = false;
                                            SystemLoggin.Write("Dictionaries validation error in dictionary "+dictionaryName.Name);
                                            break;
                                        }
                                    }
                                }
                                // No entry with that ID also fails and logs, so a link to an entry
                                // missing from the loaded dictionary is caught.
                                result &= found;
                                if (!found)
                                {
                                    SystemLoggin.Write("Dictionaries validation error in dictionary " + dictionaryName.Name);
                                }
                            }
                        }
                        else
                            if (bc.Type == ElementType.List)
                            {
                                // Each element of a tagged list is checked with the same recursive
                                // walk.
                                IList il = (IList)fi.GetValue(item, null);
                                if (il != null)
                                {
                                    foreach (Object o in il)
                                    {
                                        result &= SubValidateDictionaries(o);
                                    }
                                }
                            }
                            else
                                if (bc.Type == ElementType.Class)
                                {
                                    // Class values are walked recursively, with the property list
                                    // taken from the value's runtime type.
                                    result &= SubValidateDictionaries(fi.GetValue(item, null));
                                }
                    }
                }
            return result;
        }
        /// <summary>
        /// Every unpaid period needs a reason, a begin date and an end date. The list is iterated
        /// directly, so it must be non-null; an empty list passes.
        /// </summary>
        public bool ValidateSkipPayment(ErrorWriter e)
        {
            bool res = true;
            bool dates = true;

            // Each period writes its three errors independently, so several periods can repeat the
            // same code.
            foreach(SkipPayment sp in EmployeeSkipPayment)
            {
                if (sp.DateBegin != null)
                {
                    dates &= sp.DateBeginValue <= DateTime.Now;
                }

                if (sp.DateEnd != null)
                {
                    dates &= sp.DateEndValue <= DateTime.Now;
                }
                
                res &= sp.Reason != null;
                e.Write(Error.ВОднойИзЗаписейИсторииНевыплатНеУказанаПричина, sp.Reason != null);
                
                res &= sp.DateBeginHasValue;
                e.Write(Error.ВОднойИзЗаписейИсторииНевыплатНеУказанаДатаНачала, sp.DateBeginHasValue);

                res &= sp.DateEndHasValue;
                e.Write(Error.ВОднойИзЗаписейИсторииНевыплатНеУказанаДатаКонца, sp.DateEndHasValue);
            }

            return res;
        }
        /// <summary>
        /// Validates each education list in turn; a null list is skipped, but each entry present
        /// must have its required fields. Zero decimals (written as new decimal(0, 0, 0, false, 1))
        /// mean an unset year, hours or graduation value. Entries are also checked against the
        /// birth date so that nothing is dated before the employee turned 18, and future dates
        /// collect in dates for one final report.
        /// </summary>
        public bool ValidateEducation(ErrorWriter e)
        {
            bool result = true;
            bool dates = true;

            if (EmployeeSpecialities != null)
            {
                foreach (DiplomaEducation d in EmployeeSpecialities)
                {
                    result &= d.DiplomaSerie != null && d.DiplomaSerie.Length > 0;
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказанаСерияДиплома,
                        d.DiplomaSerie != null && d.DiplomaSerie.Length > 0);
                    result &= d.DiplomaNumber != null && d.DiplomaNumber.Length > 0;
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказанНомерДиплома,
                        d.DiplomaNumber != null && d.DiplomaNumber.Length > 0);
                    result &= d.GraduatedFrom != null;
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказаноУчебноеЗаведение,
                        d.GraduatedFrom != null);
                    // GraduationDate is a decimal here and is only checked for being non-zero;
                    // diplomas get no comparison with the birth date.
                    result &= d.GraduationDate != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказанГодОкончания,
                        d.GraduationDate != new decimal(0, 0, 0, false, 1));
                    result &= d.GraduationSpeciality != null;
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказанаСпециальность,
                        d.GraduationSpeciality != null);
                    result &= d.Type != null;
                    e.Write(Error.СпециальностьПоДипломуВОднойИзЗаписейНеУказанТипОбразования,
                        d.Type != null);
                }
            }

            if (EmployeePostGraduateEducation != null)
            {
                foreach (PostGraduateEducation p in EmployeePostGraduateEducation)
                {
                    if (p.DateBegin != null)
                    {
                        dates &= p.DateBeginValue <= DateTime.Now;
                    }

                    if (p.DateEnd != null)
                    {
                        dates &= p.DateEndValue <= DateTime.Now;
                    }

                    if (p.DateDocum != null)
                    {
                        dates &= p.DateDocumValue <= DateTime.Now;
                    }
                    // Post-graduate entries need number, base organisation, three dates,
                    // speciality and type.
                    result &= p.DiplomaNumber != null && p.DiplomaNumber.Length > 0;
                    e.Write(Error.ПослевузовскоеНеУказанНомерДиплома,
                        p.DiplomaNumber != null && p.DiplomaNumber.Length > 0);
                    result &= p.BaseOrg != null;
                    e.Write(Error.ПослевузовскоеНеУказанаБазоваяОрганизация,
                        p.BaseOrg != null);
                    result &= p.DateBegin != null;
                    e.Write(Error.ПослевузовскоеНеУказанаДатаНачалаОбучения,
                        p.DateBegin != null);
                    result &= p.DateEnd != null;
                    e.Write(Error.ПослевузовскоеНеУказанаДатаОкончанияОбучения,
                        p.DateEnd != null);
                    result &= p.DateDocum != null;
                    e.Write(Error.ПослевузовскоеНеУказанаДатаПолученияДокумента,
                        p.DateDocum != null);
                    result &= p.PostGraduationSpeciality != null;
                    e.Write(Error.ПослевузовскоеНеУказанаСпециальность,
                        p.PostGraduationSpeciality != null);
                    result &= p.Type != null;
                    e.Write(Error.ПослевузовскоеНеУказанТипОбразовавния,
                        p.Type != null);

                    // Completion must be at least 18 years after birth. Example: born on the 10th
                    // of some month, an end date one day before the 18th anniversary fails and the
                    // anniversary itself passes.
                    if (p.DateEndHasValue && BirthdateHasValue)
                    {
                        result &= BirthdateValue.AddYears(18) <= p.DateEndValue;
                        e.Write(Error.ПослевузовскоеВОднойИзЗаписейДатаОкончания18,
                            (BirthdateValue.AddYears(18) <= p.DateEndValue));
                    }

                    if (p.DateDocumHasValue && BirthdateHasValue)
                    {
                        result &= BirthdateValue.AddYears(18) <= p.DateDocumValue;
                        e.Write(Error.ПослевузовскоеВОднойИзЗаписейДатаПолуяенияДиплома18,
                            (BirthdateValue.AddYears(18) <= p.DateDocumValue));
                    }

                    // Begin must be strictly before both the end date and the document date; equal
                    // dates fail.
                    if (p.DateBeginHasValue && p.DateEndHasValue)
                    {
                        result &= p.DateBeginValue < p.DateEndValue;
                        e.Write(Error.ПослевузовскоеДатаОкончанияМеньшеДатыНачала,
                            (p.DateBeginValue < p.DateEndValue));
                    }

                    if (p.DateBeginHasValue && p.DateDocumHasValue)
                    {
                        result &= p.DateBeginValue < p.DateDocumValue;
                        e.Write(Error.ПослевузовскоеДатаПолученияДокументаМеньшеДатыНачала,
                            (p.DateBeginValue < p.DateDocumValue));
                    }
                }
            }

            if (EmployeeSkillImprovement != null)
            {
                foreach (SkillImprovement s in EmployeeSkillImprovement)
                {
                    if (s.IssueDate != null)
                    {
                        dates &= s.IssueDateValue <= DateTime.Now;
                    }

                    // Skill improvements need cycle, certificate number, speciality, hours, issue
                    // date, organisation and year.
                    result &= s.Cycle != null && s.Cycle.Length > 0;
                    e.Write(Error.ПовышениеКвалификацииНеУказанЦикл,
                        s.Cycle != null && s.Cycle.Length > 0);
                    result &= s.DiplomaNumber != null && s.DiplomaNumber.Length > 0;
                    e.Write(Error.ПовышениеКвалификацииНеУказанНомерУдостоверения,
                        s.DiplomaNumber != null && s.DiplomaNumber.Length > 0); 
                    result &= s.EducationSpeciality != null;
                    e.Write(Error.ПовышениеКвалификацииНеУказанаСпециальность,
                        s.EducationSpeciality != null);
                    result &= s.Hours != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.ПовышениеКвалификацииНеУказаноКоличествоЧасов,
                        s.Hours != new decimal(0, 0, 0, false, 1));
                    result &= s.IssueDate != null;
                    e.Write(Error.ПовышениеКвалификацииНеУказанаДатаПолученияДиплома,
                        s.IssueDate != null);
                    result &= s.Organisation != null;
                    e.Write(Error.ПовышениеКвалификацииНеУказаноУчебноеЗаведение,
                        s.Organisation != null);
                    result &= s.Year != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.ПовышениеКвалификацииНеУказанГод,
                        s.Year != new decimal(0, 0, 0, false, 1));

                    // This compares whole years: birth year plus 18 must not exceed the course
                    // year. Example: born in year Y, a course year of Y+17 fails and Y+18 passes
                    // even if the birthday falls later that year.
                    if (s.Year != new decimal(0, 0, 0, false, 1) && BirthdateHasValue)
                    {
                        result &= (decimal)(BirthdateValue.Year + 18) <= s.Year;
                        e.Write(Error.ПовышениеКвалификацииВОднойИзЗаписейГодОкончания18,
                            ((decimal)(BirthdateValue.Year + 18) <= s.Year));
                    }

                    if (s.IssueDateHasValue && BirthdateHasValue)
                    {
                        result &= BirthdateValue.AddYears(18) <= s.IssueDateValue;
                        e.Write(Error.ПовышениеКвалификацииВОднойИзЗаписейДатаПолучения18,
                            (BirthdateValue.AddYears(18) <= s.IssueDateValue));
                    }
                }
            }

            if (EmployeeSertificateEducation != null)
            {
                foreach (SertificateEducation s in EmployeeSertificateEducation)
                {
                    if (s.IssueDate != null)
                    {
                        dates &= s.IssueDateValue <= DateTime.Now;
                    }

                    // Certificates need speciality, issue date, issuing organisation, series and
                    // number.
                    result &= s.EducationSpeciality != null;
                    e.Write(Error.СертификатНеУказанаСпециальность,
                        s.EducationSpeciality != null);
                    result &= s.IssueDate != null;
                    e.Write(Error.СертификатНеУказанаДатаПолучения,
                        s.IssueDate != null);
                    result &= s.IssueOrg != null;
                    e.Write(Error.СертификатНеУказаноУчебноеЗаведение,
                        s.IssueOrg != null);
                    result &= s.SertificateSerie != null && s.SertificateSerie.Length > 0;
                    e.Write(Error.СертификатНеУказанаСерияСертификата,
                        s.SertificateSerie != null && s.SertificateSerie.Length > 0);
                    result &= s.SertificateNumber != null && s.SertificateNumber.Length > 0;
                    e.Write(Error.СертификатНеУказанНомерСертификата,
                        s.SertificateNumber != null && s.SertificateNumber.Length > 0);

                    // Issue date must be on or after the 18th birthday, compared as full dates.
                    if (s.IssueDateHasValue && BirthdateHasValue)
                    {
                        result &= BirthdateValue.AddYears(18) <= s.IssueDateValue;
                        e.Write(Error.СертификатВОднойИзЗаписейДатаПолучения18,
                            (BirthdateValue.AddYears(18) <= s.IssueDateValue));
                    }
                }
            }

            if (EmployeeRetrainment != null)
            {
                foreach (Retrainment r in EmployeeRetrainment)
                {

                    // Retraining entries have no date field to check for the future, so they do
                    // not affect dates.
                    result &= r.EducationSpeciality != null;
                    e.Write(Error.ПереподготовкаНеУказанаСпециальность,
                        r.EducationSpeciality != null);
                    result &= r.Hours != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.ПереподготовкаНеУказаноКоличествоЧасов,
                        r.Hours != new decimal(0, 0, 0, false, 1));
                    result &= r.TrainingDate != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.ПереподготовкаНеУказанГодПрохождения,
                        r.TrainingDate != new decimal(0, 0, 0, false, 1));
                    result &= r.Organisation != null;
                    e.Write(Error.ПереподготовкаНеУказаноУчебноеЗаведение,
                        r.Organisation != null);

                    // Same whole-year rule as skill improvements, applied to TrainingDate.
                    if (r.TrainingDate != new decimal(0, 0, 0, false, 1) && BirthdateHasValue)
                    {
                        result &= (decimal)(BirthdateValue.Year + 18) <= r.TrainingDate;
                        e.Write(Error.ПереподготовкаКвалификацииВОднойИзЗаписейГодПрохождения18,
                            ((decimal)(BirthdateValue.Year + 18) <= r.TrainingDate));
                    }
                }
            }

            if (EmployeeQualification != null)
            {
                foreach (Qualification q in EmployeeQualification)
                {                    
                    // Qualifications need category, speciality and a non-zero year.
                    result &= q.Category != null;
                    e.Write(Error.КвалификацияНеУказанаКатегория,
                        q.Category != null);
                    result &= q.Speciality != null;
                    e.Write(Error.КвалификацияНеУказанаСпециальность,
                        q.Speciality != null);
                    result &= q.Year != new decimal(0, 0, 0, false, 1);
                    e.Write(Error.КвалификацияНеУказанГодПрисвоения,
                        q.Year != new decimal(0, 0, 0, false, 1));

                    // Year assigned must be at least birth year plus 18.
                    if (q.Year != new decimal(0, 0, 0, false, 1) && BirthdateHasValue)
                    {
                        result &= (decimal)(BirthdateValue.Year + 18) <= q.Year;
                        e.Write(Error.КвалификацияВОднойИзЗаписейГодПрисвоения18,
                            ((decimal)(BirthdateValue.Year + 18) <= q.Year));
                    }
                }
            }

            result &= dates;
            e.Write(Error.ВсеДатыВОбразованииДолжныБытьМеньшеТекущейДаты, dates);

            return result;
        }
        #endregion
        #region IComparable Members
        /// <summary>
        /// Orders employees by FIO with culture-aware string comparison; obj must be an Employee or
        /// the cast throws InvalidCastException, and a null obj throws when emp.FIO is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            Employee emp = (Employee)obj;
            return FIO.CompareTo(emp.FIO);
        }

        #endregion
        #region Доп поля для поиска
        /// <summary>
        /// Only the first diploma entry in the list is shown, not the most recent one.
        /// </summary>
        public string DiplomaEducationString
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSpecialities != null && EmployeeSpecialities.Count > 0)
                {
                    res = EmployeeSpecialities[0].SpecailityName;
                }


                return res;
            }
        }
        /// <summary>
        /// Fragments are joined with &lt;br/&gt; for HTML display: institution name, graduation
        /// value and series with number, all from the first diploma entry.
        /// </summary>
        public string DiplomaVUZString
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSpecialities != null && EmployeeSpecialities.Count > 0)
                {
                    res = EmployeeSpecialities[0].GraduatedFromName + "<br/>" +
                        EmployeeSpecialities[0].GraduationDate + "<br/>" +
                        EmployeeSpecialities[0].SerieAndNumber;
                }


                return res;
            }
        }
        /// <summary>
        /// Picks the entry with the highest Year, the first one on ties, and joins category, year
        /// and speciality with &lt;br/&gt;.
        /// </summary>
        public string QualificationName
        {
            get
            {
                string res = string.Empty;

                if (EmployeeQualification != null && EmployeeQualification.Count > 0)
                {
                    Qualification maxY = EmployeeQualification[0];
                    foreach (Qualification q in EmployeeQualification)
                    {
                        if (q.Year > maxY.Year)
                            maxY = q;
                    }

                    // The decimal Year is concatenated with its default string form.
                    res = maxY.CategoryName + "<br/>" + maxY.Year + "<br/>" +
                        maxY.SpecialityName;
                }

                return res;
            }
        }
        /// <summary>
        /// Same entry as QualificationName, category only.
        /// </summary>
        public string QualificationNameString
        {
            get
            {
                string res = string.Empty;

                if (EmployeeQualification != null && EmployeeQualification.Count > 0)
                {
                    Qualification maxY = EmployeeQualification[0];
                    foreach (Qualification q in EmployeeQualification)
                    {
                        if (q.Year > maxY.Year)
                            maxY = q;
                    }

                    res = maxY.CategoryName;
                }

                return res;
            }
        }
        /// <summary>
        /// Latest certificate chosen by IssueDate, printed with speciality, short date and series
        /// with number joined by &lt;br/&gt;.
        /// </summary>
        public string SertificateString
        {
            get
            {
                string res = string.Empty;

                if (EmployeeSertificateEducation != null && EmployeeSertificateEducation.Count > 0)
                {
                    SertificateEducation ss = EmployeeSertificateEducation[0];
                    foreach (SertificateEducation s in EmployeeSertificateEducation)
                    {
                        if (s.IssueDate > ss.IssueDate)
                            ss = s;
                    }

                    res = ss.SpecialityName + "<br/>" + ss.IssueDateValue.ToShortDateString()
                        + "<br/>" + ss.SerieAndNumber;
                }

                return res;
            }
        }
        /// <summary>
        /// res is rebuilt each time a strictly later date is found, so it ends up describing the
        /// latest improvement; ties keep the earlier entry and an empty or missing list yields an
        /// empty string.
        /// </summary>
        public string LastImprovment
        {
            get
            {
                string res = string.Empty;
                DateTime maxDate = DateTime.MinValue;

                if (EmployeeSkillImprovement != null && EmployeeSkillImprovement.Count > 0)
                {
                    foreach (SkillImprovement s in EmployeeSkillImprovement)
                    {
                        if (s.IssueDateValue > maxDate)
                        {
                            maxDate = s.IssueDateValue;
                            res = s.SpecialityName + "<br/>" + s.OrgName +
                                "<br/>" + s.IssueDateValue.ToShortDateString();
                        }
                    }
                }

                return res;
            }
        }
        /// <summary>
        /// Earliest begin date among records whose Organisation text equals the name of the current
        /// user's institution.
        /// </summary>
        public string FirstDate
        {
            get
            {
                string res = string.Empty;
                DateTime minDate = DateTime.MaxValue;
                if (EmployeeRecords != null && EmployeeRecords.Count > 0)
                {
                    foreach (CardRecord c in EmployeeRecords)
                    {
                        if (c.DateBeginValue < minDate
                            && c.Organisation == SystemVariables.MainForm.CurrentUser.UZ.Name)
                            minDate = c.DateBeginValue;
                    }
                }

                // minDate still at MaxValue means no record matched, and the empty string replaces
                // the formatted date.
                res = minDate.ToShortDateString();
                if (minDate == DateTime.MaxValue)
                    res = "";
                return res;
            }
        }
        #endregion        
    }
}
