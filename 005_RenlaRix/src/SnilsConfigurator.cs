using System.Security.Cryptography;
using System.Windows.Forms;

namespace RenlaRix
{
    /// <summary>
    /// Класс, регулирующий процесс верификации снилса сотрудника и предоставляющий способы генерации снилс
    /// </summary>
    public class SnilsConfigurator
    {

        #region Методы
        /// <summary>
        /// Проверка СНИЛС на соотвествие формату и валидности контрольной суммы
        /// </summary>
        /// <returns>В случае совпадения формата и контрольной суммы - возвращает true. Иначе - false</returns>
        public static bool VerifySnils(string SNILS)
        {
            bool returnValue = false;
            // The whole string must have this shape; the checksum test below still applies.
            if ((SNILS != null) && System.Text.RegularExpressions.Regex.IsMatch(SNILS, @"^([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}$"))
            {
                returnValue = true;
            }
            if (SNILS == "000-000-000-00")
            {
                returnValue = false;
            }
            // Runs even when the format check failed; the &= keeps false in that case.
            returnValue &= RenlaRix.Data.ControlSum.CheckSNILS(SNILS);
            return returnValue;
        }

        /// <summary>
        /// Генерирует валидный снилс
        /// </summary>
        public static string GenerateSnils(int N)
        {
            // Offset added to N so generated numbers start above it.
            int z = 1001998;
            int sum = 0;
            int k = 0;
            int t = 0;
            string tempS = "";
            N += z;
            while (N > 0)
            {
                k++;
                // Digits are taken from the right and weighted 1, 2, 3…, i.e. by position counted
                // from the end.
                t = N%10;
                sum += t*k;
                tempS = t + tempS;
                // Dashes go in after the third and sixth digit from the right.
                if ((k == 3) || (k == 6))
                {
                    tempS = "-" + tempS;
                }
                N /= 10;
                
            }
            // Pads to nine digits with zeros; zeros add nothing to the sum. Numbers over nine
            // digits are not padded and receive no extra dash.
            while (k < 9)
            {
                k++;
                tempS = "0" + tempS;
                if (k == 6)
                {
                    tempS = "-" + tempS;
                }
            }
            // Control value is sum mod 101, with 100 written as 00. Example N=0: 1001998, sum
            // 8+18+27+4+0+0+7=64, gives 001-001-998 64.
            t = sum%101;
            tempS = tempS + "-" + (t % 100).ToString("00");
            return tempS;
        }
        #endregion
    }
}
