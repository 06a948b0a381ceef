/*
 * Tests employee validation. Complete builds an employee whose every field passes, taking the
 * document type with ID 14, region, KLADR and registration entries from the dictionaries of
 * App.Main. Messages runs ValidateEmployee into a new ErrorWriter and returns the texts collected.
 * The SNILS duplicate check looks at main.EmployeeList, so the tests add their employees there
 * first. The last two tests cover the order of CardRecord sorting and ErrorWriter's rule on
 * repeated and satisfied conditions.
 */
using System;
using System.Collections.Generic;
using RenlaRix.Data;
using RenlaRix.Errors;
using Xunit;

namespace RenlaRix.Tests
{
    public class CheckTests
    {
        private static Employee Complete(Main main)
        {
            return new Employee
            {
                ID = Guid.NewGuid(),
                TabelNumber = "101",
                Surname = "Смирнова", Name = "Анна", Patroname = "Сергеевна",
                Birthdate = new DateTime(1980, 4, 12),
                SNILS = "112-233-445-95",
                Document = new DocumentEntity { Type = main.DocumentTypeList.Find(d => d.ID == 14), Serie = "4503", Number = "123456", Issued = "ОВД", IssueDate = new DateTime(2002, 5, 20) },
                Addresses = new List<AddressEntity>
                {
                    new AddressEntity { Region = main.TerritoryList[0], District = main.KLADRList[0], City = main.KLADRList[0], Registration = main.RegistrationTypeList[0], RegistrationDate = new DateTime(2005, 1, 10) }
                }
            };
        }

        private static List<string> Messages(Employee emp)
        {
            ErrorWriter writer = new ErrorWriter();
            emp.ValidateEmployee(writer);
            return writer.ErrorsList();
        }

        [Fact]
        public void CompleteEmployeeHasNoErrorsAndGapsAreNamed()
        {
            Main main = App.Main;
            Employee emp = Complete(main);
            // The employee goes into the list that the duplicate SNILS check reads; it is the only
            // one there, since App.Main just emptied the list.
            main.EmployeeList.Add(emp);
            Assert.Empty(Messages(emp));
            Assert.True(emp.ValidateRecords(new ErrorWriter()));

            emp.Surname = "";
            // The digits 112233445, weighted 9 down to 1, sum to
            // 1·9+1·8+2·7+2·6+3·5+3·4+4·3+4·2+5·1 = 95, so 95 is the valid control number and 96
            // fails.
            emp.SNILS = "112-233-445-96";
            // The messages come out in check order, the missing surname before the SNILS checksum.
            Assert.Equal(new[] { "Не указана фамилия", "Неверная контрольная сумма в СНИЛС" }, Messages(emp));
        }

        [Fact]
        public void SecondEmployeeWithSameSnilsIsRefused()
        {
            Main main = App.Main;
            Employee first = Complete(main);
            Employee second = Complete(main);
            // Both have the same SNILS, and validating the second finds the first in the list.
            main.EmployeeList.AddRange(new[] { first, second });

            Assert.Contains(Messages(second), m => m.StartsWith("Сотрудник с таким СНИЛС"));
        }

        [Fact]
        public void RecordsWithTheSameStartSortWithOrWithoutPost()
        {
            List<CardRecord> records = new List<CardRecord> { new CardRecord { RecordPost = App.Main.PostList[0] }, new CardRecord() };
            records.Sort();
            // Both records have the same default start date, and the record without a post sorts
            // first instead of the comparison failing on the null post.
            Assert.Null(records[0].RecordPost);
        }

        [Fact]
        public void ErrorWriterKeepsEachErrorOnceAndSkipsHeldConditions()
        {
            ErrorWriter writer = new ErrorWriter();
            writer.Write(Error.НеУказаноИмя, false);
            writer.Write(Error.НеУказаноИмя, false);
            // The second argument is the condition that holds; true means nothing is written, so
            // only the first error is left, and only once.
            writer.Write(Error.НеУказанСНИЛС, true);
            Assert.Equal(new[] { "Не указано имя" }, writer.ErrorsList());
        }
    }
}
