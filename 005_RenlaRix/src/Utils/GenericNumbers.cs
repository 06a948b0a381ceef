/*
 * Checks the series and number fields of identity documents: USSR and Russian passports, officer
 * and serviceman military tickets, foreign national passports, seaman's passports, USSR and
 * Russian travel passports and other documents. Each field has its own struct, whose static Parse
 * first checks the length, then checks every character against an allowed set, and throws
 * ArgumentException at the first mismatch. A string that passes is wrapped in a new struct, boxed
 * and returned as object, so callers must cast it back to the right struct type. The structs keep
 * the characters in private char arrays, filled by a char[] constructor or a string constructor.
 */
using System;
namespace RenlaRix.Utils
{
    #region Документ удостоверяющий личность
    /// <summary>
    /// Series made of two Roman-numeral letters, a hyphen and two Cyrillic capitals. The two halves
    /// are kept in separate arrays, and the hyphen is not stored.
    /// </summary>
    public struct PassportUSSRSerie
    {

        /// <summary>
        /// _part1 holds the Roman-numeral half and _part2 the letter half. In a default-constructed
        /// struct both are null.
        /// </summary>
        char[] _part1;
        char[] _part2;

        /// <summary>
        /// Stores the caller's arrays themselves, not copies, so later edits to those arrays show
        /// through. It does no format check; only Parse validates.
        /// </summary>
        public PassportUSSRSerie(char[] part1, char[] part2)
        {
            _part1 = part1;
            _part2 = part2;
        }

        /// <summary>
        /// Converts each string to a new char array, so a null argument throws
        /// NullReferenceException from ToCharArray. Like the other constructor, it does not
        /// validate.
        /// </summary>
        public PassportUSSRSerie(string part1, string part2)
        {
            _part1 = part1.ToCharArray();
            _part2 = part2.ToCharArray();
        }

        /// <summary>
        /// Checks run in this order: total length 5, a hyphen at index 2, the first two characters
        /// in the Roman set, then the last two in the Cyrillic set. Example: "IV-АБ" passes, "IV
        /// АБ" fails at the delimiter, and "IV-AB" written in Latin letters fails in the second
        /// loop. A null s throws NullReferenceException at s.Length, not ArgumentException.
        /// </summary>
        public static object Parse(string s)
        {
            string part1;
            string part2;
            char c;
            // Only the capital letters I, V, X, L and C are accepted for the first half. IndexOf
            // compares characters ordinally, so lowercase "iv" fails.
            string chars1 = "IVXLC";
            // Uppercase Cyrillic letters allowed in the second half. Latin look-alikes such as A
            // or B are different characters and fail.
            string chars2 = "АБИВГДЕЁЖЗИКЛМНОРПСТУФХЦЧШЩЪЫЬЭЮЯ";

            // The length check must come first, because it keeps the Substring calls at offsets 0,
            // 2 and 3 inside the string.
            if (s.Length != 5)
            {
                throw new ArgumentException("Неверный формат серии \"RR-ББ\"");
            };

            // Part1
            part1 = s.Substring(0, 2);

            // Delimiter
            c = s.Substring(2, 1).ToCharArray()[0];
            // Any character other than an ASCII hyphen at index 2 rejects the input, including a
            // space or another dash character.
            if (c != '-')
                throw new ArgumentException("Неверный формат серии \"RR-ББ\"");

            // Part2
            part2 = s.Substring(3, 2);

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars1.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"RR-ББ\"");
            }

