/*
 * Lets the user pick a report from the tree and shows it as HTML in the embedded browser.
 * Selecting the node tagged 1, or clicking Обновить, runs BuildReportForm1. That method builds
 * Form1, filtered when txt_usloviaMP.Tag is set, merges its output into an embedded HTML template
 * and keeps its employee rows for the Excel export. Printing and export act on whatever the last
 * build left in report and _employeeReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RenlaRix
{
    public class Form_Analytics : Form
    {
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel4;
        private WebBrowser webBrowser1;
        private Panel panel3;
        private Label label26;
        private TreeView treeView1;
        private SaveFileDialog saveExcelfile;
        private Button button12;
        private Button btn_usloviaMP;
        private Label label11;
        private TextBox txt_usloviaMP;
        private Button button1;
        private Button btn_clear;
        private Button btn_export;

        private List<EmployeeForReport> _employeeReport;

        private StreamWriter sw;
        private Stream ResourceStream;

        private object report;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            treeView1 = new TreeView();
            panel2 = new Panel();
            panel4 = new Panel();
            webBrowser1 = new WebBrowser();
            panel3 = new Panel();
            btn_export = new Button();
            btn_clear = new Button();
            button1 = new Button();
            btn_usloviaMP = new Button();
            label11 = new Label();
            txt_usloviaMP = new TextBox();
            button12 = new Button();
            label26 = new Label();
            saveExcelfile = new SaveFileDialog();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(treeView1);

            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(4, 4);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(0, 0, 10, 0);
            panel1.Size = new Size(205, 558);
            panel1.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.BorderStyle = BorderStyle.None;
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.Location = new Point(0, 0);
            treeView1.Name = "treeView1";
            treeView1.Size = new Size(195, 558);
            treeView1.TabIndex = 0;
            treeView1.AfterSelect += treeView1_AfterSelect;
            // 
            // panel2
            // 
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(panel3);

            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(209, 4);
            panel2.Name = "panel2";
            panel2.Size = new Size(579, 558);
            panel2.TabIndex = 1;
            // 
            // panel4
            // 
            panel4.Controls.Add(webBrowser1);

            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(0, 75);
            panel4.Name = "panel4";
            panel4.Size = new Size(579, 483);
            panel4.TabIndex = 1;
            // 
            // webBrowser1
            // 
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.Location = new Point(0, 0);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new Size(579, 483);
            webBrowser1.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.BackColor = Color.FromArgb(196, 217, 176);
            panel3.Controls.Add(btn_export);
            panel3.Controls.Add(btn_clear);
            panel3.Controls.Add(button1);
            panel3.Controls.Add(btn_usloviaMP);
            panel3.Controls.Add(label11);
            panel3.Controls.Add(txt_usloviaMP);
            panel3.Controls.Add(button12);
            panel3.Controls.Add(label26);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(579, 75);
            panel3.TabIndex = 0;
            // 
            // btn_export
            // 
            btn_export.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_export.ImageAlign = ContentAlignment.MiddleLeft;
            btn_export.Location = new Point(407, 4);
            btn_export.Name = "btn_export";
            btn_export.Size = new Size(96, 24);
            btn_export.TabIndex = 61;
            btn_export.Text = "Экспорт в Excel";
            btn_export.UseVisualStyleBackColor = true;
            btn_export.Click += btn_export_Click;
            // 
            // btn_clear
            // 
            btn_clear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_clear.ImageAlign = ContentAlignment.MiddleLeft;
            btn_clear.Location = new Point(387, 48);
            btn_clear.Name = "btn_clear";
            btn_clear.Size = new Size(67, 24);
            btn_clear.TabIndex = 60;
            btn_clear.Text = "Очистить";
            btn_clear.UseVisualStyleBackColor = true;
            btn_clear.Click += btn_clear_Click;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.ImageAlign = ContentAlignment.MiddleLeft;
            button1.Location = new Point(314, 48);
            button1.Name = "button1";
            button1.Size = new Size(67, 24);
            button1.TabIndex = 59;
            button1.Text = "Обновить";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // btn_usloviaMP
            // 
            btn_usloviaMP.Font = new Font("Tahoma", 8.25F);
            btn_usloviaMP.ForeColor = SystemColors.ControlText;
            btn_usloviaMP.Location = new Point(280, 50);
            btn_usloviaMP.Name = "btn_usloviaMP";
            btn_usloviaMP.Size = new Size(28, 20);
            btn_usloviaMP.TabIndex = 58;
            btn_usloviaMP.Text = "...";
            btn_usloviaMP.UseVisualStyleBackColor = true;
            btn_usloviaMP.Click += btn_usloviaMP_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((0xCC)));
            label11.ForeColor = SystemColors.ControlText;
            label11.Location = new Point(6, 31);
            label11.Name = "label11";
            label11.Size = new Size(78, 16);
            label11.TabIndex = 57;
            label11.Text = "Условия МП";
            // 
            // txt_usloviaMP
            // 
            txt_usloviaMP.BackColor = Color.White;
            txt_usloviaMP.BorderStyle = BorderStyle.None;
            txt_usloviaMP.Font = new Font("Tahoma", 9.75F);
            txt_usloviaMP.Location = new Point(6, 52);
            txt_usloviaMP.Name = "txt_usloviaMP";
            txt_usloviaMP.Size = new Size(268, 16);
            txt_usloviaMP.TabIndex = 56;
            // 
            // button12
            // 
            button12.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button12.ImageAlign = ContentAlignment.MiddleLeft;
            button12.Location = new Point(509, 4);
            button12.Name = "button12";
            button12.Size = new Size(67, 24);
            button12.TabIndex = 48;
            button12.Text = "Печать";
            button12.UseVisualStyleBackColor = true;
            button12.Click += button12_Click;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((0xCC)));
            label26.ForeColor = SystemColors.ControlText;
            label26.Location = new Point(6, 8);
            label26.Name = "label26";
            label26.Size = new Size(43, 16);
            label26.TabIndex = 46;
            label26.Text = "Отчет";
            // 
            // saveExcelfile
            // 
            saveExcelfile.FileName = "Analytics";
            saveExcelfile.Filter = "Excel 2003 files (*.xls)|*.xls|All files (*.*)|*.*";
            // 
            // Form_Analytics
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(792, 566);
            Controls.Add(panel2);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_Analytics";
            Padding = new Padding(4);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Отчетность";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
        }

        public Form_Analytics()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            //Дерево с отчетами
            treeView1.Nodes.Add("Список сотрудников").Tag = 1;
        }


        private void button12_Click(object sender, EventArgs e)
        {
            if (report != null)
            {
                webBrowser1.ShowPrintDialog();
            }
        }


        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                MessageBox.Show("Выберите отчет", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Going through ToString accepts the tag whether it is stored as a number or as text;
            // a tag with no matching case does nothing.
            var tag = int.Parse(e.Node.Tag.ToString());

            switch (tag)
            {
                case 1:

                    //Перечень сотрудников
                    BuildReportForm1();
                    break;
            }
        }

        private void btn_usloviaMP_Click(object sender, EventArgs e)
        {
            TreeHelper.ShowList("Условия медицинской помощи", SystemVariables.MainForm.MedicalConditionList, txt_usloviaMP);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            BuildReportForm1();
        }

        private void BuildReportForm1()
        {
            Form1 frm = null;

            // A set Tag becomes the report's filter; after Очистить clears it, the report is built
            // unfiltered.
            if (txt_usloviaMP.Tag != null)
            {
                frm = new Form1(txt_usloviaMP.Tag);
            }
            else
            {
                frm = new Form1();
            }
            report = frm;

            // Resolves to RenlaRix.Templates.Form1.htm among the assembly's embedded resources.
            ResourceStream = GetType().Assembly.GetManifestResourceStream("RenlaRix.Templates." + "Form1" + ".htm");

            var ms = new MemoryStream();
            sw = new StreamWriter(ms, Encoding.GetEncoding(1251));
            var sr = new StreamReader(ResourceStream, Encoding.GetEncoding(1251));

            string s;
            // Copies the template line by line, replacing the Title marker with
            // CurrentUser.UZ.Name and the Content marker with the report's HTML; the text is read
            // and written in code page 1251.
            while ((s = sr.ReadLine()) != null)
            {
                if (s.IndexOf("<!--Title-->") != -1)
                {
                    s = s.Replace("<!--Title-->", SystemVariables.MainForm.CurrentUser.UZ.Name);
                }
                if (s.IndexOf("<!--Content-->") != -1)
                {
                    s = s.Replace("<!--Content-->", frm.AsString());
                }

                sw.WriteLine(s);
            }
            sr.Close();

            // Flushing pushes the writer's buffer into ms, and rewinding lets the browser read
            // from the start.
            sw.Flush();

            ms.Position = 0;

            webBrowser1.DocumentStream = ms;
            // The export button uses these rows, so it reflects the latest build.
            _employeeReport = frm.ExportEmployeeReport;
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            txt_usloviaMP.Tag = null;

            txt_usloviaMP.Text = string.Empty;
        }

        private void btn_export_Click(object sender, EventArgs e)
        {
            if (saveExcelfile.ShowDialog() == DialogResult.OK)
            {
                // The save dialog opens even before any report is built; with no rows, nothing is
                // written.
                if (_employeeReport != null && _employeeReport.Count > 0)
                {
                    if (!ExcellHelper.ListExcelSerialize(_employeeReport, saveExcelfile.FileName))
                        MessageBox.Show("Не удалось выгрузить отчет в Excel, подробности в журнале", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
