/*
 * Runs import scenario one on a temp copy of the sample data/employees.xml. It reloads the main
 * window's employees and finds the imported ones by comparing their IDs with a snapshot taken
 * before the import. The import leaves a .dat file named after the input in the Import folder
 * under the common data folder, and the finally block deletes it together with the copy. The
 * second test feeds an XML document with a different root and expects -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenlaRix.Data;
using RenlaRix.Import;
using Xunit;

namespace RenlaRix.Tests
{
    public class ImportTests
    {
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "employees.xml");

        [Fact]
        public void ScenarioOneImportsEmployeesThatMainReads()
        {
            Main main = App.Main;
            string file = Path.Combine(Path.GetTempPath(), "import-test.xml");
            string batch = SystemVariables.CommonApplicationDataFolder + "Import\\import-test.xml.dat";
            File.Copy(Sample, file, true);
            main.LoadEmployees();
            // The snapshot is only useful as long as LoadEmployees assigns a new list rather than
            // refilling this one.
            List<Employee> before = main.EmployeeList;
            try
            {
                // The sample holds two employees, and the return value is the number imported.
                Assert.Equal(2, Scenarios.LoadScenarioOne(file));
                main.LoadEmployees();

                List<Employee> imported = main.EmployeeList.FindAll(x => !before.Exists(b => b.ID == x.ID));
                Assert.Equal(2, imported.Count);
                Assert.All(imported, x => Assert.NotEqual(Guid.Empty, x.ID));
                // Imported employees get the institution of the current user.
                Assert.All(imported, x => Assert.Equal(main.CurrentUser.UZ.Name, x.UZ.Name));
                Assert.Equal("Смирнова Анна Сергеевна", imported[0].FIO);
                Assert.Empty(imported[0].EmployeeRecords);
            }
            finally
            {
                File.Delete(batch);
                File.Delete(file);
            }
        }

        [Fact]
        public void FileThatIsNotEmployeeXmlGivesMinusOne()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<ArrayOfDocumentType xmlns=\"Documes\" />");
            try
            {
                // A file that cannot be read as employee XML gives -1 rather than an exception.
                Assert.Equal(-1, Scenarios.LoadScenarioOne(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
