using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace RenlaRix.MyRegistry
{
    /// <summary>
    /// Исходя из реестра формирует заголовоки печати в соответствии с выбранными столбцами
    /// </summary>
    public class Handler
    {
        /// <summary>
        /// Maps each column name that may appear in the stored list to its printed header. GetValue
        /// also uses it to decide which names to keep.
        /// </summary>
        RegistryKey rk;
        Dictionary<string, string> dict;
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public Handler()
        {
            dict = new Dictionary<string, string>();
            dict["FullAges"] = "Полных лет";
            dict["FIO"] = "ФИО";
            dict["SexName"] = "Пол";
            dict["BirthdateString"] = "Дата рождения";
            dict["SNILS"] = "СНИЛС";
            dict["Post"] = "Должность";
            dict["Subdivision"] = "Подразделение";
            dict["SertificateDate"] = "Дата выдачи сертификата";
            dict["ChangeTime"] = "Дата изменения";
            dict["ImprovmentDate"] = "Повышение квалификации";
            dict["CategoryName"] = "Квалификационная категория";
            dict["CategoryDate"] = "Дата квалификационной категории";

            // OpenSubKey without a writable flag opens the key read-only. Writes go through
            // SetValue, which reopens the key for writing.
            rk = Registry.CurrentUser.OpenSubKey(SystemVariables.RegistryFolder);
            if (rk == null)
            {
                rk = Registry.CurrentUser.CreateSubKey(SystemVariables.RegistryFolder);
                rk.SetValue("columns", "FIO#FullAges");
            }
            // Handles a key that already exists but has no columns value, or an empty one, by
            // writing the default list.
            if (GetValue1("columns").Length == 0)
                SetValue("columns", "FIO#FullAges");
        }
        /// <summary>
        /// Задание пары Ключ-Значение в реестре
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="value">Значаение</param>
        public void SetValue(string key, string value)
        {
            // CreateSubKey opens the key for writing, creating it if needed, and replaces rk,
            // whose earlier handle is closed. Later reads use this handle.
            rk.Close();
            rk = Registry.CurrentUser.CreateSubKey(SystemVariables.RegistryFolder);
            rk.SetValue(key, value);
        }
        /// <summary>
        /// Возвращение значения из реестра
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <returns>Значение</returns>
        public string GetValue1(string key)
        {
            if (rk.GetValue(key) == null)
                return "";
            return rk.GetValue(key).ToString();
        }
        /// <summary>
        /// Возвращение значения из реестра
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <returns>Значение</returns>
        public string GetValue(string key)
        {
            string tmpV = "";
            // The value must exist. Unknown names are dropped, and order and repeats are kept:
            // "FIO#X#Post" gives "FIO#Post", and "" gives "".
            foreach (string d in rk.GetValue(key).ToString().Split('#'))
                if (dict.ContainsKey(d))
                    tmpV += d+"#";
            if (tmpV.Length > 0)
                tmpV = tmpV.Substring(0, tmpV.Length - 1);
            return tmpV;
        }

        public Dictionary<string, String> Mappings
        {
            // This is the handler's own dictionary, so a caller's changes affect GetValue.
            get { return dict; }
        }
    }
}
