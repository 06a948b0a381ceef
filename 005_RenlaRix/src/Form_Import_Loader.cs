/*
 * Shows a borderless progress dialog while a supplied job runs on a background worker. Loading the
 * form starts the worker. The job receives the worker so it can report percentages to the bar.
 * When the job finishes, any failure is wrapped into Error and the form closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace RenlaRix
{
    public class Form_Import_Loader : Form
    {
        private DelegateLoad _job;

        private IContainer components;
        private BackgroundWorker workerImportEmployees;
        private ProgressBar progress;
        private Label label1;

        public Form_Import_Loader(DelegateLoad job)
        {
            InitializeComponent();

            this.Load += new EventHandler(OnFormImportEmployeesLoad);
            _job = job;
            this.UseWaitCursor = true;
        }

        public Exception Error { get; private set; } 

        private void OnFormImportEmployeesLoad(object sender, EventArgs e)
        {
            workerImportEmployees.RunWorkerAsync();
        }

        private void workerImportEmployees_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The job's return value becomes the worker result, but the completion handler reads
            // only e.Error, so the result is discarded.
            e.Result = _job(worker);
        }  

        private void workerImportEmployees_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progress.Value = e.ProgressPercentage;
        }

        private void workerImportEmployees_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                // Callers read Error after the dialog closes; it stays null when the job returned
                // without throwing.
                Error = new Exception("Ошибка импорта сотрудников", e.Error);
            }            
            this.Close();
        }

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
            this.workerImportEmployees = new BackgroundWorker();
            this.progress = new ProgressBar();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // workerImportEmployees
            // 
            this.workerImportEmployees.WorkerReportsProgress = true;
            this.workerImportEmployees.DoWork += new DoWorkEventHandler(this.workerImportEmployees_DoWork);
            this.workerImportEmployees.ProgressChanged += new ProgressChangedEventHandler(this.workerImportEmployees_ProgressChanged);
            this.workerImportEmployees.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.workerImportEmployees_RunWorkerCompleted);
            // 
            // progress
            // 
            this.progress.Location = new Point(0, 21);
            this.progress.Name = "progress";
            this.progress.Size = new Size(260, 23);
            this.progress.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(61, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(139, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Идет импорт сотрудников";
            // 
            // Form_Import_Loader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(261, 54);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progress);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "Form_Import_Loader";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Form_Import_Loader";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
