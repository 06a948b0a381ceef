/*
 * Shows the about window with the version, support contacts and an update check. The update button
 * creates the update folder and starts a BackgroundWorker. Its DoWork asks the server for a newer
 * build, prompts for proxy credentials on the UI thread when a proxy is set, saves the reply into
 * the update folder and puts the saved path in e.Result. RunWorkerCompleted then turns label4 into
 * a link to the folder, or hides it when no path came back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using RenlaRix.Drawing;

namespace RenlaRix
{
    public class Form_About : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private Label label3;
        private Button button1;
        private SaveFileDialog saveFileDialog1;
        private BackgroundWorker backgroundWorker1;
        private Label label4;
        private LinkLabel linkLabel3;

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
            label1 = new Label();
            label2 = new Label();
            linkLabel1 = new LinkLabel();
            linkLabel2 = new LinkLabel();
            label3 = new Label();
            button1 = new Button();
            saveFileDialog1 = new SaveFileDialog();
            backgroundWorker1 = new BackgroundWorker();
            label4 = new Label();
            linkLabel3 = new LinkLabel();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((0xCC)));
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(360, 240);
            label1.TabIndex = 1;
            label1.Paint += label1_Paint;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.White;
            label2.Font = new Font("Tahoma", 9F);
            label2.Location = new Point(12, 119);
            label2.Name = "label2";
            label2.Size = new Size(196, 28);
            label2.TabIndex = 2;
            label2.Text = "Служба технической поддержки\r\n8 800 000 00 00";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = Color.White;
            linkLabel1.Font = new Font("Tahoma", 9F);
            linkLabel1.Location = new Point(12, 147);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(119, 14);
            linkLabel1.TabIndex = 3;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "support@vendor.example";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.BackColor = Color.White;
            linkLabel2.Font = new Font("Tahoma", 10F);
            linkLabel2.Location = new Point(12, 215);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(202, 17);
            linkLabel2.TabIndex = 4;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Профильное ведомство";
            linkLabel2.TextAlign = ContentAlignment.TopCenter;
            linkLabel2.LinkClicked += linkLabel1_LinkClicked;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.White;
            label3.Font = new Font("Tahoma", 8.25F);
            label3.Location = new Point(276, 219);
            label3.Name = "label3";
            label3.Size = new Size(35, 13);
            label3.TabIndex = 5;
            label3.Text = "label3";
            // 
            // button1
            // 
            button1.Location = new Point(15, 164);
            button1.Name = "button1";
            button1.Size = new Size(138, 23);
            button1.TabIndex = 6;
            button1.Text = "Проверить обновления";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.White;
            label4.Cursor = Cursors.Hand;
            label4.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point,
                ((0xCC)));
            label4.Location = new Point(159, 169);
            label4.Name = "label4";
            label4.Size = new Size(169, 13);
            label4.TabIndex = 7;
            label4.Text = "Открыть папку с обновлениями";
            label4.Visible = false;
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.BackColor = Color.White;
            linkLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((0xCC)));
            linkLabel3.Location = new Point(12, 190);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new Size(154, 13);
            linkLabel3.TabIndex = 8;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "http://info.example/";
            linkLabel3.TextAlign = ContentAlignment.TopCenter;
            linkLabel3.LinkClicked += linkLabel3_LinkClicked;
            // 
            // Form_About
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(360, 240);
            Controls.Add(linkLabel3);
            Controls.Add(label4);
            Controls.Add(button1);
            Controls.Add(label3);
            Controls.Add(linkLabel2);
            Controls.Add(linkLabel1);
            Controls.Add(label2);
            Controls.Add(label1);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((0xCC)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_About";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "О программе";
            KeyPress += Form_About_KeyPress;
            ResumeLayout(false);
            PerformLayout();
        }

        public Form_About()
        {
            InitializeComponent();
            label3.Text = "Версия " + Application.ProductVersion;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        }

        private void label1_Paint(object sender, PaintEventArgs e)
        {
            SystemDrawing.DrawAboutLogo(e);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An '@' after the first character opens a mail message; linkLabel2 shares this
            // handler, and since its text has no '@' it opens the fixed site instead.
            if (((LinkLabel) sender).Text.IndexOf('@') > 0)
            {
                System.Diagnostics.Process.Start("mailto:" + ((LinkLabel) sender).Text);
            }
            else
            {
                System.Diagnostics.Process.Start("www.ministry.example");
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A second click during a download is ignored, since RunWorkerAsync on a busy worker
            // throws InvalidOperationException.
            if (backgroundWorker1.IsBusy)
                return;

            if (!Directory.Exists(SystemVariables.CommonApplicationDataFolder + @"update"))
                Directory.CreateDirectory(SystemVariables.CommonApplicationDataFolder + @"update");

            label4.Visible = true;
            label4.Text = "Идёт загрузка обновлений";
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The folder is offered only when an update was saved.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Result stays null when DoWork returned early (credentials cancelled, HTML reply,
            // rejected name) or caught its own exception.
            if (e.Error != null || e.Result == null)
            {
                label4.Visible = false;
                return;
            }
            label4.Text = "Открыть папку с обновлениями";
            // Removing first keeps a single handler after several successful downloads; removing a
            // handler that is not attached does nothing.
            label4.Click -= label4_Click;
            label4.Click += label4_Click;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            var request = (HttpWebRequest) WebRequest.Create("http://updates.example/ms/update.php?vers=" +
                                                             Application.ProductVersion.Replace(".", "").Substring(0,
                                                                                                                   3));
            // 10000 ms gives the request ten seconds.
            request.Timeout = 10000;
            if (request.Proxy != null)
            {
                // The dialog is shown on the window's own thread, not on the worker's.
                Form_Credentials frm = null;
                Invoke((MethodInvoker) delegate
                {
                    frm = new Form_Credentials();
                    frm.ShowDialog(this);
                });
                // Invoke blocks until the dialog closes, so frm is already set here.
                if (!frm.cancel)
                {
                    var nc = new NetworkCredential();
                    nc.UserName = frm.login;
                    nc.Password = frm.pass;
                    request.Proxy.Credentials = nc;
                }
                else
                {
                    return;
                }
            }
            WebResponse response = null;
            FileStream file = null;
            try
            {
                response = request.GetResponse();
                if (response.ContentType == "text/html")
                {
                    MessageBox.Show("Обновлений не найдено", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                Stream sr = response.GetResponseStream();
                string updateFolder = Path.GetFullPath(SystemVariables.CommonApplicationDataFolder + @"update\");
                // The name is the text between the first two quotes: attachment;
                // filename="upd.zip" splits into "attachment; filename=", "upd.zip" and "", which
                // gives upd.zip; GetFileName then drops any directory part.
                string fileName = Path.GetFileName(response.Headers["Content-Disposition"].Split('"')[1]);
                string path = Path.GetFullPath(updateFolder + fileName);
                // The resolved path must lie strictly inside the update folder: a name of ".."
                // resolves to the folder's parent, which is shorter, so it is refused.
                if (string.IsNullOrEmpty(fileName) || path.Length <= updateFolder.Length ||
                    !path.StartsWith(updateFolder, StringComparison.OrdinalIgnoreCase))
                {
                    sr.Close();
                    MessageBox.Show("Некорректное имя файла обновления", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // FileMode.Create replaces an earlier file of the same name.
                file = new FileStream(path, FileMode.Create);

                int readByte;
                while ((readByte = sr.ReadByte()) != -1)
                {
                    file.WriteByte(((byte) readByte));
                }
                file.Flush();
                file.Close();
                sr.Close();
                // Set only after the file is fully written and closed, so a non-null Result means
                // a complete download.
                e.Result = path;
            }
            catch (Exception ex)
            {
                // A partly written file is not left behind as if it were the update.
                if (file != null)
                {
                    file.Close();
                    File.Delete(file.Name);
                }
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Runs on every exit, including the early returns, so any response obtained is
                // released.
                if (response != null)
                    response.Close();
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {
            label4.Visible = false;
            System.Diagnostics.Process.Start(SystemVariables.CommonApplicationDataFolder + @"update\");
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://info.example/");
        }

        private void Form_About_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character; KeyPreview lets the form see it first, and setting
            // DialogResult closes the form when it is shown as a dialog.
            if (e.KeyChar == 27)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
