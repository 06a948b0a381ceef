using System;
using System.Xml.Serialization;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

//В данном файле собраны классы справочники
//Для того, чтобы класс мог использоваться как справочник, должны выполняться следующие требования
//  1. Класс помечается атрибутом: "[DictionaryName("имяфайла")]"
//  2. Класс должен содержать только поля
namespace RenlaRix.Dictionaries
{
    /// <summary>
    /// Аттрибут, определяет файл, в котором хранится справочник
    /// </summary>
    public class DictionaryName : System.Attribute
    {
        /// <summary>
        /// The file name written in the attribute: [DictionaryName("PostList")] stores "PostList".
        /// </summary>
        protected string iName;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="t">Имя файла с справочником</param>
        public DictionaryName(string t)
        {
            // The name is stored unchecked. The Name setter can replace it later, but only on this
            // attribute instance.
            iName = t;
        }
        /// <summary>
        /// Имя файла, в котором хранится справочник
        /// </summary>
        public string Name { get { return iName; } set { iName = value; } }
    }
    /// <summary>
    /// Основания неоказания медицинской помощи  (IczProcedureSkipPaymentReason)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("SkipPaymentReasonList")]
    public class SkipPaymentReason
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
    }
    /// <summary>
    /// Виды медицинской помощи (CareType)
    /// </summary>
    [Serializable]
    [DictionaryName("MedicalCareList")]
    [Cache]
    public class MedicalCare : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for any other type. A null argument passes the
            // cast and then throws NullReferenceException at spt.Name.
            MedicalCare spt = (MedicalCare)obj;
            // Orders by Name only, using the current culture's rules, so the order can change with
            // the culture. ID takes no part, so equal names compare as 0 and have no fixed order
            // after a sort. A null Name on this object throws. A null Name on the other object
            // makes that object sort first.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Условия оказания медицинской помощи (CareWay)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("MedicalConditionList")]
    public class MedicalCondition : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Same cast rule as MedicalCare: only another MedicalCondition is accepted.
            MedicalCondition spt = (MedicalCondition)obj;
            // Name alone decides, with the same culture rules. ID is ignored.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Единый медико-экономический классификатор медиентов (IczSample)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("NomenclatureList")]
    public class Nomenclature : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only another Nomenclature is accepted. A null argument throws at spt.Name.
            Nomenclature spt = (Nomenclature)obj;
            // Parent plays no part, so a sorted list mixes entries from different branches by name
            // alone.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Классификатор уровней
    /// </summary>
    [Serializable]
    [DictionaryName("LevelList")]
    [Cache]
    public class Level : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // The cast fails for anything but Level.
            Level spt = (Level)obj;
            // As with Nomenclature, Parent is ignored and the tree is flattened into one name
            // order.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Организационные формы учреждений (IczSampleOrganizationType)
    /// </summary>
    [Serializable]
    [Cache]
    public class OrganisationType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only another OrganisationType is accepted.
            OrganisationType spt = (OrganisationType)obj;
            // Identical names compare as 0 whatever their IDs.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Права приема (тип записи) (IczRecordTypeIn)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("RecordTypeInList")]
    public class RecordTypeIn : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only RecordTypeIn is accepted. RecordTypeOut objects have the same shape but are
            // still rejected by the cast.
            RecordTypeIn spt = (RecordTypeIn)obj;
            // Name order under the current culture.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Права выдачи (тип записи) (IczRecordTypeOut)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("RecordTypeOutList")]
    public class RecordTypeOut : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only RecordTypeOut is accepted, not RecordTypeIn.
            RecordTypeOut spt = (RecordTypeOut)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }

    /// <summary>
    /// Тип документа. удостоверяющего личность (IczDocmentType)
    /// </summary>
    [Serializable]
    [DictionaryName("DocumentTypeList")]
    [Cache]
    public class DocumentType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only DocumentType is accepted.
            DocumentType spt = (DocumentType)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Национальная группа (IczEthnicGroup)
    /// </summary>
    [Serializable]
    [DictionaryName("EthnicGroupList")]
    [Cache]
    public class EthnicGroup : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only EthnicGroup is accepted.
            EthnicGroup spt = (EthnicGroup)obj;
            // Parent is ignored, so group and subgroup entries are sorted together by name.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Семейное положение
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("MarriageList")]
    public class Marriage : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Marriage is accepted.
            Marriage spt = (Marriage)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Гражданство
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("СitizenshipList")]
    public class Сitizenship : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Сitizenship is accepted.
            Сitizenship spt = (Сitizenship)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Справочник территорий (IczLevel)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("TerritoryList")]
    public class Territory : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Порядок сортировки в справочнике
        /// </summary>
        public int? Order { get; set; }
        /// <summary>
        /// ОУЗ - Очаг Утверждения Заболеваемости
        /// </summary>
        public string OUZ { get; set; }
        /// <summary>
        /// Код по территориальному справочнику (КЛАДР: справочник «Классификация адресов России»
        /// </summary>
        public long? KLADR { get; set; }

        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Territory is accepted.
            Territory spt = (Territory)obj;
            // Name alone decides. Order, OUZ and the KLADR code are not consulted, so the stored
            // Order has no effect here.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Классификатор адресов
    /// </summary>
    [Serializable]
    [DictionaryName("KLADRList")]
    [Cache]
    public class KLADR : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Префикс
        /// </summary>
        public string Prefix { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public long? Parent { get; set; }

        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only KLADR is accepted. Unlike most lists, ID and Parent here are long.
            KLADR spt = (KLADR)obj;
            // Prefix is not compared, so entries with the same Name but different Prefix compare
            // as 0.
            return this.Name.CompareTo(spt.Name);
        }

    }
    /// <summary>
    /// Тип регистрации
    /// </summary>
    [Serializable]
    [DictionaryName("RegistrationTypeList")]
    [Cache]
    public class RegistrationType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only RegistrationType is accepted.
            RegistrationType rt = (RegistrationType)obj;
            return this.Name.CompareTo(rt.Name);
        }

    }
    /// <summary>
    /// Образовательное учреждение
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("EducationInstitutionList")]
    public class EducationInstitution : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only EducationInstitution is accepted.
            EducationInstitution ei = (EducationInstitution)obj;
            // Parent is ignored in the ordering.
            return this.Name.CompareTo(ei.Name);
        }
    }
    /// <summary>
    /// Справочник типов образования
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("EducationTypeList")]
    public class EducationType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only EducationType is accepted. Its ID is long, which does not affect the ordering.
            EducationType et = (EducationType)obj;
            return this.Name.CompareTo(et.Name);
        }
    }
    /// <summary>
    /// Справочник специальностей
    /// </summary>
    [Serializable]
    [DictionaryName("SpecialityList")]
    [Cache]
    public class Speciality : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Полное наименование
        /// </summary>
        public string FullName
        {
            get
            {
                string parentNode = "";
                // ParentElement is evaluated twice here, and each evaluation scans the main form's
                // list. It is null for a root entry or when no entry has that ID.
                if (ParentElement != null)
                    parentNode = ParentElement.Name + "\\ ";
                // Only the direct parent is prefixed, not the whole chain. Parent "A" and name "B"
                // give "A\ B" (backslash, then space); a root gives just "B".
                return parentNode + this.Name;
            }
        }
        /// <summary>
        /// Родительский элемент
        /// </summary>
        public Speciality ParentElement
        {
            get
            {
                Speciality result = null;
                // Parent is checked first, so a root entry never touches SystemVariables.MainForm.
                if (this.Parent.HasValue == true)
                    foreach (Speciality item in SystemVariables.MainForm.SpecialityList)
                        if (item.ID == this.Parent && this.Parent.HasValue == true)
                        {
                            result = item;
                            break;
                        }
                // Null when nothing in the list has the parent's ID.
                return result;
            }
        }

        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            Speciality spt = (Speciality)obj;
            // Sorting uses the entry's own Name, not FullName, so the sorted order can differ from
            // the order of the displayed full names.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Справочник типок послевузовского обучения
    /// </summary>
    [Serializable]
    [DictionaryName("PostGraduationEducationTypeList")]
    [Cache]
    public class PostGraduationEducationType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only PostGraduationEducationType is accepted.
            PostGraduationEducationType spt = (PostGraduationEducationType)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Справочник ученых степеней
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("AcademicDegreeList")]
    public class AcademicDegree : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only AcademicDegree is accepted.
            AcademicDegree acd = (AcademicDegree)obj;
            return this.Name.CompareTo(acd.Name);
        }
    }
    /// <summary>
    /// Справочник специальностей для сертификата
    /// </summary>
    [Serializable]
    [DictionaryName("SertificateSpecialityList")]
    [Cache]
    public class SertificateSpeciality : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Полное наименование
        /// </summary>
        public string FullName
        {
            get
            {
                string parentNode = "";
                // The parent prefix is added only to leaf entries; an entry with children shows
                // its Name alone. One read can scan the list three times: once in HasChildren and
                // twice through ParentElement.
                if (ParentElement != null && HasChildren == false)
                    parentNode = ParentElement.Name + "\\ ";
                return parentNode + this.Name;
            }
        }
        /// <summary>
        /// Родительский элемент
        /// </summary>
        public SertificateSpeciality ParentElement
        {
            get
            {
                SertificateSpeciality result = null;
                // A root entry returns null without reading the main form's list.
                if (this.Parent.HasValue == true)
                    foreach (SertificateSpeciality item in SystemVariables.MainForm.SertificateSpecialityList)
                        if (item.ID == this.Parent && this.Parent.HasValue == true)
                        {
                            result = item;
                            break;
                        }
                return result;
            }
        }
        /// <summary>
        /// Содержит ли текущий элемент дочерние элементы
        /// </summary>
        public bool HasChildren
        {
            get
            {
                bool result = false;
                // Scans the whole SertificateSpecialityList and stops at the first entry that
                // names this ID as its Parent. Entries with no Parent never count.
                foreach (SertificateSpeciality item in SystemVariables.MainForm.SertificateSpecialityList)
                    if (item.Parent == this.ID && item.Parent.HasValue == true)
                    {
                        result = true;
                        break;
                    }
                return result;
            }
        }

        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            SertificateSpeciality spt = (SertificateSpeciality)obj;
            // Parent and HasChildren are not used, so groups and leaves are sorted together by
            // Name.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Квалификационная категория
    /// </summary> 
    [Serializable]
    [Cache]
    [DictionaryName("QualificationCategoryList")]
    public class QualificationCategory : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only QualificationCategory is accepted.
            QualificationCategory spt = (QualificationCategory)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Должность по категории ставки
    /// </summary>
    [Serializable]
    [DictionaryName("PositionTypeList")]
    [Cache]
    public class PositionType : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only PositionType is accepted. Position objects are rejected even though they have
            // the same shape.
            PositionType spt = (PositionType)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Должность по категории персонала (группе оплаты)
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("PositionList")]
    public class Position : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Position is accepted, not PositionType.
            Position spt = (Position)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Справочник должностей
    /// </summary>
    [Serializable]
    [DictionaryName("PostList")]
    [Cache]
    public class Post : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            Post spt = (Post)obj;
            // Parent is ignored, so posts from different groups are ordered together by name.
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Режим работ
    /// </summary>
    [Serializable]
    [Cache]
    [DictionaryName("RegimeList")]
    public class Regime : System.IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Regime is accepted.
            Regime spt = (Regime)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Тип военной службы
    /// </summary>
    [Serializable]
    [DictionaryName("MilitaryList")]
    [Cache]
    public class Military : System.IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Only Military is accepted.
            Military spt = (Military)obj;
            return this.Name.CompareTo(spt.Name);
        }
    }
    /// <summary>
    /// Структурные подразделения
    /// </summary>
    [Serializable]
    [DictionaryName("SubdivisionList")]
    [Cache]
    public class Subdivision : IComparable
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Родительский элемент в справочнике
        /// </summary>
        public int? Parent { get; set; }
        /// <summary>
        /// Полное наименование
        /// </summary>
        public string FullName
        {
            get
            {
                string parentNode = "";
                // ParentElement is computed twice, and each time the main form's SubdivisionList
                // is scanned. Parent "A" and name "B" give "A\ B"; only one level is prefixed.
                if (ParentElement != null)
                    parentNode = ParentElement.Name + "\\ ";
                return parentNode + this.Name;
            }
        }
        /// <summary>
        /// Родительский элемент
        /// </summary>
        public Subdivision ParentElement
        {
            get
            {
                Subdivision result = null;
                // A root subdivision returns null without reading SystemVariables.MainForm.
                // Otherwise the first entry with a matching ID wins.
                if (this.Parent.HasValue == true)
                    foreach (Subdivision item in SystemVariables.MainForm.SubdivisionList)
                        if (item.ID == this.Parent && this.Parent.HasValue == true)
                        {
                            result = item;
                            break;
                        }
                return result;
            }
        }

        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            Subdivision spt = (Subdivision)obj;
            // Sorted by the subdivision's own Name, not by FullName.
            return this.Name.CompareTo(spt.Name);
        }
    }
    //Позволяет задавать кэширование полей класса
    /// <summary>
    /// Класс, описывающий атрибут «Кэширование»
    /// </summary>
    public class Cache : System.Attribute
    {
        /// <summary>
        /// Кэш
        /// </summary>
        public object Item { get; set; }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public Cache()
        {
            // Item starts empty. Reflection builds new attribute instances on each
            // GetCustomAttributes call, so a value set here stays only on the instance the caller
            // keeps.
            Item = null;
        }
    }
}
