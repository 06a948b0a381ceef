/*
 * Loads reference lists embedded in the assembly as XML resources. The caller passes the full
 * manifest resource name, and a switch maps it to the XML default namespace expected by
 * SystemAdapter.ListXmlDeserialize, logs the load and, for some lists, sorts the result with T's
 * IComparable. Failures are logged and reported through the boolean result instead of being
 * thrown.
 */
using System.Collections.Generic;
using System.IO;

using RenlaRix.Serialization;

namespace RenlaRix.UserResources
{
    public  static class Dictionaries
    {
        /// <summary>
        /// Returns false only when an exception occurs; T must match the element type the resource
        /// was written with, and the name must be one of the cases below for anything to load.
        /// </summary>
        public static bool Load< T>(out List<T> DictionaryList,string DictionaryName)
        {
        
            // Assigned first so the out parameter holds an empty list on every path, including an
            // unknown name or a read that throws before assigning it.
            DictionaryList = new List<T>();
            // The lookup uses the exact, case-sensitive manifest name, and a missing resource
            // yields a null stream; the stream is handed to the deserializer, which closes it
            // after reading.
            Stream DictionaryStream = typeof(Dictionaries).Assembly.GetManifestResourceStream(DictionaryName);
            bool res;
            try
            {
                // Each case pairs a resource name with its namespace, which must equal the root
                // xmlns in that embedded file, or Deserialize throws and Load returns false.
                switch (DictionaryName)
                {
                // Case labels must spell the manifest name exactly as embedded, including the
                // "RenlaRix.Dictionaries." prefix and the extension.
                case "RenlaRix.Dictionaries.organisationtype.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "OrganisationType", DictionaryStream);

                    // The log line is written only after a successful read, so its presence
                    // confirms the list loaded.
                    RenlaRix.Logging.SystemLoggin.Write("Loaded organisationtype.xml...");

                    break;
                case "RenlaRix.Dictionaries.academicdegree.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "AcademicDegree", DictionaryStream);

                    RenlaRix.Logging.SystemLoggin.Write("Loaded academicdegree.xml...");

                    // Sort uses T's default comparer, so T must implement IComparable; if it does
                    // not, Sort throws, the list stays loaded but unsorted, and Load returns
                    // false.
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.documtypes.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Documes", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded documtypes.xml...");
                    break;
                case "RenlaRix.Dictionaries.educationinstitution.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Institution", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded educationinstitution.xml...");
                    DictionaryList.Sort();
                    break;
                // Lists loaded without Sort, like this one, keep the order in which items appear
                // in the file.
                case "RenlaRix.Dictionaries.educationtype.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "EducationType", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded educatiotype.xml...");
                    break;
                case "RenlaRix.Dictionaries.ethnicgroups.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Ethnics", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded ethnicgroups.xml...");
                    break;
                case "RenlaRix.Dictionaries.KLADR.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "KLADR", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded KLADR.xml...");
                    break;
                case "RenlaRix.Dictionaries.marriage.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Marriage", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded marriage.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.posteducation.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "PostEducation", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded posteducation.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.qualificationcategory.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "QualificationCategory", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded qualificationcategory.xml...");
                    break;
                case "RenlaRix.Dictionaries.registration.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Registration", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded registration.xml...");
                    break ;
                case "RenlaRix.Dictionaries.sertificatespeciality.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "SertificateSpeciality", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded sertificatespeciality.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.citizenship.xml":
                    // This namespace literal must equal the one in citizenship.xml character for
                    // character, including its first letter.
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Сitizenship", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded citizenship.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.specialities.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Speciality", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded specialities.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.territories.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Territory", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded territories.xml...");
                    break;
                case "RenlaRix.Dictionaries.military.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Military", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded military.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.position.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Position", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded position.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.positiontype.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "PositionType", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded positiontype.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.post.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Post", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded post.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.regime.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Regime", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded regime.xml...");
                    DictionaryList.Sort();
                    break;
                case "RenlaRix.Dictionaries.recordtypein.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "RecordTypeIn", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded recordtypein.xml...");
                    break;
                case "RenlaRix.Dictionaries.recordtypeout.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "RecordTypeOut", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded recordtypeout.xml...");
                    break;
                case "RenlaRix.Dictionaries.subdivision.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Subdivision", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded subdivision.xml...");
                    DictionaryList.Sort();
                    break;
                    // None of the cases from here to the end call Sort, so these lists keep file
                    // order.
                    case "RenlaRix.Dictionaries.level.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Level", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded level.xml...");
                    break;
                    case "RenlaRix.Dictionaries.nomenclature.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "Nomenclature", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded nomenclature.xml...");
                    break;
                    case "RenlaRix.Dictionaries.medicalcare.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "MedicalCare", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded medicalcare.xml...");
                    break;
                case "RenlaRix.Dictionaries.medicalcondition.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "MedicalCondition", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded medicalcondition.xml...");
                    break;

                // A new dictionary needs its own case; a name without one falls through the
                // switch, and Load still returns true with an empty list.
                case "RenlaRix.Dictionaries.skippaymentreason.xml":
                    SystemAdapter.ListXmlDeserialize<T>(out DictionaryList, "SkipPaymentReason", DictionaryStream);
                    RenlaRix.Logging.SystemLoggin.Write("Loaded skippaymentreason.xml...");
                    break;
                }

                // Reached for matched and unmatched names alike, so true does not prove that a
                // case ran.
                res = true;
            }
            catch (System.Exception ex)
            {
                // Only the exception message is logged, without the resource name or stack trace.
                RenlaRix.Logging.SystemLoggin.Write(ex.Message);
                // On failure DictionaryList keeps whatever it held last: the empty list from the
                // start, or the loaded list if Sort threw.
                res = false;
            }
            return res;
        }
    }
}
