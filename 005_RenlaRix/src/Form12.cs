/*
 * Renders the same shared employee list as HTML rows in a shorter five-column layout: name, birth
 * date, post, diploma institution and diploma speciality. As in Form1, an optional
 * MedicalCondition passed to the constructor restricts AsString to employees holding a card record
 * with that condition's ID. Rows are emitted without an enclosing table.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.XPath;
using RenlaRix.Data;

namespace RenlaRix
{
    public class Form2
    {
        /// <summary>
        /// Null unless the constructor received a MedicalCondition; null means no filtering.
        /// </summary>
        private Dictionaries.MedicalCondition _parameter;

        public List<LpuForReport> ExportLpuReport { get; set; }

        public Form2()
        {
            if (SystemVariables.MainForm.EmployeeList != null && SystemVariables.MainForm.EmployeeList.Count > 0)
            {
                ConvertEmploeeListForReport(SystemVariables.MainForm.EmployeeList);
            }
        }

        public Form2(object parameter)
        {
            // Any other argument, including null, is ignored, and the output then covers every
            // employee.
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
            ExportLpuReport = new List<LpuForReport>();
            foreach (Employee empData in employeeList)
            {
            }
        }

        /// <summary>
        /// Walks SystemVariables.MainForm.EmployeeList in order and returns the concatenated rows,
        /// or an empty string for an empty list.
        /// </summary>
        public string AsString()
        {
            StringBuilder str = new StringBuilder();

            foreach (Employee emp in SystemVariables.MainForm.EmployeeList)
            {
                if (_parameter != null)
                {
                    if (emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0)
                    {
                        // One row for the first matching record, so an employee appears once however
                        // many records share the condition.
                        foreach (CardRecord rec in emp.EmployeeRecords)
                        {
                            // Matches by condition ID and skips records whose Conditions is null.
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
            // Five cells per row; values are written in their own string form, and a null gives an
            // empty cell.
            str.Append("<tr>");

            str.AppendFormat("<td>{0}</td>", emp.FIO);
            str.AppendFormat("<td>{0}</td>", emp.BirthdateString);
            str.AppendFormat("<td>{0}</td>", emp.Post);
            str.AppendFormat("<td>{0}</td>", emp.DiplomaVUZString);
            str.AppendFormat("<td>{0}</td>", emp.DiplomaEducationString);

            str.Append("</tr>");
        }
    }

    public class LpuForReport
    {

    }
}
