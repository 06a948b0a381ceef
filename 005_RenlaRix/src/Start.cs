/*
 * Exports a list of objects to an Excel workbook by reflection, and starts the desktop
 * application. ExcellHelper looks at each property's BarCode and ExcelName attributes. MergeX
 * measures how many columns a type spans, and BuildHeader writes nested header rows with merged
 * parent cells. BuildBody writes nested objects and lists and reports back the column and row
 * where it stopped, so ListExcelSerialize can place the next property and the next item. The
 * workbook fields are shared by all these methods, so ListExcelSerialize must set them before the
 * others run. Program shows the login form, loads the reference lists into static fields through a
 * loader dialog, and then runs the main form, and SetupMainForm hands those lists to a main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RenlaRix.Html;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using RenlaRix.Excel;

namespace RenlaRix
{
    /// <summary>
    /// All state is static, and each call of ListExcelSerialize replaces app, book and sheet before
    /// BuildHeader and BuildBody write through them.
    /// </summary>
    public static class ExcellHelper
    {
        /// <summary>
        /// Created anew for each export and asked to quit in the finally block of
        /// ListExcelSerialize.
        /// </summary>
        private static global::RenlaRix.Excel.Application app;
        private static global::RenlaRix.Excel.Workbook book;
        /// <summary>
        /// The first worksheet of the new workbook, and the target of every cell write in this
        /// class.
        /// </summary>
        private static global::RenlaRix.Excel.Worksheet sheet;
        /// <summary>
        /// Counts the items written so far; its parity picks the fill color of each item's rows.
        /// </summary>
        private static int ticker;
        /// <summary>
        /// Fill color index for the rows of the current item: 15 when ticker is even, 37 when it is
        /// odd.
        /// </summary>
        private static int ColorIndex;
        /// <summary>
        /// Index of the last header column, set after the header pass; it bounds the width of each
        /// colored region.
        /// </summary>
        private static int length;

        /// <returns>false when the export failed (the cause is in the log)</returns>
        public static bool ListExcelSerialize<T>(List<T> list, string path)
        {
            // The inner catch handles every Exception and returns false, so this finally runs
            // after both the success and the failure return.
            try
            {
                try
                {
                    app = new global::RenlaRix.Excel.Application();
                    book = app.Workbooks.Add();
                    sheet = book.Worksheets.get_Worksheet(1);
                    // x is the column and y the row, as the code uses them, so the header starts
                    // at cell (0, 0).
                    int x = 0;
                    int y = 0;
                    #region генерация струтуры
                    // Only properties that carry both BarCode and ExcelName become columns, and
                    // they appear in the order GetProperties returns them.
                    foreach (System.Reflection.PropertyInfo item in typeof(T).GetProperties())
                    {
                        BarCode bc = (BarCode)Attribute.GetCustomAttribute(item, typeof(BarCode));
                        ExcelName en = (ExcelName)Attribute.GetCustomAttribute(item, typeof(ExcelName));
                        if (bc != null && en != null)
                        {
                            // Value and Link properties each take exactly one column and one
                            // header cell in row 0.
                            if (bc.Type == ElementType.Value || bc.Type == ElementType.Link)
                            {
                                sheet.Cells.Cell(x, y).Value2 = en.Name;
                                x++;
                            }
                            else if (bc.Type == ElementType.Class)
                            {
                                // A Class property spans as many columns as its type has leaf
                                // columns. For example, a nested type with two Value properties
                                // and one Link gives z = x + 3, so columns x to x + 2 are merged
                                // in row 0 and the three nested names go into row 1.
                                int z = x + MergeX(item.PropertyType);
                                sheet.Cells.Region(x, y, z - 1, y).Merge();
                                sheet.Cells.Cell(x, y).Value2 = en.Name;
                                BuildHeader(x, y + 1, item.PropertyType);
                                x = z;
                            }
                            else
                            {
                                // Any other kind is treated as a generic list. The header is built
                                // from the element type given by the first generic argument, so
                                // the list spans the element's column count rather than one column
                                // per element.
                                int z = x + MergeX(item.PropertyType.GetGenericArguments()[0]);
                                sheet.Cells.Region(x, y, z - 1, y).Merge();
                                sheet.Cells.Cell(x, y).Value2 = en.Name;
                                BuildHeader(x, y + 1, item.PropertyType.GetGenericArguments()[0]);
                                x = z;
                            }
                        }
                    }
                    #endregion
                    //длинна гор. списка
                    length = x - 1;
                    //счетчик строки
                    y = 2;
                    // At this point length is the last header column index (three columns give 2),
                    // and item rows begin at row 2, just under the top header row and one row of
                    // nested headers.
                    int tY = y;
                    // Starts at zero so the first item gets color 15 and the colors alternate from
                    // there.
                    ticker = 0;
                    // Each item occupies rows y to tY - 1, and the next item starts at tY.
                    foreach (T item in list)
                    {
                        x = 0;
                        // tY starts one row below y, so every item takes at least one row, even
                        // when all its lists are empty.
                        tY = y + 1;
                        if (ticker % 2 == 0)
                        {
                            ColorIndex = 15;
                        }
                        else
                        {
                            ColorIndex = 37;
                        }
                        // The same property walk as the header pass, in the same order, keeps each
                        // value under its header column.
                        foreach (System.Reflection.PropertyInfo property in typeof(T).GetProperties())
                        {
                            BarCode bc = (BarCode)Attribute.GetCustomAttribute(property, typeof(BarCode));
                            ExcelName en = (ExcelName)Attribute.GetCustomAttribute(property, typeof(ExcelName));
                            if (bc != null && en != null)
                            {
                                if (bc.Type == ElementType.Value)
                                {
                                    // A null value leaves the cell empty, but x still advances so
                                    // the later columns stay aligned.
                                    if (property.GetValue(item, null) != null)
                                    {
                                        // The text format "@" is set before the value is written,
                                        // so Excel stores the string as text instead of converting
                                        // it to a number or date.
                                        sheet.Cells.Cell(x, y).NumberFormat = "@";   //cell in text format
                                        sheet.Cells.Cell(x, y).Value2 = property.GetValue(item, null).ToString();//cell
                                    }
                                    x++;
                                }
                                else if (bc.Type == ElementType.Link)
                                {
                                    // A Link cell shows the Name property of the referenced
                                    // object. An object without a Name property, or with a null
                                    // Name, throws here, and the export ends in the catch block
                                    // with false.
                                    object obj = property.GetValue(item, null);
                                    if (obj != null)
                                    {
                                        System.Reflection.PropertyInfo _itemName = obj.GetType().GetProperty("Name");
                                        sheet.Cells.Cell(x, y).NumberFormat = "@";   //cell in text format
                                        sheet.Cells.Cell(x, y).Value2 = _itemName.GetValue(obj, null).ToString();//cell
                                    }
                                    x++;
                                }
                                else
                                {
                                    int tX; //отсупы таблицы исправление позиционирования списков
                                    int _tY;
                                    // BuildBody returns the column after the nested block and the
                                    // row where it stopped. For a list of 3 elements starting at y
                                    // = 2, _tY is 5 and tY becomes max(5, 3) = 5, so the item
                                    // spans rows 2 to 4.
                                    BuildBody(x, y, out tX, out _tY, property, property.GetValue(item, null));
                                    x = tX;
                                    // Keeping the maximum lets the tallest nested list in the item
                                    // decide where the next item starts.
                                    tY = (_tY > tY) ? _tY : tY;
                                }
                            }
                        }
                        //установка цветовых схем
                        sheet.Cells.Region(0, y, length, tY - 1).NumberFormat = "@";   //cell in text format 
                        // Colors the full header width, columns 0 to length, across every row of
                        // the item, including cells left empty by nulls or shorter lists.
                        sheet.Cells.Region(0, y, length, tY - 1).Interior.Pattern = XlPattern.xlPatternSolid;
                        sheet.Cells.Region(0, y, length, tY - 1).Interior.ColorIndex = ColorIndex;
                        // The next item starts right below the tallest part of this one.
                        ticker++;
                        y = tY;
                    }
                    // The workbook is saved to path, and it is closed only if SaveAs did not
                    // throw.
                    book.SaveAs(path);
                    book.Close();
                    return true;
                }
                catch (Exception _x)
                {
                    // The exception message goes to the log, and the caller only sees false.
                    Logging.SystemLoggin.Write("Failed to export data to excel..." + _x.Message);
                    return false;
                }
            }
            finally
            {
                // Runs after a success and after a logged failure alike, so the Excel instance is
                // asked to quit in both cases.
                if (app != null)
                {
                    app.Quit();
                }
            }
        }

        /// <summary>
        /// Writes one Class or list property value starting at column _x and row _y. It returns the
        /// first free column in _x_new and the row where writing ended in _y_new. _i must carry a
        /// BarCode, and any BarCode type other than Class is handled as a list.
        /// </summary>
        public static void BuildBody(int _x, int _y, out int _x_new, out int _y_new, System.Reflection.PropertyInfo _i, object item)
        {
            // Both outputs start at the inputs, so a null class value or an empty list leaves the
            // row unchanged for the caller.
            _x_new = _x;
            _y_new = _y;
            BarCode bc = (BarCode)Attribute.GetCustomAttribute(_i, typeof(BarCode));
            if (bc.Type == ElementType.Class)
            {
                Type t = _i.PropertyType;
                System.Reflection.PropertyInfo[] p = t.GetProperties();
                // A missing object still reserves its full width, so the properties after it stay
                // under their headers. The empty property array then skips the loop.
                if (item == null)
                {
                    //отступ на ширину объекта, при его отсутствии
                    _x_new = _x_new + MergeX(t);
                    p = new System.Reflection.PropertyInfo[0];
                }
                // Value and Link are written as in ListExcelSerialize. A nested class or list
                // recurses, and its returned row replaces _y_new, so later properties of this
                // object are written on the row where the nested part ended.
                foreach (System.Reflection.PropertyInfo property in p)
                {
                    BarCode _bc = (BarCode)Attribute.GetCustomAttribute(property, typeof(BarCode));
                    ExcelName en = (ExcelName)Attribute.GetCustomAttribute(property, typeof(ExcelName));
                    if (_bc != null && en != null)
                    {
                        if (_bc.Type == ElementType.Value)
                        {
                            if (property.GetValue(item, null) != null)
                            {
                                sheet.Cells.Cell(_x_new, _y_new).NumberFormat = "@";   //cell in text format
                                sheet.Cells.Cell(_x_new, _y_new).Value2 = property.GetValue(item, null).ToString();//cell
                            }
                            _x_new = _x_new + 1;
                        }
                        else if (_bc.Type == ElementType.Link)
                        {
                            object obj = property.GetValue(item, null);
                            if (obj != null)
                            {
                                System.Reflection.PropertyInfo _itemName = obj.GetType().GetProperty("Name");
                                sheet.Cells.Cell(_x_new, _y_new).NumberFormat = "@";   //cell in text format
                                sheet.Cells.Cell(_x_new, _y_new).Value2 = _itemName.GetValue(obj, null).ToString();//cell
                            }
                            _x_new = _x_new + 1;
                        }
                        else
                        {
                            int _tx;
                            int _ty;
                            BuildBody(_x_new, _y_new, out _tx, out _ty, property, property.GetValue(item, null));
                            _x_new = _tx;
                            _y_new = _ty;
                        }
                    }
                }
            }
            else
            {
                // The element type comes from the first generic argument, and the value itself is
                // read through IList.
                Type t = _i.PropertyType.GetGenericArguments()[0];
                System.Reflection.PropertyInfo[] p = t.GetProperties();
                System.Collections.IList _c = (System.Collections.IList)item;
                // A null or empty list reserves its width the same way. The ?? below makes the
                // loop run zero times, so _y_new stays _y.
                if (_c == null || _c.Count == 0)
                {
                    //delta, фиктивный тип для области отступа, при отсутствие списка
                    _x_new = _x_new + MergeX(t);
                }

                // Each element gets its own row, or more rows if it holds nested lists.
                foreach (var _item in _c ?? new object[0])
                {
                    //выходим на стартовую позицию (горизонталь)
                    _x_new = _x;
                    // Resetting _x_new to _x before each element lines every element up in the
                    // same columns. After the last element, _x_new is _x plus the element width,
                    // and _y_new has moved down one row per element (3 elements from row 2 end at
                    // row 5).
                    foreach (System.Reflection.PropertyInfo property in p)
                    {
                        BarCode _bc = (BarCode)Attribute.GetCustomAttribute(property, typeof(BarCode));
                        ExcelName en = (ExcelName)Attribute.GetCustomAttribute(property, typeof(ExcelName));
                        if (_bc != null && en != null)
                        {
                            if (_bc.Type == ElementType.Value)
                            {
                                if (property.GetValue(_item, null) != null)
                                {
                                    sheet.Cells.Cell(_x_new, _y_new).NumberFormat = "@";   //cell in text format
                                    sheet.Cells.Cell(_x_new, _y_new).Value2 = property.GetValue(_item, null).ToString();//cell
                                }
                                _x_new = _x_new + 1;
                            }
                            else if (_bc.Type == ElementType.Link)
                            {
                                object obj = property.GetValue(_item, null);
                                if (obj != null)
                                {
                                    System.Reflection.PropertyInfo _itemName = obj.GetType().GetProperty("Name");
                                    sheet.Cells.Cell(_x_new, _y_new).NumberFormat = "@";   //cell in text format
                                    sheet.Cells.Cell(_x_new, _y_new).Value2 = _itemName.GetValue(obj, null).ToString();//cell
                                }
                                _x_new = _x_new + 1;
                            }
                            else
                            {
                                int _tx;
                                int _ty;
                                // A nested class or list inside an element is written at the
                                // current column and row, and its end row becomes this element's
                                // row before the row increment.
                                BuildBody(_x_new, _y_new, out _tx, out _ty, property, property.GetValue(_item, null));
                                _x_new = _tx;
                                _y_new = _ty;
                            }
                        }
                    }
                    //след. строка
                    _y_new++;
                }
            }
        }

        /// <summary>
        /// Writes the names of the attributed properties of _i from column _x along row _y. For
        /// each nested class or list it recurses one row lower and merges the parent name across
        /// the child's width. Unlike BuildBody, it reports nothing back.
        /// </summary>
        private static void BuildHeader(int _x, int _y, Type _i)
        {
            int x = _x;
            int y = _y;
            #region генерация струтуры
            foreach (System.Reflection.PropertyInfo item in _i.GetProperties())
            {
                BarCode bc = (BarCode)Attribute.GetCustomAttribute(item, typeof(BarCode));
                ExcelName en = (ExcelName)Attribute.GetCustomAttribute(item, typeof(ExcelName));
                if (bc != null && en != null)
                {
                    if (bc.Type == ElementType.Value || bc.Type == ElementType.Link)
                    {
                        sheet.Cells.Cell(x, y).Value2 = en.Name;
                        x++;
                    }
                    else if (bc.Type == ElementType.Class)
                    {
                        sheet.Cells.Cell(x, y).Value2 = en.Name;
                        // For example, with x = 4 and a nested type of two columns, z = 6, columns
                        // 4 and 5 are merged in this row, and the nested names go to columns 4 and
                        // 5 one row lower.
                        int z = x + MergeX(item.PropertyType);
                        sheet.Cells.Region(x, y, z - 1, y).Merge();
                        BuildHeader(x, y + 1, item.PropertyType);
                        x = z;
                    }
                    else
                    {
                        sheet.Cells.Cell(x, y).Value2 = en.Name;
                        int z = x + MergeX(item.PropertyType.GetGenericArguments()[0]);
                        sheet.Cells.Region(x, y, z - 1, y).Merge();
                        BuildHeader(x, y + 1, item.PropertyType.GetGenericArguments()[0]);
                        x = z;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Counts the leaf columns of a type: 1 for each attributed Value or Link, plus the
        /// recursive count of each nested class or list element type. A type with one Value, one
        /// Link and a class of two Values gives 4, and a type with no attributed properties gives
        /// 0.
        /// </summary>
        private static int MergeX(Type _i)
        {
            int x = 0;
            foreach (System.Reflection.PropertyInfo item in _i.GetProperties())
            {
                BarCode bc = (BarCode)Attribute.GetCustomAttribute(item, typeof(BarCode));
                ExcelName en = (ExcelName)Attribute.GetCustomAttribute(item, typeof(ExcelName));
                if (bc != null && en != null)
                {
                    if (bc.Type == ElementType.Value || bc.Type == ElementType.Link)
                    {
                        x++;
                    }
                    else if (bc.Type == ElementType.Class)
                    {
                        x = x + MergeX(item.PropertyType);
                    }
                    else
                    {
                        x = x + MergeX(item.PropertyType.GetGenericArguments()[0]);
                    }
                }
            }
            return x;
        }
    }

    /// <summary>
    /// Entry point of the application, and holder of the reference lists loaded before the main
    /// form opens.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// These lists are filled through out parameters in LoadDictionaries and read by
        /// SetupMainForm. They stay null until the loader has run.
        /// </summary>
        private static List<SkipPaymentReason> m_SkipPaymentReasonList;
        public static List<MedicalCondition> m_MedicalConditionList;
        public static List<MedicalCare> m_MedicalCareList;
        public static List<Level> m_LevelList;
        public static List<Nomenclature> m_NomenclatureList;
        public static List<OrganisationType> m_OrganisationTypeList;
        public static List<Subdivision> m_SubdivisionList;
        public static List<RecordTypeIn> m_RecordTypeInList;
        public static List<RecordTypeOut> m_RecordTypeOutList;
        public static List<Military> m_MilitaryList;
        public static List<Regime> m_RegimeList;
        public static List<Position> m_PositionList;
        public static List<PositionType> m_PositionTypeList;
        public static List<Post> m_PostList;
        public static List<AcademicDegree> m_AcademicDegreeList;
        public static List<DocumentType> m_DocumentTypeList;
        public static List<EducationInstitution> m_EducationInstitutionList;
        public static List<EducationType> m_EducationTypeList;
        public static List<EthnicGroup> m_EthnicGroupList;
        public static List<KLADR> m_KLADRList;
        public static List<Marriage> m_MarriageList;
        public static List<PostGraduationEducationType> m_PostGraduationEducationTypeList;
        public static List<QualificationCategory> m_QualificationCategoryList;
        public static List<RegistrationType> m_RegistrationTypeList;
        public static List<SertificateSpeciality> m_SertificateSpecialityList;
        public static List<Сitizenship> m_СitizenshipList;
        public static List<Speciality> m_SpecialityList;
        public static List<Territory> m_TerritoryList;

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //initialize the application
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must be called before the first window is created, otherwise it throws
            // InvalidOperationException.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            //Auth
            Form_Auth _formAuth = new Form_Auth();
            // If the login form reports a failed initialization, an error box is shown, the form
            // is disposed, and Main returns.
            if (_formAuth.Initialize)
            {
                // Run blocks until the login form closes. Only after that does Passed say whether
                // the login succeeded. If it did not, Main returns without any message.
                System.Windows.Forms.Application.Run(_formAuth);
                if (_formAuth.Passed)
                {
                    // LoadDictionaries is handed to Form_Loader as a DelegateLoad. ShowDialog
                    // blocks until the loader closes, which comes before the main form is
                    // constructed.
                    DelegateLoad dl = new DelegateLoad(LoadDictionaries);
                    Form_Loader fl = new Form_Loader(dl);
                    fl.ShowDialog();
                    // The main form receives the user from the login form.
                    Main _mainForm = new Main(_formAuth.NetUser);
                    if (_mainForm.Initialize)
                    {
                        // The handler is attached only once the main form has initialized, just
                        // before its message loop starts.
                        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);
                        System.Windows.Forms.Application.Run(_mainForm);
                    }
                    else
                    {
                        // The message reads "Initialization error", with the title "Error".
                        MessageBox.Show("Ошибка инициализации", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _mainForm.Dispose();
                    }
                }
            }
            else
            {
                MessageBox.Show("Ошибка инициализации", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _formAuth.Dispose();
            }
        }
        /// <summary>
        /// Shows a message telling the user the application hit a problem it cannot handle and
        /// asking them to contact technical support. It then logs the exception object and the
        /// IsTerminating flag.
        /// </summary>
        static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string _message;
            _message = "Возникла проблема с которой приложение не может справиться!" + "\n" + "Пожалуйста, обратитесь в службу технической поддержки.";
            MessageBox.Show(_message);
            Logging.SystemLoggin.Write("FatalError " + e.ExceptionObject + " Application Terminating" + e.IsTerminating);
        }

        /// <summary>
        /// Get data bases from application memory
        /// </summary>
        /// <param name="mainForm">Main application form</param>
        public static void SetupMainForm(Main mainForm)
        {
            // Only references are assigned, so the form and these static fields share the same
            // list objects, and changes made through either one are seen by both.
            mainForm.SkipPaymentReasonList = m_SkipPaymentReasonList; 
            mainForm.SkipPaymentReasonList = m_SkipPaymentReasonList;
            mainForm.MedicalConditionList = m_MedicalConditionList;
            mainForm.MedicalCareList = m_MedicalCareList;
            mainForm.LevelList = m_LevelList;
            mainForm.NomenclatureList = m_NomenclatureList;
            mainForm.OrganisationTypeList = m_OrganisationTypeList;
            mainForm.SubdivisionList = m_SubdivisionList;
            mainForm.RecordTypeInList = m_RecordTypeInList;
            mainForm.RecordTypeOutList = m_RecordTypeOutList;
            mainForm.MilitaryList = m_MilitaryList;
            mainForm.RegimeList = m_RegimeList;
            mainForm.PositionList = m_PositionList;
            mainForm.PositionTypeList = m_PositionTypeList;
            mainForm.PostList = m_PostList;
            mainForm.AcademicDegreeList = m_AcademicDegreeList;
            mainForm.DocumentTypeList = m_DocumentTypeList;
            mainForm.EducationInstitutionList = m_EducationInstitutionList;
            mainForm.EducationTypeList = m_EducationTypeList;
            mainForm.EthnicGroupList = m_EthnicGroupList;
            mainForm.KLADRList = m_KLADRList;
            mainForm.MarriageList = m_MarriageList;
            mainForm.PostGraduationEducationTypeList = m_PostGraduationEducationTypeList;
            mainForm.QualificationCategoryList = m_QualificationCategoryList;
            mainForm.RegistrationTypeList = m_RegistrationTypeList;
            mainForm.SertificateSpecialityList = m_SertificateSpecialityList;
            mainForm.СitizenshipList = m_СitizenshipList;
            mainForm.SpecialityList = m_SpecialityList;
            mainForm.TerritoryList = m_TerritoryList;
        }
        /// <summary>
        /// Get dictionaries from file and load into application memory
        /// </summary>
        /// <param name="worker">External activity indicator</param>
        /// <returns>successful data loading result</returns>
        private static bool LoadDictionaries(BackgroundWorker worker)
        {
            // &= on bool evaluates both sides, so every Load runs even after an earlier one has
            // failed, and t stays true only if all of them return true.
            bool t = true;
            // ReportProgress throws InvalidOperationException unless the worker has
            // WorkerReportsProgress enabled. The percentage rises in steps of 10 between groups of
            // loads.
            worker.ReportProgress(10);
            //Load OrganisationType
            t &= UserResources.Dictionaries.Load<OrganisationType>(out m_OrganisationTypeList, "RenlaRix.Dictionaries.organisationtype.xml");
            t &= UserResources.Dictionaries.Load<AcademicDegree>(out m_AcademicDegreeList, "RenlaRix.Dictionaries.academicdegree.xml");
            t &= UserResources.Dictionaries.Load<DocumentType>(out m_DocumentTypeList, "RenlaRix.Dictionaries.documtypes.xml");
            worker.ReportProgress(20);
            t &= UserResources.Dictionaries.Load<EducationInstitution>(out m_EducationInstitutionList, "RenlaRix.Dictionaries.educationinstitution.xml");
            t &= UserResources.Dictionaries.Load<EducationType>(out m_EducationTypeList, "RenlaRix.Dictionaries.educationtype.xml");
            t &= UserResources.Dictionaries.Load<EthnicGroup>(out m_EthnicGroupList, "RenlaRix.Dictionaries.ethnicgroups.xml");
            t &= UserResources.Dictionaries.Load<KLADR>(out m_KLADRList, "RenlaRix.Dictionaries.KLADR.xml");
            worker.ReportProgress(30);
            t &= UserResources.Dictionaries.Load<Marriage>(out m_MarriageList, "RenlaRix.Dictionaries.marriage.xml");
            t &= UserResources.Dictionaries.Load<PostGraduationEducationType>(out m_PostGraduationEducationTypeList, "RenlaRix.Dictionaries.posteducation.xml");
            t &= UserResources.Dictionaries.Load<QualificationCategory>(out m_QualificationCategoryList, "RenlaRix.Dictionaries.qualificationcategory.xml");
            t &= UserResources.Dictionaries.Load<RegistrationType>(out m_RegistrationTypeList, "RenlaRix.Dictionaries.registration.xml");
            worker.ReportProgress(40);
            t &= UserResources.Dictionaries.Load<Сitizenship>(out m_СitizenshipList, "RenlaRix.Dictionaries.citizenship.xml");
            t &= UserResources.Dictionaries.Load<SertificateSpeciality>(out m_SertificateSpecialityList, "RenlaRix.Dictionaries.sertificatespeciality.xml");
            worker.ReportProgress(50);
            t &= UserResources.Dictionaries.Load<Speciality>(out m_SpecialityList, "RenlaRix.Dictionaries.specialities.xml");
            t &= UserResources.Dictionaries.Load<Territory>(out m_TerritoryList, "RenlaRix.Dictionaries.territories.xml");
            t &= UserResources.Dictionaries.Load<Military>(out m_MilitaryList, "RenlaRix.Dictionaries.military.xml");
            worker.ReportProgress(60);
            t &= UserResources.Dictionaries.Load<Position>(out m_PositionList, "RenlaRix.Dictionaries.position.xml");
            t &= UserResources.Dictionaries.Load<PositionType>(out m_PositionTypeList, "RenlaRix.Dictionaries.positiontype.xml");
            t &= UserResources.Dictionaries.Load<Post>(out m_PostList, "RenlaRix.Dictionaries.post.xml");
            worker.ReportProgress(70);
            t &= UserResources.Dictionaries.Load<Regime>(out m_RegimeList, "RenlaRix.Dictionaries.regime.xml");
            t &= UserResources.Dictionaries.Load<RecordTypeIn>(out m_RecordTypeInList, "RenlaRix.Dictionaries.recordtypein.xml");
            worker.ReportProgress(80);
            t &= UserResources.Dictionaries.Load<RecordTypeOut>(out m_RecordTypeOutList, "RenlaRix.Dictionaries.recordtypeout.xml");
            t &= UserResources.Dictionaries.Load<Subdivision>(out m_SubdivisionList, "RenlaRix.Dictionaries.subdivision.xml");
            worker.ReportProgress(90);
            t &= UserResources.Dictionaries.Load<Level>(out m_LevelList, "RenlaRix.Dictionaries.level.xml");
            t &= UserResources.Dictionaries.Load<Nomenclature>(out m_NomenclatureList, "RenlaRix.Dictionaries.nomenclature.xml");
            worker.ReportProgress(100);
            t &= UserResources.Dictionaries.Load<MedicalCare>(out m_MedicalCareList, "RenlaRix.Dictionaries.medicalcare.xml");
            t &= UserResources.Dictionaries.Load<MedicalCondition>(out m_MedicalConditionList, "RenlaRix.Dictionaries.medicalcondition.xml");
            t &= UserResources.Dictionaries.Load<SkipPaymentReason>(out m_SkipPaymentReasonList, "RenlaRix.Dictionaries.skippaymentreason.xml");
            
            // false means at least one load failed, while the lists that did load stay assigned.
            return t;
        }
    }
}