            // Проверка корректности значений
            foreach (char item in part2.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars2.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"RR-ББ\"");
            }

            // The string constructor copies part1 and part2 into new arrays owned by the struct.
            return new PassportUSSRSerie(part1, part2);
        }
    } // PassportUSSRSerie

    /// <summary>
    /// Номер удостоверяющего личность документа бывшего СССР.
    /// Документ, удостоверяющий личность.
    /// </summary>
    public struct PassportUSSRNumber
    {
        char[] _part1;

        /// <summary>
        /// Keeps the given array reference without copying or checking it, so a null array is
        /// stored as it is.
        /// </summary>
        public PassportUSSRNumber(char[] part1)
        {
            _part1 = part1;
        }

        public PassportUSSRNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// Формат "999999"
        /// </summary>
        public static object Parse(string s)
        {
            // Example: "123456" passes, "12345" fails the length check, and "12345A" fails the
            // character check. Because the length is tested before the loop, a string of the wrong
            // length never reaches the digit check.
            string part1;
            // ASCII digits only; other Unicode digits, such as full-width ones, are not in this
            // set and fail.
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // Part1
            if (s.Length != 6)
            {
                throw new ArgumentException("Неверный формат номера \"999999\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"999999\"");
            }

            // Returned boxed as object, so a caller needs a cast back to PassportUSSRNumber.
            return new PassportUSSRNumber(part1);
        }
    } // PassportUSSRNumber

    /// <summary>
    /// Russian passport series: two pairs of digits, which Parse splits at a space into two arrays.
    /// </summary>
    public struct PassportRFSerie
    {
        char[] _part1;
        char[] _part2;

        public PassportRFSerie(char[] part1, char[] part2)
        {
            _part1 = part1;
            _part2 = part2;
        }

        public PassportRFSerie(string part1, string part2)
        {
            _part1 = part1.ToCharArray();
            _part2 = part2.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_1
        /// </summary>
        public static object Parse(string s)
        {
            string part1;
            string part2;
            char c;
            // Digits only; chars2 lists the same characters, so both halves follow one rule.
            string chars = "01234567890";
            string chars2 = "01234567890";

            // Проверка формата
            if (s.Length != 5)
            {
                throw new ArgumentException("Неверный формат серии \"99 99\"");
            };

            part1 = s.Substring(0, 2);

            // Delimiter
            c = s.Substring(2, 1).ToCharArray()[0];
            // Only a plain space may separate the pairs. Example: "45 03" passes, "4503" fails the
            // length check, and "45-03" fails here.
            if (c != ' ')
                throw new ArgumentException("Неверный формат серии \"99 99\"");

            part2 = s.Substring(3, 2);

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"99 99\"");
            }

            // Reached only after the first pair passed, so a failure here means the second pair
            // holds a non-digit.
            foreach (char item in part2.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars2.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"99 99\"");
            }

            return new PassportRFSerie(part1, part2);
        }
    } // PassportRFSerie

    public struct PassportRFNumber
    {
        char[] _part1;

        public PassportRFNumber(char[] part1)
        {
            _part1 = part1;
        }

        public PassportRFNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_1
        /// </summary>
        public static object Parse(string s)
        {
            // Accepts 6 or 7 ASCII digits. Example: "1234567" passes, "12345678" fails on length,
            // and "123 456" fails on the space.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // Part1
            if (s.Length != 6 && s.Length != 7)
            {
                throw new ArgumentException("Неверный формат номера \"9999990\"");
            };
            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"9999990\"");
            };
            // part1 is the whole input, so the struct holds all of its characters in one array.
            return new PassportRFNumber(part1);
        }
    } // PassportRFNumber
    #endregion
    /// <summary>
    /// Серия и номер
    /// </summary>
    #region Военный билет офицера запаса
    public struct MilitarySerie
    {
        /// <summary>
        /// The single array holds both letters of the series.
        /// </summary>
        char[] _part1;
        public MilitarySerie(char[] part1)
        {
            _part1 = part1;
        }

        public MilitarySerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_BILET_OFICER
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly two characters, each from the uppercase Cyrillic set. Example: "АБ" passes,
            // while "A1" or the single letter "А" fails.
            string part1;
            string chars = "АБИВГДЕЁЖЗИКЛМНОРПСТУФХЦЧШЩЪЫЬЭЮЯ";

            // 2 буквы
            part1 = s;
            if (s.Length != 2)
            {
                throw new ArgumentException("Неверный формат серии \"ББ\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"ББ\"");
            };

            return new MilitarySerie(part1);
        }
    } // MilitarySerie

    /// <summary>
    /// Number for the same document as MilitarySerie, validated on its own.
    /// </summary>
    public struct MilitaryNumber
    {
        char[] _part1;

        public MilitaryNumber(char[] part1)
        {
            _part1 = part1;
        }

        public MilitaryNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_BILET_OFICER
        /// </summary>
        public static object Parse(string s)
        {
            // 6 or 7 ASCII digits, the same rule as PassportRFNumber.Parse and
            // AbroadUSSRPassportNumber.Parse. Example: "0123456" passes, and the leading zero is
            // kept because the value stays text.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 6 или 7 цифр
            if (s.Length != 6 && s.Length != 7)
            {
                throw new ArgumentException("Неверный формат номера \"0999999\"");
            }

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"0999999\"");
            };

            return new MilitaryNumber(part1);
        }
    } // MilitaryNumber
    #endregion
    #region Военный билет военнослужащего

    /// <summary>
    /// Uses the same two-letter rule as MilitarySerie but is a separate type. Unboxing a parsed
    /// MilitarySerie as MilitaryPersonSerie throws InvalidCastException.
    /// </summary>
    public struct MilitaryPersonSerie
    {
        char[] _part1;
        public MilitaryPersonSerie(char[] part1)
        {
            _part1 = part1;
        }

        public MilitaryPersonSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_BILET_PERSON
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly two uppercase Cyrillic letters, checked the same way as in
            // MilitarySerie.Parse.
            string part1;
            string chars = "АБИВГДЕЁЖЗИКЛМНОРПСТУФХЦЧШЩЪЫЬЭЮЯ";

            // 2 буквы
            part1 = s;
            if (s.Length != 2)
            {
                throw new ArgumentException("Неверный формат серии \"ББ\"");
            }

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"ББ\"");
            }

            return new MilitaryPersonSerie(part1);
        }
    } // MilitaryPersonSerie

    public struct MilitaryPersonNumber
    {
        char[] _part1;

        public MilitaryPersonNumber(char[] part1)
        {
            _part1 = part1;
        }

        public MilitaryPersonNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_BILET_PERSON
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly 7 digits, unlike the officer number, which also accepts 6. Example:
            // "1234567" passes and "123456" fails on length.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 7 цифр
            if (s.Length != 7)
            {
                throw new ArgumentException("Неверный формат номера \"9999999\"");
            };

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"9999999\"");
            };

            return new MilitaryPersonNumber(part1);
        }
    } // MilitaryPersonNumber

    #endregion
    #region Зарубежный национальный паспорт
    /// <summary>
    /// Two-digit series with no separator, stored as one array.
    /// </summary>
    public struct AbroadPassportSerie
    {
        char[] _part1;

        public AbroadPassportSerie(char[] part1)
        {
            _part1 = part1;
        }

        public AbroadPassportSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RBL_NATIONAL
        /// </summary>
        public static object Parse(string s)
        {
            // Example: "07" passes, while "7" and "007" fail on length and "0A" fails on the
            // character check.
            string part1;
            string chars = "0123456789";
            part1 = s;

            // 2 цифры
            if (s.Length != 2)
            {
                throw new ArgumentException("Неверный формат серии \"99\"");
            };

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"99\"");
            };

            return new AbroadPassportSerie(part1);
        }
    } // AbroadPassportSerie

    public struct AbroadPassportNumber
    {
        char[] _part1;

        public AbroadPassportNumber(char[] part1)
        {
            _part1 = part1;
        }

        public AbroadPassportNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RBP_NATIONAL
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly 7 ASCII digits; shorter or longer strings fail before any character is
            // looked at.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 7 цифр
            if (s.Length != 7)
            {
                throw new ArgumentException("Неверный формат номера \"9999999\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"9999999\"");
            };

            return new AbroadPassportNumber(part1);
        }
    } // AbroadPassportNumber
    #endregion
    #region Паспорт моряка

    /// <summary>
    /// Two-letter series checked with the same Cyrillic set as the military series.
    /// </summary>
    public struct NavyPassportSerie
    {
        char[] _part1;

        public NavyPassportSerie(char[] part1)
        {
            _part1 = part1;
        }

        public NavyPassportSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_SAILOR
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly two uppercase Cyrillic letters; lowercase input such as "аб" fails the
            // ordinal IndexOf check.
            string part1;
            string chars = "АБИВГДЕЁЖЗИКЛМНОРПСТУФХЦЧШЩЪЫЬЭЮЯ";

            // 2 буквы
            part1 = s;
            if (s.Length != 2)
            {
                throw new ArgumentException("Неверный формат серии \"ББ\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"ББ\"");
            };

            return new NavyPassportSerie(part1);
        }
    } // NavyPassportSerie

    public struct NavyPassportNumber
    {
        char[] _part1;

        public NavyPassportNumber(char[] part1)
        {
            _part1 = part1;
        }

        public NavyPassportNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_SAILOR
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly 6 digits. Example: "123456" passes and "1234567" fails on length.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 6 цифр
            if (s.Length != 6)
            {
                throw new ArgumentException("Неверный формат номера \"999999\"");
            };

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"999999\"");
            };

            return new NavyPassportNumber(part1);
        }
    } // NavyPassportNumber
    #endregion
    #region Общегражданкий заграничный паспорт бывшего СССР
    /// <summary>
    /// Two-digit series, with the same rule as AbroadPassportSerie but a distinct type.
    /// </summary>
    public struct AbroadUSSRPassportSerie
    {
        char[] _part1;

        public AbroadUSSRPassportSerie(char[] part1)
        {
            _part1 = part1;
        }

        public AbroadUSSRPassportSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_1_ABROAD
        /// </summary>
        public static object Parse(string s)
        {
            // Exactly two ASCII digits, checked by length first and then character by character.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 2 цифры
            if (s.Length != 2)
            {
                throw new ArgumentException("Неверный формат серии  \"99\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"99\"");
            };

            return new AbroadUSSRPassportSerie(part1);
        }
    } // AbroadUSSRPassportSerie

    /// <summary>
    /// Number kept as one char array, accepting 6 or 7 digits.
    /// </summary>
    public struct AbroadUSSRPassportNumber
    {
        char[] _part1;

        public AbroadUSSRPassportNumber(char[] part1)
        {
            _part1 = part1;
        }

        public AbroadUSSRPassportNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_1_ABROAD
        /// </summary>
        public static object Parse(string s)
        {
            // Example: "123456" and "0123456" both pass, and "12345" fails on length.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // 6 или 7 цифр
            if (s.Length != 6 && s.Length != 7)
            {
                throw new ArgumentException("Неверный формат номера \"0999999\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"0999999\"");
            };

            return new AbroadUSSRPassportNumber(part1);
        }
    } // AbroadUSSRPassportNumber
    #endregion
    #region Общегражданский заграничный паспорт
    /// <summary>
    /// Series with only an upper length limit; it accepts letters as well as digits.
    /// </summary>
    public struct ForeignPassportSerie
    {
        char[] _part1;

        public ForeignPassportSerie(char[] part1)
        {
            _part1 = part1;
        }

        public ForeignPassportSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_2_ABROAD_LAT
        /// </summary>
        public static object Parse(string s)
        {
            // Не более 8 символов
            if (s.Length > 8)
            {
                throw new ArgumentException("Неверный формат серии \"SSSSSSSS\"");
            };

            // Reached for any string of at most 8 characters. No character check is made, so
            // letters, spaces and even an empty string are accepted.
            return new ForeignPassportSerie(s);
        }
    } // ForeignPassportSerie

    /// <summary>
    /// Number of up to 8 digits, stored as one array.
    /// </summary>
    public struct ForeignPassportNumber
    {
        char[] _part1;

        public ForeignPassportNumber(char[] part1)
        {
            _part1 = part1;
        }

        public ForeignPassportNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// RUS_PASSPORT_2_ABROAD_LAT
        /// </summary>
        public static object Parse(string s)
        {
            // There is no lower limit: an empty string passes because the digit loop has nothing
            // to check, while "123456789" fails on length.
            string part1;
            string chars = "0123456789";

            // Проверка формата

            part1 = s;

            // Не более 8 цифр
            if (s.Length > 8)
            {
                throw new ArgumentException("Неверный формат номреа \"99999999\"");
            };

            // Проверка корректности значений

            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"99999999\"");
            };

            return new ForeignPassportNumber(part1);
        }
    } // ForeignPassportNumber
    #endregion
    #region Прочие документы

    /// <summary>
    /// Catch-all series for other documents, limited to digits.
    /// </summary>
    public struct OtherSerie
    {
        char[] _part1;

        public OtherSerie(char[] part1)
        {
            _part1 = part1;
        }

        public OtherSerie(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор серии.
        /// Бросает ArgumentException.
        /// USR_DOC
        /// </summary>
        public static object Parse(string s)
        {
            // Up to 8 ASCII digits, empty allowed, the same rule as ForeignPassportNumber.Parse
            // and OtherNumber.Parse.
            string part1;
            string chars = "0123456789";

            // Проверка формата
            part1 = s;

            // Не более 8 цифр
            if (s.Length > 8)
            {
                throw new ArgumentException("Неверный формат серии \"99999999\"");
            }

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат серии \"99999999\"");
            }

            return new OtherSerie(part1);
        }
    } // OtherSerie

    /// <summary>
    /// Catch-all number for other documents.
    /// </summary>
    public struct OtherNumber
    {
        char[] _part1;

        public OtherNumber(char[] part1)
        {
            _part1 = part1;
        }

        public OtherNumber(string part1)
        {
            _part1 = part1.ToCharArray();
        }

        /// <summary>
        /// Разбор номера.
        /// Бросает ArgumentException.
        /// USR_DOC
        /// </summary>
        public static object Parse(string s)
        {
            // Same check as OtherSerie.Parse. A leading zero, as in "00012345", is kept because
            // the value is never converted to a number.
            string part1;
            string chars = "0123456789";

            // Проверка формата
            part1 = s;

            // Не более 8 цифр
            if (s.Length > 8)
            {
                throw new ArgumentException("Неверный формат номера \"99999999\"");
            }

            // Проверка корректности значений
            foreach (char item in part1.ToCharArray())
            {
                // Символ найден в массиве?
                if (chars.IndexOf(item) == -1)
                    throw new ArgumentException("Неверный формат номера \"99999999\"");
            };

            // Boxed OtherNumber holding a new array with the input characters.
            return new OtherNumber(part1);
        }
    } // OtherNumber
    #endregion
}
