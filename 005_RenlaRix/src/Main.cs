/*
 * Shows the signed-in user's header, a read-only grid of employees read from saved import batches,
 * and a menu for import, reports, the staff card, data checks and the about box. The constructor
 * builds the grid columns and then loads the employees. Menu handlers act on the grid's current
 * row, or reload the whole list after an import. The public dictionary lists are not filled here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using RenlaRix.Drawing;
using RenlaRix.Errors;
using RenlaRix.Logging;
using RenlaRix.Serialization;
using RenlaRix.Users;

namespace RenlaRix
{
    /// <summary>
    /// Main window: header, employee list and menu
    /// </summary>
    public class Main : Form
    {
        private IContainer components;
        private MenuStrip menuStrip1;
        private Panel panelHeader;
        private DataGridView gridEmployees;
        private ToolTip toolTipHint;
        private OpenFileDialog openImportFile;

        #region Справочники
        /// <summary>
        /// None of these lists is assigned in this class; each stays null until other code sets it.
        /// </summary>
        public List<SkipPaymentReason> SkipPaymentReasonList { get; set; }
        public List<MedicalCondition> MedicalConditionList { get; set; }
        public List<MedicalCare> MedicalCareList { get; set; }
        public List<Level> LevelList { get; set; }
        public List<Nomenclature> NomenclatureList { get; set; }
        public List<OrganisationType> OrganisationTypeList { get; set; }
        public List<Subdivision> SubdivisionList { get; set; }
        public List<RecordTypeIn> RecordTypeInList { get; set; }
        public List<RecordTypeOut> RecordTypeOutList { get; set; }
        public List<Military> MilitaryList { get; set; }
        public List<Regime> RegimeList { get; set; }
        public List<Position> PositionList { get; set; }
        public List<PositionType> PositionTypeList { get; set; }
        public List<Post> PostList { get; set; }
        public List<AcademicDegree> AcademicDegreeList { get; set; }
        public List<DocumentType> DocumentTypeList { get; set; }
        public List<EducationInstitution> EducationInstitutionList { get; set; }
        public List<EducationType> EducationTypeList { get; set; }
        public List<EthnicGroup> EthnicGroupList { get; set; }
        public List<KLADR> KLADRList { get; set; }
        public List<Marriage> MarriageList { get; set; }
        public List<PostGraduationEducationType> PostGraduationEducationTypeList { get; set; }
        public List<QualificationCategory> QualificationCategoryList { get; set; }
        public List<RegistrationType> RegistrationTypeList { get; set; }
        public List<SertificateSpeciality> SertificateSpecialityList { get; set; }
        public List<Сitizenship> СitizenshipList { get; set; }
        public List<Speciality> SpecialityList { get; set; }
        public List<Territory> TerritoryList { get; set; }
        #endregion

        public User CurrentUser { get; set; }
        public List<Employee> EmployeeList { get; set; }
        public List<StaffEntry> StaffEntryList { get; set; }
        /// <summary>
        /// False when building columns or loading employees threw in the constructor. The window is
        /// still created, so the caller has to check this flag.
        /// </summary>
        public bool Initialize { get; set; }

        public Main(User user)
        {
            InitializeComponent();
            CurrentUser = user;
            SystemVariables.MainForm = this;
            Program.SetupMainForm(this);
            StaffEntryList = new List<StaffEntry>();
            try
            {
                BuildColumns();
                LoadEmployees();
                Initialize = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; only the Initialize flag reports the
                // failure.
                SystemLoggin.Write("Failed to initialize main form..." + ex);
                Initialize = false;
            }
        }

        /// <summary>
        /// Reads every imported batch (Import\*.dat) into EmployeeList and shows it
        /// </summary>
        public void LoadEmployees()
        {
            // A fresh list is built on each call; when the Import folder is missing, the grid ends
            // up bound to an empty list.
            List<Employee> employees = new List<Employee>();
            string dirpath = SystemVariables.CommonApplicationDataFolder + "Import";
            if (Directory.Exists(dirpath))
            {
                foreach (string file in Directory.GetFiles(dirpath, "*.dat"))
                {
                    List<Employee> batch;
                    // Each *.dat file holds one batch, and its employees are appended in the order
                    // Directory.GetFiles returns the files. Nothing here catches exceptions, so an
                    // exception from any file ends the whole load.
                    SystemAdapter.ListBinaryDeserialize<Employee>(out batch, file);
                    employees.AddRange(batch);
                }
            }
            EmployeeList = employees;
            // Cleared first so the grid drops the old list before binding the new one. A List
            // raises no change events, so new data only shows through a rebind like this.
            gridEmployees.DataSource = null;
            gridEmployees.DataSource = EmployeeList;
        }

        /// <summary>
        /// The status icon, then the columns chosen in the registry
        /// </summary>
        private void BuildColumns()
        {
            // Turned off so only the columns added here appear. Column 0 is the status image,
            // which gridEmployees_CellMouseEnter relies on.
            gridEmployees.AutoGenerateColumns = false;
            DataGridViewImageColumn hint = new DataGridViewImageColumn();
            hint.DataPropertyName = "ImageHint";
            hint.HeaderText = "";
            hint.Width = 24;
            gridEmployees.Columns.Add(hint);

            MyRegistry.Handler handler = new MyRegistry.Handler();
            // The registry value "columns" holds property names separated by '#'. For example,
            // "A#B#" yields two columns, because the trailing empty piece is skipped. Each name
            // becomes a column's DataPropertyName, and its header text comes from
            // handler.Mappings.
            foreach (string column in handler.GetValue("columns").Split('#'))
            {
                if (column.Length == 0)
                    continue;
                DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
                c.DataPropertyName = column;
                c.HeaderText = handler.Mappings[column];
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridEmployees.Columns.Add(c);
            }
        }

        private Employee SelectedEmployee
        {
            // Null when the grid has no current row or the bound item is not an Employee; the menu
            // handlers then just return.
            get { return gridEmployees.CurrentRow == null ? null : gridEmployees.CurrentRow.DataBoundItem as Employee; }
        }

        private void gridEmployees_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only the image column of a data row shows a hint. RowIndex -1 is the header row, and
            // entering any other cell hides a tooltip left open.
            Employee emp = e.ColumnIndex == 0 && e.RowIndex >= 0 ? gridEmployees.Rows[e.RowIndex].DataBoundItem as Employee : null;
            if (emp == null)
            {
                toolTipHint.Hide(gridEmployees);
                return;
            }
            Point at = gridEmployees.PointToClient(Cursor.Position);
            toolTipHint.Show(emp.TextHint, gridEmployees, at.X + 16, at.Y + 16, 5000);
        }

        /// <summary>
        /// Import of a staff list: the dialog's filter picks the scenario
        /// </summary>
        private void menuImport_Click(object sender, EventArgs e)
        {
            if (openImportFile.ShowDialog(this) != DialogResult.OK)
                return;
            string path = openImportFile.FileName;
            // FilterIndex is 1-based and follows the order of openImportFile.Filter: 1 is XML, 2
            // is Excel, and any other value, in practice 3, is Excel with headers.
            int filter = openImportFile.FilterIndex;
            // -1 marks failure. The delegate writes count on the worker thread, and count is read
            // only after the loader dialog returns.
            int count = -1;
            Form_Import_Loader loader = new Form_Import_Loader(delegate (BackgroundWorker worker)
            {
                if (filter == 1)
                    count = Import.Scenarios.LoadScenarioOne(path);
                else if (filter == 2)
                    count = Import.Scenarios.LoadScenarioTwo(path);
                else
                    count = Import.Scenarios.LoadScenarioThree(path);
                return count >= 0;
            });
            loader.ShowDialog(this);
            // Reloaded whether or not the import succeeded, so the grid shows whatever batches are
            // now on disk.
            LoadEmployees();
            if (count >= 0)
                MessageBox.Show("Импортировано сотрудников: " + count, "Импорт", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Импорт не выполнен, подробности в журнале", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Staff card of the selected employee with its PDF417 barcodes
        /// </summary>
        private void menuCard_Click(object sender, EventArgs e)
        {
            Employee emp = SelectedEmployee;
            if (emp == null)
                return;
            string page = Html.HtmlBuilder.Generate(emp);
            try
            {
                // Process.Start opens the generated page with the program the system associates
                // with it. A Win32Exception from that call falls back to showing the saved path.
                Process.Start(page);
            }
            catch (Win32Exception)
            {
                MessageBox.Show("Карточка сохранена: " + page, "Карточка сотрудника", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Check of the selected employee's data
        /// </summary>
        private void menuCheck_Click(object sender, EventArgs e)
        {
            Employee emp = SelectedEmployee;
            if (emp == null)
                return;
            // One ErrorWriter collects the results of all four checks, so the message lists every
            // problem found, one per line.
            ErrorWriter writer = new ErrorWriter();
            emp.ValidateEmployee(writer);
            emp.ValidateRecords(writer);
            emp.ValidateEducation(writer);
            emp.ValidateSkipPayment(writer);
            List<string> errors = writer.ErrorsList();
            if (errors.Count == 0)
                MessageBox.Show("Ошибок не найдено", "Проверка данных", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(string.Join(Environment.NewLine, errors.ToArray()), "Проверка данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void panelHeader_Paint(object sender, PaintEventArgs e)
        {
            SystemDrawing.DrawMainLogo(e, CurrentUser);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in the order grid, header, menu. Docking lays out the last added
        /// control first, so the menu takes the top edge, the header sits under it and the grid
        /// fills the rest. The second and third Filter entries both match *.xls, so only
        /// FilterIndex tells them apart in menuImport_Click.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            menuStrip1 = new MenuStrip();
            panelHeader = new Panel();
            gridEmployees = new DataGridView();
            openImportFile = new OpenFileDialog();
            toolTipHint = new ToolTip(components);
            ((ISupportInitialize)gridEmployees).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Dock = DockStyle.Top;
            menuStrip1.Items.Add("Импорт сотрудников", null, menuImport_Click);
            menuStrip1.Items.Add("Отчетность", null, delegate { new Form_Analytics().ShowDialog(this); });
            menuStrip1.Items.Add("Карточка сотрудника", null, menuCard_Click);
            menuStrip1.Items.Add("Проверка данных", null, menuCheck_Click);
            menuStrip1.Items.Add("О программе", null, delegate { new Form_About().ShowDialog(this); });
            // 
            // openImportFile
            // 
            openImportFile.Filter = "Список сотрудников XML (*.xml)|*.xml|Список сотрудников Excel (*.xls)|*.xls|Список сотрудников Excel с заголовками (*.xls)|*.xls";
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.White;
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(900, 120);
            panelHeader.Paint += panelHeader_Paint;
            // 
            // gridEmployees
            // 
            gridEmployees.AllowUserToAddRows = false;
            gridEmployees.AllowUserToDeleteRows = false;
            gridEmployees.BackgroundColor = Color.White;
            gridEmployees.Dock = DockStyle.Fill;
            gridEmployees.MultiSelect = false;
            gridEmployees.Name = "gridEmployees";
            gridEmployees.ReadOnly = true;
            gridEmployees.RowHeadersVisible = false;
            gridEmployees.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridEmployees.CellMouseEnter += gridEmployees_CellMouseEnter;
            // 
            // Main
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Controls.Add(gridEmployees);
            Controls.Add(panelHeader);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Font = new Font("Tahoma", 8.25F);
            Name = "Main";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Регистр медицинских работников";
            ((ISupportInitialize)gridEmployees).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
