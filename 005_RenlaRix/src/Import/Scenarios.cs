/*
 * Imports employee records from an external file into a binary file in the application's Import
 * folder, and returns how many records were written. LoadScenarioOne reads an XML employee list.
 * LoadScenarioTwo reads a fixed-layout Excel sheet by column index. LoadScenarioThree reads an
 * Excel sheet by header names. Each method stamps every record with a new ID, the current time and
 * the current user's UZ and Terr, and replaces empty child collections with fresh lists. Each
 * writes the list to "<source file name>.dat" and returns the count, or -1 after logging when the
 * source cannot be read or written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenlaRix.Data;
using System.IO;
using System.Data.OleDb;
using System.Data;
using RenlaRix.Logging;

namespace RenlaRix.Import
{
    /// <summary>
    /// Holds stateless static import routines; they share nothing except SystemVariables and the
    /// Import folder on disk.
    /// </summary>
    class Scenarios
    {
        /// <summary>
        /// Сценарий файлового листа
        /// </summary>
        public static Int32 LoadScenarioOne(String path)
        {
            // The Import folder is created outside the try block, so a failure to create it
            // reaches the caller as an exception instead of returning -1.
            String dirpath = SystemVariables.CommonApplicationDataFolder + "Import\\";
            //Если не существует директории для импорта данных, то создаем её
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }
            // The return value is the number of employees written; 0 means the source held none,
            // and -1 means the import failed and was logged.
            List<Employee> employeeList = new List<Employee>();
            try
            {
                // Replaces employeeList with the objects read from the XML at path, using
                // "Employee" as the element name; any read or format error goes to the catch and
                // yields -1.
                Serialization.SystemAdapter.ListXmlDeserialize<Employee>(out employeeList, "Employee", path);
                // Every imported employee is tied to the logged-in user's UZ and Terr; if there is
                // no current user, the dereference below throws and the whole import returns -1.
                RenlaRix.Users.User user = SystemVariables.MainForm.CurrentUser;
                foreach (Employee item in employeeList)
                {
                    // IDs and change times from the file are discarded, so records imported this
                    // way never keep their source identity.
                    item.ID = Guid.NewGuid();
                    item.ChangeTime = DateTime.Now;
                    item.UZ = user.UZ;
                    item.Region = user.Terr;
                    item.IsRealPerson = true;
                    // Both null and empty collections are replaced with new lists, so later code
                    // can call Add on every collection without a null check.
                    if (item.EmployeeSpecialities == null || item.EmployeeSpecialities.Count == 0)
                    {
                        List<Data.DiplomaEducation> listAdd = new List<DiplomaEducation>();
                        item.EmployeeSpecialities = listAdd;
                    }
                    if (item.EmployeePostGraduateEducation == null || item.EmployeePostGraduateEducation.Count == 0)
                    {
                        List<Data.PostGraduateEducation> listAdd = new List<PostGraduateEducation>();
                        item.EmployeePostGraduateEducation = listAdd;
                    }
                    if (item.EmployeeSertificateEducation == null || item.EmployeeSertificateEducation.Count == 0)
                    {
                        List<Data.SertificateEducation> listAdd = new List<SertificateEducation>();
                        item.EmployeeSertificateEducation = listAdd;
                    }
                    if (item.EmployeeSkillImprovement == null || item.EmployeeSkillImprovement.Count == 0)
                    {
                        List<Data.SkillImprovement> listAdd = new List<SkillImprovement>();
                        item.EmployeeSkillImprovement = listAdd;
                    }
                    if (item.EmployeeRetrainment == null || item.EmployeeRetrainment.Count == 0)
                    {
                        List<Data.Retrainment> listAdd = new List<Retrainment>();
                        item.EmployeeRetrainment = listAdd;
                    }
                    if (item.EmployeeQualification == null || item.EmployeeQualification.Count == 0)
                    {
                        List<Data.Qualification> listAdd = new List<Qualification>();
                        item.EmployeeQualification = listAdd;
                    }
                    if (item.EmployeeRecords == null || item.EmployeeRecords.Count == 0)
                    {
                        List<Data.CardRecord> listAdd = new List<CardRecord>();
                        item.EmployeeRecords = listAdd;
                    }
                }
                // Keeps only the last path segment, splitting on both slash kinds; for example
                // "C:\in\staff.xml" gives "staff.xml" and the output "Import\staff.xml.dat". Two
                // sources with the same file name map to the same output path.
                String[] spath = path.Split('\\', '/');
                String datpath = spath[spath.Length - 1] + ".dat";
                Serialization.SystemAdapter.ListBinarySerialize<Employee>(employeeList, dirpath + datpath);
                return employeeList.Count;
            }
            catch (Exception err)
            {
                // Any failure during reading, stamping or writing ends here; nothing partial is
                // returned to the caller.
                SystemLoggin.Write("Failed to load external data source..." + err.Message);
                return -1;
            }
        }
        /// <summary>
        /// Какойто сценарий
        /// </summary>
        public static Int32 LoadScenarioTwo(String path)
        {
            String dirpath = SystemVariables.CommonApplicationDataFolder + "Import\\";
            //Если не существует директории для импорта данных, то создаем её
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }
            // Same contract as LoadScenarioOne: returns the count written, or -1 on failure.
            List<Employee> employeeList = new List<Employee>();
            OleDbConnection cn = null;
            try
            {
                cn = new OleDbConnection();
                // HDR = No makes the first sheet row ordinary data, so columns are addressed by
                // zero-based index below; IMEX = 1 makes the provider read mixed-type columns as
                // text, which the string parsing here depends on.
                cn.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source = '" + path + "'; Extended Properties = 'Excel 8.0; HDR = No; IMEX = 1'";
                // Only the sheet named Лист1 is read; a workbook without it fails at Fill and
                // returns -1.
                String sql = "SELECT * FROM [Лист1$]";
                cn.Open();
                OleDbCommand cm = new OleDbCommand(sql, cn);
                OleDbDataAdapter ad = new OleDbDataAdapter(cm);
                DataSet st = new DataSet();
                ad.Fill(st, "xlTable");
                ad.FillSchema(st, SchemaType.Source, "xlTable");
                // The connection is closed once the DataSet is filled; everything after this works
                // on the in-memory table.
                cn.Close();
                DataTable tbl = st.Tables["xlTable"];
                // Data is taken to start at zero-based row 9, the tenth sheet row, because HDR =
                // No keeps the upper rows in the table.
                Int32 row = 9;
                Int32 num;
                
                // Reading stops at the end of the table or at the first row whose column 1 is not
                // an integer. For example, if rows 9 to 20 hold numbers in column 1 and row 21 is
                // blank, 12 employees are imported and anything below row 21 is ignored.
                while (row < tbl.Rows.Count && Int32.TryParse(tbl.Rows[row][1].ToString(), out num))
                {
                    // The current user is read again for each row; a missing user throws into the
                    // outer catch and aborts the whole file.
                    RenlaRix.Users.User user = SystemVariables.MainForm.CurrentUser;
                    Employee employee = new Employee();
                    employee.ID = Guid.NewGuid();
                    employee.ChangeTime = DateTime.Now;
                    employee.UZ = user.UZ;
                    employee.Region = user.Terr;
                    employee.IsRealPerson = true;
                    // An empty document and an empty address list are set first, so an employee
                    // whose document cell fails to parse still has a non-null Document.
                    DocumentEntity doc = new DocumentEntity();
                    employee.Document = doc;
                    employee.Addresses = new List<AddressEntity>();
                    if (employee.EmployeeSpecialities == null || employee.EmployeeSpecialities.Count == 0)
                    {
                        List<Data.DiplomaEducation> listAdd = new List<DiplomaEducation>();
                        employee.EmployeeSpecialities = listAdd;
                    }
                    if (employee.EmployeePostGraduateEducation == null || employee.EmployeePostGraduateEducation.Count == 0)
                    {
                        List<Data.PostGraduateEducation> listAdd = new List<PostGraduateEducation>();
                        employee.EmployeePostGraduateEducation = listAdd;
                    }
                    if (employee.EmployeeSertificateEducation == null || employee.EmployeeSertificateEducation.Count == 0)
                    {
                        List<Data.SertificateEducation> listAdd = new List<SertificateEducation>();
                        employee.EmployeeSertificateEducation = listAdd;
                    }
                    if (employee.EmployeeSkillImprovement == null || employee.EmployeeSkillImprovement.Count == 0)
                    {
                        List<Data.SkillImprovement> listAdd = new List<SkillImprovement>();
                        employee.EmployeeSkillImprovement = listAdd;
                    }
                    if (employee.EmployeeRetrainment == null || employee.EmployeeRetrainment.Count == 0)
                    {
                        List<Data.Retrainment> listAdd = new List<Retrainment>();
                        employee.EmployeeRetrainment = listAdd;
                    }
                    if (employee.EmployeeQualification == null || employee.EmployeeQualification.Count == 0)
                    {
                        List<Data.Qualification> listAdd = new List<Qualification>();
                        employee.EmployeeQualification = listAdd;
                    }
                    if (employee.EmployeeRecords == null || employee.EmployeeRecords.Count == 0)
                    {
                        List<Data.CardRecord> listAdd = new List<CardRecord>();
                        employee.EmployeeRecords = listAdd;
                    }
                    // Each field has its own try block, so a bad cell is logged and skipped while
                    // the rest of the row and the file still import.
                    try
                    {
                        // Column 43 is split on single spaces into surname, name and patronymic.
                        // With only two words, fio[2] throws after Surname and Name are already
                        // set, so those two stay filled.
                        String[] fio = tbl.Rows[row][43].ToString().Split(' ');
                        employee.Surname = fio[0];
                        employee.Name = fio[1];
                        employee.Patroname = fio[2];
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load FIO from " + path + "..." + err.Message);
                    }
                    try
                    {
                        // The birth date is parsed with the current culture; a value that fails to
                        // parse leaves Birthdate unset and is logged.
                        DateTime birthdate = DateTime.Parse(tbl.Rows[row][8].ToString());
                        employee.Birthdate = birthdate;
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load birthdate from " + path + "..." + err.Message);
                    }

                    try
                    {
                        // Spaces become dashes; for example "123 456 789 00" is stored as
                        // "123-456-789-00".
                        employee.SNILS = tbl.Rows[row][17].ToString().Replace(' ', '-');
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load SNILS from " + path + "..." + err.Message);
                    }

                    try
                    {
                        employee.Phone = tbl.Rows[row][18].ToString();
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load phone from " + path + "..." + err.Message);
                    }
                    try
                    {
                        DocumentEntity docEnt = new DocumentEntity();
                        // Column 27 is a comma-separated list; element 0 is skipped, and elements
                        // 1 to 4 are series, number, issue date and issuer.
                        String[] document = tbl.Rows[row][27].ToString().Split(',');
                        docEnt.Serie = document[1];
                        docEnt.Number = document[2];
                        docEnt.IssueDate = DateTime.Parse(document[3]);
                        docEnt.Issued = document[4];
                        // Document is assigned only after all parts parse, so any failure keeps
                        // the empty DocumentEntity set earlier instead of a half-filled one.
                        employee.Document = docEnt;
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load document from " + path + "..." + err.Message);
                    }
                    try
                    {
                        String[] delim = new String[1];
                        delim[0] = "\n";
                        // Column 31 holds one course per line; empty lines are dropped, so an
                        // empty cell produces no SkillImprovement entries.
                        String[] splited = tbl.Rows[row][31].ToString().Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        if (splited.Length > 0)
                        {
                            foreach (var split in splited)
                            {
                                Data.SkillImprovement skill = new SkillImprovement();
                                String[] delim1 = new String[1];
                                delim1[0] = "\t";
                                // Each line is split on tabs with empty fields kept, so field
                                // positions stay fixed: 1 is a date whose year is kept, 5 is the
                                // diploma number, 6 is the issue date.
                                String[] splited1 = split.Split(delim1, StringSplitOptions.None);
                                skill.Year = DateTime.Parse(splited1[1]).Year;
                                skill.DiplomaNumber = splited1[5];
                                skill.IssueDate = DateTime.Parse(splited1[6]);
                                // An entry is added only after all three fields parse. A bad line
                                // stops the loop, so lines before it are kept and lines after it
                                // are lost.
                                employee.EmployeeSkillImprovement.Add(skill);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load skill improvment from " + path + "..." + err.Message);
                    }
                    try
                    {
                        String[] delim = new String[1];
                        delim[0] = "\n";
                        // Column 41 holds one diploma per line, in the same tab-separated layout.
                        String[] splited = tbl.Rows[row][41].ToString().Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        if (splited.Length > 0)
                        {
                            foreach (var split in splited)
                            {
                                String[] delim1 = new String[1];
                                delim1[0] = "\t";
                                String[] splited1 = split.Split(delim1, StringSplitOptions.None);
                                // Only lines with exactly eight tab fields are used; any other
                                // line is skipped silently.
                                if (splited1.Length == 8)
                                {
                                    Data.DiplomaEducation diploma = new DiplomaEducation();
                                    // The diploma is added before its fields are set. If parsing
                                    // field 2 as a decimal fails, a diploma with series and number
                                    // but no graduation date stays in the list, and later lines
                                    // are not read.
                                    employee.EmployeeSpecialities.Add(diploma);
                                    diploma.DiplomaSerie = splited1[1];
                                    diploma.DiplomaNumber = splited1[7];
                                    diploma.GraduationDate = decimal.Parse(splited1[2]);
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load diploma education from " + path + "..." + err.Message);
                    }
                    // Every row that passes the loop condition produces an employee, even if every
                    // field block failed.
                    employeeList.Add(employee);
                    row++;
                }
                String[] spath = path.Split('\\', '/');
                // Output naming is the same as in LoadScenarioOne: the source file name plus
                // ".dat" in the Import folder.
                String datpath = spath[spath.Length - 1] + ".dat";
                Serialization.SystemAdapter.ListBinarySerialize<Employee>(employeeList, dirpath + datpath);
                return employeeList.Count;
            }
            catch (Exception err)
            {
                SystemLoggin.Write("Failed to load external data source..." + err.Message);
                // On failure the connection is disposed before returning -1.
                if (cn != null) cn.Dispose();
                return -1;
            }
        }
        /// <summary>
        /// Какойто сценарий
        /// </summary>
        public static Int32 LoadScenarioThree(String path)
        {
            String dirpath = SystemVariables.CommonApplicationDataFolder + "Import\\";
            //Если не существует директории для импорта данных, то создаем её
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }
            // Same contract as the other scenarios: returns the count written, or -1 on failure.
            List<Employee> employeeList = new List<Employee>();
            OleDbConnection cn = null;
            try
            {
                cn = new OleDbConnection();
                // HDR = Yes makes the first sheet row the column names, so fields below are read
                // by header text, and every following row is data.
                cn.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source = '" + path + "'; Extended Properties = 'Excel 8.0; HDR = Yes; IMEX = 1'";
                String sql = "SELECT * FROM [Лист1$]";
                cn.Open();
                OleDbCommand cm = new OleDbCommand(sql, cn);
                OleDbDataAdapter ad = new OleDbDataAdapter(cm);
                DataSet st = new DataSet();
                ad.Fill(st, "xlTable");
                ad.FillSchema(st, SchemaType.Source, "xlTable");
                cn.Close();
                DataTable tbl = st.Tables["xlTable"];

                // Unlike LoadScenarioTwo, there is no stop condition; every data row, including
                // blank trailing rows the provider returns, becomes an employee.
                for (Int32 row = 0; row < tbl.Rows.Count; row++)
                {
                    RenlaRix.Users.User user = SystemVariables.MainForm.CurrentUser;
                    Employee employee = new Employee();
                    employee.ID = Guid.NewGuid();
                    employee.ChangeTime = DateTime.Now;
                    employee.UZ = user.UZ;
                    employee.Region = user.Terr;
                    employee.IsRealPerson = true;
                    DocumentEntity doc = new DocumentEntity();
                    employee.Document = doc;
                    employee.Addresses = new List<AddressEntity>();
                    if (employee.EmployeeSpecialities == null || employee.EmployeeSpecialities.Count == 0)
                    {
                        List<Data.DiplomaEducation> listAdd = new List<DiplomaEducation>();
                        employee.EmployeeSpecialities = listAdd;
                    }
                    if (employee.EmployeePostGraduateEducation == null || employee.EmployeePostGraduateEducation.Count == 0)
                    {
                        List<Data.PostGraduateEducation> listAdd = new List<PostGraduateEducation>();
                        employee.EmployeePostGraduateEducation = listAdd;
                    }
                    if (employee.EmployeeSertificateEducation == null || employee.EmployeeSertificateEducation.Count == 0)
                    {
                        List<Data.SertificateEducation> listAdd = new List<SertificateEducation>();
                        employee.EmployeeSertificateEducation = listAdd;
                    }
                    if (employee.EmployeeSkillImprovement == null || employee.EmployeeSkillImprovement.Count == 0)
                    {
                        List<Data.SkillImprovement> listAdd = new List<SkillImprovement>();
                        employee.EmployeeSkillImprovement = listAdd;
                    }
                    if (employee.EmployeeRetrainment == null || employee.EmployeeRetrainment.Count == 0)
                    {
                        List<Data.Retrainment> listAdd = new List<Retrainment>();
                        employee.EmployeeRetrainment = listAdd;
                    }
                    if (employee.EmployeeQualification == null || employee.EmployeeQualification.Count == 0)
                    {
                        List<Data.Qualification> listAdd = new List<Qualification>();
                        employee.EmployeeQualification = listAdd;
                    }
                    if (employee.EmployeeRecords == null || employee.EmployeeRecords.Count == 0)
                    {
                        List<Data.CardRecord> listAdd = new List<CardRecord>();
                        employee.EmployeeRecords = listAdd;
                    }
                    try
                    {
                        // A header missing from the sheet makes the indexer throw; it is caught
                        // here, logged, and the field is left as the constructor set it.
                        employee.Surname = tbl.Rows[row]["Фамилия"].ToString();
                        employee.Name = tbl.Rows[row]["Имя"].ToString();
                        employee.Patroname = tbl.Rows[row]["Отчество"].ToString();

                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load FIO from " + path + "..." + err.Message);
                    }
                    try
                    {
                        DateTime birthdate = DateTime.Parse(tbl.Rows[row]["Дата рожд#"].ToString());
                        employee.Birthdate = birthdate;
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load birthdate from " + path + "..." + err.Message);
                    }

                    try
                    {
                        // Apostrophes are removed because the sheet may carry them as a text
                        // marker in front of the value.
                        employee.SNILS = tbl.Rows[row]["СНИЛС"].ToString().Replace("'", "");
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load SNILS from " + path + "..." + err.Message);
                    }
                    try
                    {
                        // Only the exact value "М" gives Male; any other value, including an empty
                        // cell, gives Female.
                        employee.Sex = (tbl.Rows[row]["Пол"].ToString() == "М") ? SexEnum.Male : SexEnum.Female;
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load sex from " + path + "..." + err.Message);
                    }
                    #region Card record
                    try
                    {
                        Data.CardRecord record = new Data.CardRecord();
                        // The card record is added before its fields are parsed, so a failure
                        // partway leaves a record holding only the fields that were set before the
                        // error.
                        employee.EmployeeRecords.Add(record);
                        record.DateBegin = DateTime.Parse(tbl.Rows[row]["Дата приёма"].ToString());
                        record.OrderIn = tbl.Rows[row]["№ приказа о приёме"].ToString().Replace("'", "");
                        String recordPost = tbl.Rows[row]["Должность"].ToString();
                        // The post name is looked up in the main form's post dictionary; when
                        // there is no match, RecordPost stays unset.
                        if (Data.Converter.GetElementByName<RenlaRix.Dictionaries.Post>(SystemVariables.MainForm.PostList, recordPost) != null)
                        {
                            record.RecordPost = Data.Converter.GetElementByName<RenlaRix.Dictionaries.Post>(SystemVariables.MainForm.PostList, recordPost);
                        }
                        String recordSubdivision = tbl.Rows[row]["Подразделение"].ToString();
                        // Subdivision is resolved the same way against the subdivision dictionary;
                        // an unmatched name leaves it unset.
                        if (Data.Converter.GetElementByName<RenlaRix.Dictionaries.Subdivision>(SystemVariables.MainForm.SubdivisionList, recordSubdivision) != null)
                        {
                            record.RecordSubdivision = Data.Converter.GetElementByName<RenlaRix.Dictionaries.Subdivision>(SystemVariables.MainForm.SubdivisionList, recordSubdivision);
                        }
                        // The rate must be a whole number after apostrophes are removed, and it is
                        // stored multiplied by 100; for example "'1" becomes 100. A value such as
                        // "0.5" fails Int32.Parse and leaves Wage unset.
                        Int32 wage = Int32.Parse(tbl.Rows[row]["Ставка"].ToString().Replace("'", "")) * 100;
                        record.Wage = wage;
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load card record from " + path + "..." + err.Message);
                    }
                    #endregion

                    #region Sertificate
                    try
                    {
                        Data.SertificateEducation sertificate = new SertificateEducation();
                        // The certificate is added before parsing, so an unreadable issue date
                        // leaves an empty certificate in the list and skips the speciality lookup.
                        employee.EmployeeSertificateEducation.Add(sertificate);
                        sertificate.IssueDate = DateTime.Parse(tbl.Rows[row]["Дата выд#серт#"].ToString());

                        // The speciality name is matched against the certificate speciality
                        // dictionary; when there is no match, EducationSpeciality stays null.
                        String sertificateSpeciality = tbl.Rows[row]["Специальность"].ToString();
                        if (Data.Converter.GetElementByName<RenlaRix.Dictionaries.SertificateSpeciality>(SystemVariables.MainForm.SertificateSpecialityList, sertificateSpeciality) != null)
                        {
                            sertificate.EducationSpeciality = Data.Converter.GetElementByName<RenlaRix.Dictionaries.SertificateSpeciality>(SystemVariables.MainForm.SertificateSpecialityList, sertificateSpeciality);
                        }
                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load Sertificate from " + path + "..." + err.Message);
                    }
                    #endregion
                    #region Category
                    try
                    {
                        Data.Qualification qualification = new Qualification();
                        // A qualification is added for every row, even when its category code
                        // matches nothing.
                        employee.EmployeeQualification.Add(qualification);
                        Int32 year = DateTime.Now.Year;
                        // The year stays the current year when the cell is empty or not a number.
                        if (!Int32.TryParse(tbl.Rows[row]["Год присв#катег#"].ToString().Replace("'", ""), out year))
                            year = DateTime.Now.Year;
                        qualification.Year = year;
                        // The qualification reuses the same "Специальность" column and dictionary
                        // as the certificate above.
                        String qualificationSpeciality = tbl.Rows[row]["Специальность"].ToString();
                        if (Data.Converter.GetElementByName<RenlaRix.Dictionaries.SertificateSpeciality>(SystemVariables.MainForm.SertificateSpecialityList, qualificationSpeciality) != null)
                        {
                            qualification.Speciality = Data.Converter.GetElementByName<RenlaRix.Dictionaries.SertificateSpeciality>(SystemVariables.MainForm.SertificateSpecialityList, qualificationSpeciality);
                        }

                        // The category code is compared as text. "3" maps to list index 2, "1" to
                        // index 1 and "2" to index 0, so the order of QualificationCategoryList
                        // decides the result. Any other code leaves Category unset.
                        String qCategory = tbl.Rows[row]["Код категории"].ToString();
                        if (qCategory == "3")
                        {
                            qualification.Category = SystemVariables.MainForm.QualificationCategoryList[2];
                        }
                        else if (qCategory == "1")
                        {
                            qualification.Category = SystemVariables.MainForm.QualificationCategoryList[1];
                        }
                        else if (qCategory == "2")
                        {
                            qualification.Category = SystemVariables.MainForm.QualificationCategoryList[0];
                        }

                    }
                    catch (Exception err)
                    {
                        SystemLoggin.Write("Failed to load Category from " + path + "..." + err.Message);
                    }
                    #endregion
                    // Each row is added whatever its field blocks did, so the returned count
                    // equals the table's row count.
                    employeeList.Add(employee);
                }
                String[] spath = path.Split('\\', '/');
                String datpath = spath[spath.Length - 1] + ".dat";
                // The output file name is built the same way as in the other scenarios.
                Serialization.SystemAdapter.ListBinarySerialize<Employee>(employeeList, dirpath + datpath);
                return employeeList.Count;
            }
            catch (Exception err)
            {
                SystemLoggin.Write("Failed to load external data source..." + err.Message);
                // On failure the connection is disposed before returning -1.
                if (cn != null) cn.Dispose();
                return -1;
            }
        }
    }
}
