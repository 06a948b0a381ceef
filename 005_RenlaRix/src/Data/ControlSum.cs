using System;

namespace RenlaRix.Data
{
    public class ControlSum
    {

        public static bool CheckSNILS(string value)
        {
           /* 
            Проверка по контрольной сумме
СНИЛС состоит из 9-и цифр с проверочными цифрами (последние 2), имеющими логический порядок присвоения номера пенсионного счёта, поэтому используется контрольная последовательность. Умножая каждую из цифр с соответствующей позиции СНИЛС на уникальный вес (например, умножение первой цифры на 9, второй на 8, и так далее), суммируем произведения чисел. Взятие при делении остатка от полученной суммы приводит к значению контрольного числа. Соответственно идентификатор является верным, а счёт существующим, если вычисленное контрольное значение равно проверочным цифрам счёта.

Обозначим цифры, входящие в идентификатор пенсионного счёта буквами a1 … a11 (ai — цифра идентификатора пенсионного счёта), контрольное число b, тогда расчет контрольного числа будет следующим:
• S = 9· a1 + 8 · a2 +7· a3 +6· a4 +5· a5 +4· a6 +3· a7 +2· a8 +1· a9
• b = S (mod 101) b — остаток от деления S на 101,
• если b < 100, то a10 a11b иначе если b = 100, то a10 a11 = 00

Номер пенсионного счёта считается правильным, если a10 a11 = b.

*/

            bool isOk = true;
            //Проверяем частный случай: номера до 001-001-998 контрольной суммой не проверяются
            string[] mats = value.Split('-');
            int i = Int32.Parse(mats[0]);
            int j = Int32.Parse(mats[1]);
            int k= Int32.Parse(mats[2]);
            if (i * 1000000 + j * 1000 + k <= 1001998)
            {
                isOk = true;
            }
            else
            {
                string ssn = value.Replace("-", "");
                int nm = 9;
                int gnm = 0;
                for (; nm > 0; nm--)
                {
                    int gt = (Int32.Parse(ssn.Substring(9 - nm, 1)));
                    gt *= nm;
                    gnm = gnm + gt;
                }
                gnm = gnm % 101;
                string rets = string.Empty;
                if (gnm == 0 || gnm == 100)
                { rets = "00"; }
                else
                {
                    if (gnm.ToString().Length == 1)
                    {
                        rets = "0" + gnm.ToString();
                    }
                    else
                    {
                        rets = gnm.ToString();
                    }
                }
                if (rets == mats[3]) { isOk = true; } else { isOk = false; }

            }
            return isOk;
        }

        public static bool CheckINN(string value)
        {

            bool isOk = true;
            int sm = 2 * Int32.Parse(value[0].ToString()) + 4 * Int32.Parse(value[1].ToString()) + 10 * Int32.Parse(value[2].ToString()) + 3 * Int32.Parse(value[3].ToString()) + 5 * Int32.Parse(value[4].ToString()) + 9 * Int32.Parse(value[5].ToString()) + 4 * Int32.Parse(value[6].ToString()) + 6 * Int32.Parse(value[7].ToString()) + 8 * Int32.Parse(value[8].ToString());

            int cid = sm % 11 == 10 ? 0 : sm % 11;

            if (cid == Int32.Parse(value[9].ToString())) { isOk = true; } else { isOk = false; }

            return isOk;
        }
        public static bool CheckINNPHYS(string value)
        {

            bool isOk = true;
            int sm = 7 * Int32.Parse(value[0].ToString()) + 2 * Int32.Parse(value[1].ToString()) + 4 * Int32.Parse(value[2].ToString()) + 10 * Int32.Parse(value[3].ToString()) + 3 * Int32.Parse(value[4].ToString()) + 5 * Int32.Parse(value[5].ToString()) + 9 * Int32.Parse(value[6].ToString()) + 4 * Int32.Parse(value[7].ToString()) + 6 * Int32.Parse(value[8].ToString()) + 8 * Int32.Parse(value[9].ToString());
            int sm1 = 3 * Int32.Parse(value[0].ToString()) + 7 * Int32.Parse(value[1].ToString()) + 2 * Int32.Parse(value[2].ToString()) + 4 * Int32.Parse(value[3].ToString()) + 10 * Int32.Parse(value[4].ToString()) + 3 * Int32.Parse(value[5].ToString()) + 5 * Int32.Parse(value[6].ToString()) + 9 * Int32.Parse(value[7].ToString()) + 4 * Int32.Parse(value[8].ToString()) + 6 * Int32.Parse(value[9].ToString()) + 8 * Int32.Parse(value[10].ToString());
            int cid1 = sm % 11 == 10 ? 0 : sm % 11;
            int cid2 = sm1 % 11 == 10 ? 0 : sm1 % 11;
            if (cid1 == Int32.Parse(value[10].ToString())) { if (cid2 == Int32.Parse(value[11].ToString())) { isOk = true; } else { isOk = false; } } else { isOk = false; }

            return isOk;
        }
    }
}
