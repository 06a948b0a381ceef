/*
 * Asks for a login and password and checks them through SystemAdmin. When no Data.dat exists, it
 * also shows name, post and institution fields, and on OK it saves an administrator account before
 * the check. The constructor starts logging and sets firstRun before building the layout, because
 * InitializeComponent reads firstRun. Callers read Passed and NetUser after the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenlaRix.Data;
using RenlaRix.Users;

namespace RenlaRix
{
    /// <summary>
    /// Sign-in window; on the first run (no Data.dat yet) it also creates the administrator
    /// </summary>
    public class Form_Auth : Form
    {
        private TextBox txtLogin;
        private TextBox txtPassword;
        private TextBox txtFIO;
        private TextBox txtPost;
        private TextBox txtUZ;
        private Button btnOK;
        private Button btnCancel;
        private bool firstRun;

        /// <summary>
        /// The log system started
        /// </summary>
        public bool Initialize { get; private set; }

        /// <summary>
        /// Login and password verified
        /// </summary>
        public bool Passed { get; private set; }

        /// <summary>
        /// The signed-in user
        /// </summary>
        public User NetUser { get; private set; }

        public Form_Auth()
        {
            Initialize = Logging.SystemLoggin.Initialize();
            firstRun = !File.Exists(SystemVariables.CommonApplicationDataFolder + "Data.dat");
            InitializeComponent();
        }

        /// <summary>
        /// Puts the caption at x 12, 3 pixels below the top of its box at x 130, and returns the
        /// box; callers then move down 26 pixels.
        /// </summary>
        private TextBox AddField(string caption, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, top + 3);
            label.Text = caption;
            TextBox box = new TextBox();
            box.Location = new Point(130, top);
            box.Size = new Size(220, 20);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Controls are laid out down a running top value. On a normal start the login sits at 12,
        /// the password at 38 and the buttons at 72, so the client height is 107. On the first run
        /// the header and three extra fields push the buttons to 174 and the height to 209.
        /// </summary>
        private void InitializeComponent()
        {
            int top = 12;
            if (firstRun)
            {
                Label info = new Label();
                info.AutoSize = true;
                info.Location = new Point(12, top);
                info.Text = "Первый запуск: создайте учетную запись администратора";
                Controls.Add(info);
                top += 24;
                txtFIO = AddField("ФИО", top);
                top += 26;
                txtPost = AddField("Должность", top);
                top += 26;
                txtUZ = AddField("Учреждение", top);
                top += 26;
            }
            txtLogin = AddField("Логин", top);
            top += 26;
            txtPassword = AddField("Пароль", top);
            txtPassword.UseSystemPasswordChar = true;
            top += 34;

            btnOK = new Button();
            btnOK.Location = new Point(194, top);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "Войти";
            btnOK.Click += btnOK_Click;
            btnCancel = new Button();
            btnCancel.Location = new Point(275, top);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Отмена";
            btnCancel.Click += delegate { Close(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            ClientSize = new Size(362, top + 35);
            Font = new Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_Auth";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Авторизация";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (firstRun)
            {
                // Only an empty login is rejected; an empty password is still hashed and stored.
                if (txtLogin.Text.Length == 0)
                {
                    MessageBox.Show("Укажите логин", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                User admin = new User();
                admin.ID = Guid.NewGuid();
                admin.FIO = txtFIO.Text;
                admin.Post = txtPost.Text;
                admin.UZ = new LPU { Name = txtUZ.Text };
                admin.Login = txtLogin.Text;
                admin.Password = Crypto.getMd5Hash(txtPassword.Text);
                admin.Role = Role.Admin;
                admin.Activ = true;
                SystemAdmin.SaveUserToFile(admin);
            }
            // The new administrator passes through the same check as any login. On failure the
            // form stays open for another try and Passed stays false.
            if (SystemAdmin.VerifyCredentials(txtLogin.Text, txtPassword.Text))
            {
                Passed = true;
                NetUser = SystemAdmin.GetUser(txtLogin.Text);
                Close();
            }
            else
            {
                MessageBox.Show("Неверный логин или пароль", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
