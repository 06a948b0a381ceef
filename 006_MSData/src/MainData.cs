/*
 * Defines the serializable records and reference lists that pass between client and server, and
 * the abstract server they pass through. Most reference lists are ID and Name pairs; several add a
 * nullable Parent of the same key type, so their entries can nest as a tree. MSDBServer derives
 * from MarshalByRefObject, so a remoting client calls it through a proxy and the calls run where
 * the object lives, while the [Serializable] types it passes are copied across that boundary.
 * Requests go either through the generic SendRequest envelope or through the typed methods, eight
 * of which also take an ip string.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Timers;
using System.Xml.Serialization;
using System.Collections.Generic;
using RenlaRix.Data;

namespace MSData
{
    /// <summary>
    /// Прошел обучение, повышение квалификации
    /// </summary>
    [Serializable]
    public class SkillImprovement
    {
        /// <summary>
        /// A whole nested object rather than an ID, so a serialized copy carries the institution's
        /// ID, Name and Parent with the record.
        /// </summary>
        public EducationInstitution Organisation { get; set; }
        public string Cycle { get; set; }
        public decimal Hours { get; set; }
        public decimal Year { get; set; }
        public string DiplomaSerie { get; set; }
        public string DiplomaNumber { get; set; }
        /// <summary>
        /// Nullable, so a record may be kept with no issue date set.
        /// </summary>
        public DateTime? IssueDate { get; set; }
        public SertificateSpeciality EducationSpeciality { get; set; }
    }


    /// <summary>
    /// Records a retraining course; TrainingDate is a decimal, not a DateTime, so it holds a number
    /// rather than a calendar date.
    /// </summary>
    [Serializable]
    public class Retrainment
    {
        public EducationInstitution Organisation { get; set; }
        public SertificateSpeciality EducationSpeciality { get; set; }
        public string DiplomaSerie { get; set; }
        public string DiplomaNumber { get; set; }
        public decimal Hours { get; set; }
        public decimal TrainingDate { get; set; }
    }

    /// <summary>
    /// Квалификация работника
    /// </summary>
    [Serializable]
    public class Qualification
    {
        /// <summary>
        /// Both references are whole objects, so a serialized qualification carries copies of its
        /// category and speciality rather than links by ID.
        /// </summary>
        public QualificationCategory Category { get; set; }
        public SertificateSpeciality Speciality { get; set; }
        public decimal Year { get; set; }
    }

    /// <summary>
    /// An application account; because of [Serializable], a User returned by Validate or passed to
    /// SetUser crosses the remoting boundary as a copy, so edits to a client-side copy do not reach
    /// the server's object by themselves.
    /// </summary>
    [Serializable]
    public class User
    {
        public Guid ID { get; set; }
        public string FIO { get; set; }
        public string Post { get; set; }
        /// <summary>
        /// Held as a whole object, so a user carries its territory's ID, Name, Parent, Order, OUZ
        /// and KLADR with it.
        /// </summary>
        public Territory Terr { get; set; }
        public LPU UZ { get; set; }
        public string Password { get; set; }
        public string Login { get; set; }
        public bool Activ { get; set; }
        public Role Role { get; set; }

        /// <summary>
        /// Joins Login and FIO, e.g. Login "admin" and FIO "Test T." give "admin (Test T.)"; string
        /// concatenation turns a null part into empty text, so a null FIO gives "admin ()".
        /// </summary>
        public override string ToString()
        {
            return Login + " (" + FIO + ")";
        }
    }

    /// <summary>
    /// Основание для не отчисления
    /// </summary>
    [Serializable]
    public class SkipPaymentReason
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Вид медицинской помощи
    /// </summary>
    [Serializable]
    public class MedicalCare
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Состояние на момент окончания лечения
    /// </summary>
    [Serializable]
    public class MedicalCondition
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Классификаторы
    /// </summary>
    [Serializable]
    public class Nomenclature
    {
        public int ID { get; set; }
        /// <summary>
        /// Nullable, so an entry may have no parent; a set value has the same type as ID, which
        /// lets entries of this list nest as a tree.
        /// </summary>
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// уровни образования
    /// </summary>
    [Serializable]
    public class Level
    {
        public int ID { get; set; }
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Тип организации
    /// </summary>
    [Serializable]
    public class OrganisationType
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Вид записи о приеме
    /// </summary>
    [Serializable]
    public class RecordTypeIn
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Вид записи о выбытии
    /// </summary>
    [Serializable]
    public class RecordTypeOut
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Название документа
    /// </summary>
    [Serializable]
    public class DocumentType
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Национальность
    /// </summary>
    [Serializable]
    public class EthnicGroup
    {
        public int ID { get; set; }
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Семейное положение
    /// </summary>
    [Serializable]
    public class Marriage
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Гражданство
    /// </summary>
    [Serializable]
    public class Сitizenship
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Территория
    /// </summary>
    [Serializable]
    public class Territory
    {
        public int ID { get; set; }
        public String Name { get; set; }
        public Int32? Parent { get; set; }
        public Int32? Order { get; set; }
        public String OUZ { get; set; }
        /// <summary>
        /// Same type as KLADR.ID but nullable, so a territory can point at one KLADR entry or at
        /// none.
        /// </summary>
        public Int64? KLADR { get; set; }
    }

    /// <summary>
    /// КЛАДР
    /// </summary>
    [Serializable]
    public class KLADR
    {
        /// <summary>
        /// Keyed by Int64 rather than int, so codes beyond the int range fit; Parent is Int64? to
        /// match it.
        /// </summary>
        public Int64 ID { get; set; }
        public String Name { get; set; }
        public String Prefix { get; set; }
        public Int64? Parent { get; set; }
    }

    /// <summary>
    /// Вид регистрации
    /// </summary>
    [Serializable]
    public class RegistrationType
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Учреждение образования
    /// </summary>
    [Serializable]
    public class EducationInstitution
    {
        public int ID { get; set; }
        public String Name { get; set; }
        public Int32? Parent { get; set; }
    }

    /// <summary>
    /// Вид учреждения
    /// </summary>
    [Serializable]
    public class EducationType
    {
        /// <summary>
        /// Unlike its neighbours, keyed by Int64 rather than int, so code reading these IDs must
        /// not cast them to int without a range check.
        /// </summary>
        public Int64 ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Специальность
    /// </summary>
    [Serializable]
    public class Speciality
    {
        public int ID { get; set; }
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Форма обучения в аспирантуре и докторантуре
    /// </summary>
    [Serializable]
    public class PostGraduationEducationType
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }
    
    /// <summary>
    /// Ученая степень
    /// </summary>
    [Serializable]
    public class AcademicDegree
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Специальность
    /// </summary>
    [Serializable]
    public class SertificateSpeciality
    {
        public int ID { get; set; }
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Квалификационная разряд (категория)
    /// </summary>
    [Serializable]
    public class QualificationCategory
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Квалификационная категория разряд (категория)
    /// </summary>
    [Serializable]
    public class PositionType
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Разряд
    /// </summary>
    [Serializable]
    public class Position
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Должность
    /// </summary>
    [Serializable]
    public class Post
    {
        public int ID { get; set; }
        public Int32? Parent { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Режим труда
    /// </summary>
    [Serializable]
    public class Regime
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Воинское звание
    /// </summary>
    [Serializable]
    public class Military
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Структурное подразделение
    /// </summary>
    [Serializable]
    public class Subdivision
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Bundles a string Operation and an Object array for SendRequest; since the class is
    /// [Serializable], each element of Parameters must also be serializable for the request to
    /// cross the remoting boundary.
    /// </summary>
    [Serializable]
    public class MSDBRequest
    {
        public string Operation { get; set; }
        public Object[] Parameters { get; set; }
    }

    /// <summary>
    /// The same holds for Result: whatever object is placed in it must be serializable, or
    /// returning the response through the proxy fails. IsSuccessful is a separate flag, so a null
    /// Result alone does not signal failure.
    /// </summary>
    [Serializable]
    public class MSDBResponse
    {
        public Object Result { get; set; }
        public Boolean IsSuccessful { get; set; }
    }

    /// <summary>
    /// Clients hold a proxy to an instance of a derived class rather than a copy; a concrete
    /// subclass must implement every abstract method declared here.
    /// </summary>
    public abstract class MSDBServer : MarshalByRefObject
    {
        // Базовые операции с БД
        public abstract bool TestConnection();
        public abstract MSDBResponse SendRequest(MSDBRequest request);
        
        // методы бизнес - логики
        public abstract void CreateUser(string login, string pass);
        public abstract string TryBlock(Guid id, string ip);
        public abstract void RemoveBlock(Guid id, string ip);
        public abstract Employee GetEmployee(Guid id, string ip);
        /// <summary>
        /// Takes a list of Guid keys, the same key type GetEmployee and TryBlock take, and reports
        /// one bool for the whole list.
        /// </summary>
        public abstract bool DeleteEmployees(List<Guid> del, string ip);
        public abstract bool SetEmployee(Employee e, string ip);
        public abstract User Validate(string login, string pass);
        public abstract bool SetUser(User src, string ip);
        /// <summary>
        /// GetList returns a List&lt;Employee&gt; and SetList takes the same type, so a client can
        /// send back a list of the kind it received.
        /// </summary>
        public abstract List<Employee> GetList(string ip);
        public abstract bool SetList(List<Employee> src, string ip);
    }

}
