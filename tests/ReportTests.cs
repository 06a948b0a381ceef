/*
 * Tests the employee report and the xls export. Form1 gathers every employee, or only those with a
 * record of the given medical condition. ExcellHelper.ListExcelSerialize writes a list to an xls
 * file, and NPOI reads it back. Kind, Paper and Holder are marked with BarCode and ExcelName
 * attributes. Through them the export builds nested headers: a class property heads its own
 * properties on the second row, and a list property takes one column per property of its item
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using RenlaRix.Html;
using Xunit;

namespace RenlaRix.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Two value properties, so a Kind takes two columns wherever it is nested.
        /// </summary>
        public class Kind
        {
            [BarCode("KN", ElementType.Value)] [ExcelName("Название")] public string Title { get; set; }
            [BarCode("KC", ElementType.Value)] [ExcelName("Код")] public string Code { get; set; }
        }

        public class Paper
        {
            [BarCode("S", ElementType.Value)] [ExcelName("Серия")] public string Serie { get; set; }
            [BarCode("K", ElementType.Class)] [ExcelName("Вид")] public Kind Kind { get; set; }
            [BarCode("L", ElementType.List)] [ExcelName("Отметки")] public List<Kind> Marks { get; set; }
            [BarCode("N", ElementType.Value)] [ExcelName("Номер")] public string Number { get; set; }
        }

        public class Holder
        {
            [BarCode("P", ElementType.Class)] [ExcelName("Документ")] public Paper Paper { get; set; }
            [BarCode("F", ElementType.Value)] [ExcelName("ФИО")] public string FIO { get; set; }
        }

        private static Employee Worker(string surname, int? condition)
        {
            // With no condition the employee has no records at all.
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
            Employee unknown = Worker("Безусловный", null);
            // This employee has a record, but the record has no condition.
            unknown.EmployeeRecords.Add(new CardRecord());
            main.EmployeeList.Add(unknown);

            string all = new Form1().AsString();
            Assert.Contains("Амбулаторный", all);
            Assert.Contains("Стационарный", all);
            Assert.Contains("Безработный", all);
            // The list was emptied by App.Main and four were added, so the unfiltered report has
            // every employee, with or without records.
            Assert.Equal(4, new Form1().ExportEmployeeReport.Count);

            // The record's condition is a separate object with ID 1, so the filter cannot depend
            // on the dictionary instance.
            string filtered = new Form1(main.MedicalConditionList.Find(c => c.ID == 1)).AsString();
            Assert.Contains("Амбулаторный", filtered);
            Assert.DoesNotContain("Стационарный", filtered);
            Assert.DoesNotContain("Безработный", filtered);
            // A record without a condition does not match any filter.
            Assert.DoesNotContain("Безусловный", filtered);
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
            // Deleted first so that the checks below read only the file this export writes.
            File.Delete(file);

            ExcellHelper.ListExcelSerialize(rows, file);

            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                IRow header = sheet.GetRow(0);
                Assert.Equal("ФИО", header.GetCell(0).StringCellValue);
                Assert.Equal("Дата приема", header.GetCell(9).StringCellValue);
                // Data starts on row 2, under the two header rows.
                IRow first = sheet.GetRow(2);
                Assert.Equal("Смирнова Анна Сергеевна", first.GetCell(0).StringCellValue);
                // Age comes back as text in a text-formatted cell.
                Assert.Equal("46", first.GetCell(2).StringCellValue);
                Assert.Equal("@", first.GetCell(0).CellStyle.GetDataFormatString());
                Assert.Equal("Кузнецов Иван", sheet.GetRow(3).GetCell(0).StringCellValue);
                // Adjacent data rows get different fill colours.
                Assert.NotEqual(first.GetCell(0).CellStyle.FillForegroundColor, sheet.GetRow(3).GetCell(0).CellStyle.FillForegroundColor);
            }
        }

        [Fact]
        public void NestedHeadersStandUnderTheirParentAndMissingObjectKeepsItsColumns()
        {
            string file = Path.Combine(Path.GetTempPath(), "nested-test.xls");
            File.Delete(file);

            ExcellHelper.ListExcelSerialize(new List<Holder> { new Holder { FIO = "Кузнецов Иван" } }, file);

            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Paper is null, yet its columns are kept: Серия 1, Вид 2, Отметки 2, Номер 1, six
                // in all, so ФИО lands in column 6.
                Assert.Equal("ФИО", sheet.GetRow(0).GetCell(6).StringCellValue);
                IRow sub = sheet.GetRow(1);
                // A missing cell is read as "". The blanks at 2 and 4 are the second columns of
                // Вид and Отметки.
                Assert.Equal(new[] { "Серия", "Вид", "", "Отметки", "", "Номер" }, new[] { 0, 1, 2, 3, 4, 5 }.Select(i => sub.GetCell(i) == null ? "" : sub.GetCell(i).StringCellValue));
                Assert.Equal("Кузнецов Иван", sheet.GetRow(2).GetCell(6).StringCellValue);
            }
        }
    }
}
