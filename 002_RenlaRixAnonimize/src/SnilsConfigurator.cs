using System.Text.RegularExpressions;
using RenlaRix.Data;

namespace RenlaRix.Anonimize
{
    public class SnilsConfigurator
    {
        public static bool VerifySnils(string SNILS) //Проверяет корректность СНИЛС
        { 
            bool res = (SNILS != null) ? (Regex.IsMatch(SNILS, @"^([0-9]){3}-([0-9]){3}-([0-9]){3}-([0-9]){2}$")) : false;
            // The all-zero number matches the pattern but is rejected here.
            if (SNILS == "000-000-000-00")
            {
                res = false;
            }
            res &= ControlSum.CheckSNILS(SNILS);
            return res;
        }
        public static string GenerateSnils(int N) //Генератор СНИЛС
        {
            // Adding the sequence number to this base gives each employee a different seven-digit
            // number.
            int SNILS_BASE = 1001998;
            int CtrlSum = 0;
            int Pos = 0;
            int Digit = 0;
            string SNILS = "";
            N = SNILS_BASE + N;
            // Digits are taken from right to left, so Pos is a digit's position counted from the
            // right. Its weight in the checksum is that position. A dash goes in front of each
            // group of three digits.
            for (; N > 0; N /= 10)
            {
                Pos++;
                Digit = N % 10;
                CtrlSum += Digit * Pos;
                SNILS = Digit + SNILS;
                if (Pos == 3 || Pos == 6)
                {
                    SNILS = "-" + SNILS;
                }
            }
            // Pads the number with leading zeros to nine digits. The zeros add nothing to the
            // checksum.
            while (Pos < 9)
            {
                Pos++;
                SNILS = "0" + SNILS;
                if (Pos == 6)
                {
                    SNILS = "-" + SNILS;
                }
            }
            // The checksum is the weighted digit sum mod 101. For N = 1 the number is 1001999 and
            // the sum is 9·1+9·2+9·3+1·4+1·7 = 65. The result is "001-001-999-65".
            // Two digits always, with 100 written as 00, as CheckSNILS reads them.
            Digit = CtrlSum % 101;
            SNILS = SNILS + "-" + (Digit % 100).ToString("00");
            return SNILS;
        }

    }
  
}
