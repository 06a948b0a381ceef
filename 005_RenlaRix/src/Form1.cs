/*
 * Builds the employee list report in two forms from the shared
 * SystemVariables.MainForm.EmployeeList. The constructors copy each Employee into a flat
 * EmployeeForReport row exposed through ExportEmployeeReport, while AsString renders HTML table
 * rows directly from the employees. An optional MedicalCondition passed to the constructor narrows
 * only AsString, to employees holding a card record with that condition's ID; the export list
 * always covers the whole shared list.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.XPath;
using RenlaRix.Data;
using RenlaRix.Html;

namespace RenlaRix
{
    public class Form1
    {
        /// <summary>
        /// Set only when the constructor receives a MedicalCondition; while it is null, AsString
        /// lists every employee.
        /// </summary>
        private Dictionaries.MedicalCondition _parameter;

        /// <summary>
        /// Filled by the constructors with one row per employee in list order and never filtered by
        /// the condition; it stays null when the shared list is null or empty.
        /// </summary>
        public List<EmployeeForReport> ExportEmployeeReport { get; set; }

        public Form1()
        {
            if (SystemVariables.MainForm.EmployeeList != null && SystemVariables.MainForm.EmployeeList.Count > 0)
            {
                ConvertEmploeeListForReport(SystemVariables.MainForm.EmployeeList);
            }
        }

        public Form1(object parameter)
        {
            // Any other argument, null included, leaves _parameter null, so this constructor then
            // behaves like the parameterless one.
            if (parameter is Dictionaries.MedicalCondition)
            {
                _parameter = (Dictionaries.MedicalCondition)parameter;
            }

            if (SystemVariables.MainForm.EmployeeList != null && SystemVariables.MainForm.EmployeeList.Count > 0)
            {
                ConvertEmploeeListForReport(SystemVariables.MainForm.EmployeeList);
            }
        }

        private void ConvertEmploeeListForReport(List<Employee> employeeList)
        {
            ExportEmployeeReport = new List<EmployeeForReport>();
            EmployeeForReport empForReport;
            foreach (Employee empData in employeeList)
            {
                empForReport = new EmployeeForReport();

                // Copies the display strings Employee has already formatted, so apart from Age the
                // export rows carry text rather than the underlying dates and records.
                empForReport.FIO = empData.FIO;
                empForReport.BirthdateString = empData.BirthdateString;
                empForReport.Age = empData.FullAges;
                empForReport.Post = empData.Post;
                empForReport.DiplomaVUZString = empData.DiplomaVUZString;
                empForReport.DiplomaEducationString = empData.DiplomaEducationString;
                empForReport.QualificationName = empData.QualificationNameString;
                empForReport.SertificateString = empData.SertificateString;
                empForReport.LastImprovment = empData.LastImprovment;
                empForReport.FirstDate = empData.FirstDate;

                ExportEmployeeReport.Add(empForReport);
            }
        }

        public string AsString()
        {
            StringBuilder str = new StringBuilder();

            // Reads the shared list directly rather than ExportEmployeeReport; an empty list
            // returns an empty string.
            foreach (Employee emp in SystemVariables.MainForm.EmployeeList)
            {
                if (_parameter != null)
                {
                    if (emp.EmployeeRecords != null && emp.EmployeeRecords.Count>0)
                    {
                        // The first matching card record appends the row, so an employee appears once
                        // however many records share the condition.
                        foreach (CardRecord rec in emp.EmployeeRecords)
                        {
                            // Conditions are matched by ID, not by reference, so a separately
                            // loaded MedicalCondition with the same ID still selects the employee;
                            // records without a condition are skipped.
                            if (rec.Conditions != null && rec.Conditions.ID == _parameter.ID)
                            {
                                PrepareString(str, emp);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    PrepareString(str, emp);
                }
            }

            return str.ToString();
        }

        private void PrepareString(StringBuilder str, Employee emp)
        {
            // Emits one table row of ten cells in the same column order as the EmployeeForReport
            // properties; no enclosing table element is written, so the caller supplies it.
            str.Append("<tr>");

            // AppendFormat converts each value with its own string form, so a null property gives
            // an empty cell.
            str.AppendFormat("<td>{0}</td>", emp.FIO);
            str.AppendFormat("<td>{0}</td>", emp.BirthdateString);
            str.AppendFormat("<td>{0}</td>", emp.FullAges);
            str.AppendFormat("<td>{0}</td>", emp.Post);
            str.AppendFormat("<td>{0}</td>", emp.DiplomaVUZString);
            str.AppendFormat("<td>{0}</td>", emp.DiplomaEducationString);
            str.AppendFormat("<td>{0}</td>", emp.QualificationName);
            str.AppendFormat("<td>{0}</td>", emp.SertificateString);
            str.AppendFormat("<td>{0}</td>", emp.LastImprovment);
            str.AppendFormat("<td>{0}</td>", emp.FirstDate);

            str.Append("</tr>");
        }
    }

    /// <summary>
    /// Row of the employee list report; ExcellHelper writes the properties that carry both attributes
    /// </summary>
    public class EmployeeForReport
    {
        [BarCode("FIO", ElementType.Value)]
        [ExcelName("ФИО")]
        public string FIO { get; set; }

        [BarCode("BD", ElementType.Value)]
        [ExcelName("Дата рождения")]
        public string BirthdateString { get; set; }

        [BarCode("AGE", ElementType.Value)]
        [ExcelName("Возраст")]
        public int Age { get; set; }

        [BarCode("POS", ElementType.Value)]
        [ExcelName("Должность")]
        public string Post { get; set; }

        [BarCode("VUZ", ElementType.Value)]
        [ExcelName("Учебное заведение")]
        public string DiplomaVUZString { get; set; }

        [BarCode("EDU", ElementType.Value)]
        [ExcelName("Специальность по диплому")]
        public string DiplomaEducationString { get; set; }

        [BarCode("QUA", ElementType.Value)]
        [ExcelName("Квалификационная категория")]
        public string QualificationName { get; set; }

        [BarCode("SER", ElementType.Value)]
        [ExcelName("Сертификат")]
        public string SertificateString { get; set; }

        [BarCode("IMP", ElementType.Value)]
        [ExcelName("Повышение квалификации")]
        public string LastImprovment { get; set; }

        [BarCode("FD", ElementType.Value)]
        [ExcelName("Дата приема")]
        public string FirstDate { get; set; }
    }
}
