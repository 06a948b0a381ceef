using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using Xunit;

namespace RenlaRix.Tests
{
    public class ReportTests
    {
        private static Employee Worker(string surname, int? condition)
        {
            Employee emp = new Employee { Surname = surname, Name = "Тест", EmployeeRecords = new List<CardRecord>() };
            if (condition.HasValue)
                emp.EmployeeRecords.Add(new CardRecord { Conditions = new MedicalCondition { ID = condition.Value, Name = "Условие" } });
            return emp;
        }

        [Fact]
        public void ReportListsEveryEmployeeOrOnlyThoseWithTheCondition()
        {
            Main main = App.Main;
            main.EmployeeList.AddRange(new[] { Worker("Амбулаторный", 1), Worker("Стационарный", 2), Worker("Безработный", null) });

            string all = new Form1().AsString();
            Assert.Contains("Амбулаторный", all);
            Assert.Contains("Стационарный", all);
            Assert.Contains("Безработный", all);
            Assert.Equal(3, new Form1().ExportEmployeeReport.Count);

            string filtered = new Form1(main.MedicalConditionList.Find(c => c.ID == 1)).AsString();
            Assert.Contains("Амбулаторный", filtered);
            Assert.DoesNotContain("Стационарный", filtered);
            Assert.DoesNotContain("Безработный", filtered);
        }

        [Fact]
        public void ExportWritesHeaderAndRowsToXls()
        {
            string file = Path.Combine(Path.GetTempPath(), "report-test.xls");
            List<EmployeeForReport> rows = new List<EmployeeForReport>
            {
                new EmployeeForReport { FIO = "Смирнова Анна Сергеевна", Age = 46, Post = "Врач-терапевт" },
                new EmployeeForReport { FIO = "Кузнецов Иван", Age = 51 }
            };
            File.Delete(file);

            ExcellHelper.ListExcelSerialize(rows, file);

            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                IRow header = sheet.GetRow(0);
                Assert.Equal("ФИО", header.GetCell(0).StringCellValue);
                Assert.Equal("Дата приема", header.GetCell(9).StringCellValue);
                IRow first = sheet.GetRow(2);
                Assert.Equal("Смирнова Анна Сергеевна", first.GetCell(0).StringCellValue);
                Assert.Equal("46", first.GetCell(2).StringCellValue);
                Assert.Equal("@", first.GetCell(0).CellStyle.GetDataFormatString());
                Assert.Equal("Кузнецов Иван", sheet.GetRow(3).GetCell(0).StringCellValue);
                Assert.NotEqual(first.GetCell(0).CellStyle.FillForegroundColor, sheet.GetRow(3).GetCell(0).CellStyle.FillForegroundColor);
            }
        }
    }
}
