/*
 * Reads a KLADR dictionary embedded as a manifest resource in this assembly and deserializes it
 * into a typed list through Adapter.
 */
using System.Collections.Generic;

namespace KladrSupport
{
    public static class KladrDictionariesHelper
    {
        /// <summary>
        /// Загружает требуему таблицу Кладра
        /// </summary>
        /// <param name="dictionaryList"> Возвращает лист объектов загруженной таблицы</param>
        /// <param name="dictionaryName"> Путь до таблицы </param>
        public static bool Load<T>(out List<T> dictionaryList, string dictionaryName)
        {
            dictionaryList = new List<T>();

            // The argument must be the full manifest resource name, in the form used by the cases
            // below.
            var stream = typeof(KladrDictionariesHelper).Assembly.GetManifestResourceStream(dictionaryName);

            // Each case passes its own namespace string to the serializer. Any other name skips
            // deserialization, so the list stays empty and the method still returns true.
            switch (dictionaryName)
            {
                case "KladrSupport.Dictionaries.kladrclassificator.xml":
                    Adapter.ListXmlDeserialize(out dictionaryList, "KladrClassificator", stream);
                    break;

                case "KladrSupport.Dictionaries.kladrterritory.xml":
                    Adapter.ListXmlDeserialize(out dictionaryList, "KladrTerritory", stream);
                    break;
            }

            return true;
        }
    }
}
