using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using RenlaRix;
using RenlaRix.Dictionaries;
using RenlaRix.Data;
using RenlaRix.Serialization;
using RenlaRix.Logging;

namespace RenlaRix.Users
{
    public static class Crypto
    {
        /// <summary>
        /// Кодирует строку в MD5
        /// </summary>
        /// <param name="input">Исходный необработанный входной строковый</param>
        /// <returns>строка с codeMD5</returns>     
        public static string getMd5Hash(string input)
        {
            // Создаем объект хэширования
            MD5 md5Hash = MD5.Create();

            // Хешируем переданную строку и получаем массив байт.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

            // Создаем объект StringBuilder
            StringBuilder sb = new StringBuilder();

            // Зацикливаем массив байтов для получения 32х символональной строки
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("x2"));
            }

            // Возвращаем обработанную строку
            return sb.ToString();
        }

        /// <summary>
        /// Функция для сравнения входной строки со строкой в MD5
        /// </summary>
        /// <param name="input">Исходный необработанный входной строковый</param>
        /// <param name="hash">строка-хэш в MD5</param>
        /// <returns>True - хэши совпадают</returns>       
        public static bool verifyMd5Hash(string input, string hash)
        {
            string hashOfInput = getMd5Hash(input);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            return false;
        }



    }

    /// <summary>
    /// statics methods for control user list
    /// </summary>
    public static class SystemAdmin
    {

        /// <summary>
        /// Provides verification of user login and password
        /// </summary>
        /// <param name="login">user login</param>
        /// <param name="pass">user pass</param>
        /// <returns>True - credentials verified</returns>
        public static bool VerifyCredentials(string login, string pass)
        {
            //if user file exist
            if (File.Exists(SystemVariables.CommonApplicationDataFolder + "Data.dat"))
            {
                List<User> _userList = new List<User>();
                SystemAdapter.ListBinaryDeserialize<User>(out _userList, SystemVariables.CommonApplicationDataFolder + "Data.dat");
                foreach (User item in _userList)
                {
                    if (item.Login == login && Crypto.verifyMd5Hash(pass, item.Password))
                    {
                        return true;
                    }
                }
            }
            else
            {
                SystemLoggin.Write("Data.dat not found");
                return false;
            }
            return false;

        }
        /// <summary>
        /// Get user attributes
        /// </summary>
        /// <param name="login">user login</param>
        /// <returns>User class object or null</returns>
        public static User GetUser(string login)
        {
            if (File.Exists(SystemVariables.CommonApplicationDataFolder + "Data.dat"))
            {
                List<User> _userList = new List<User>();
                SystemAdapter.ListBinaryDeserialize<User>(out _userList, SystemVariables.CommonApplicationDataFolder + "Data.dat");
                foreach (User item in _userList)
                {
                    if (item.Login == login)
                    {
                        return item;
                    }
                }
            }
            else
            {
                SystemLoggin.Write("Data.dat not found");
                return null;
            }
            return null;
        }

        /// <summary>
        /// save user credentiols
        /// </summary>
        /// <param name="MyUser">User class object</param>
        public static void SaveUserToFile(User MyUser)
        {
            List<User> _userList = new List<User>();
            // The other users in the file are kept; an earlier copy of this user is replaced.
            if (File.Exists(SystemVariables.CommonApplicationDataFolder + "Data.dat"))
                SystemAdapter.ListBinaryDeserialize<User>(out _userList, SystemVariables.CommonApplicationDataFolder + "Data.dat");
            _userList.RemoveAll(x => x.ID == MyUser.ID);
            _userList.Add(MyUser);
            SystemAdapter.ListBinarySerialize<User>(_userList, SystemVariables.CommonApplicationDataFolder + "Data.dat");
        }

    }

    /// <summary>
    /// user property
    /// </summary>
    [Serializable]
    public class User
    {
        /// <summary>
        /// Identificator
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// user name
        /// </summary>
        public string FIO { get; set; }
        /// <summary>
        /// user position
        /// </summary>
        public string Post { get; set; }
        /// <summary>
        /// Directory territory
        /// </summary>
        public Territory Terr { get; set; }
        /// <summary>
        /// Directory LPU
        /// </summary>
        public LPU UZ { get; set; }
        /// <summary>
        /// user password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// user login
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// true - user is active or false
        /// </summary>
        public bool Activ { get; set; }
        /// <summary>
        /// user privileges
        /// </summary>
        public Role Role { get; set; }

        /// <summary>
        /// Information about user
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return Login + " (" + FIO + ")";
        }
    }
}
