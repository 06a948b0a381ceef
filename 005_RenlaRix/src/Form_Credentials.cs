/*
 * Asks for a proxy login and password in a two-column table inside the shared dialog frame, and
 * hands them back through public fields.
 */
using System.Windows.Forms;

namespace RenlaRix
{
    /// <summary>
    /// Proxy login and password
    /// </summary>
    public class Form_Credentials : Form
    {
        public string login;
        public string pass;
        /// <summary>
        /// The dialog was cancelled
        /// </summary>
        public bool cancel = true;

        public Form_Credentials()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Fill;
            TextBox txtLogin = new TextBox();
            TextBox txtPass = new TextBox();
            txtPass.UseSystemPasswordChar = true;
            txtLogin.Width = txtPass.Width = 200;
            table.Controls.Add(new Label { Text = "Логин", AutoSize = true });
            table.Controls.Add(txtLogin);
            table.Controls.Add(new Label { Text = "Пароль", AutoSize = true });
            table.Controls.Add(txtPass);
            // Reuses Form_List's dialog setup, which sets a 390 by 420 client size; the next line
            // shrinks it to 100 pixels high.
            Form_List<object>.SetupDialog(this, "Прокси-сервер", table);
            ClientSize = new System.Drawing.Size(390, 100);
            // With DialogResult None, the OK click only runs the handler below, which copies both
            // texts and clears cancel before closing. Closing the dialog any other way leaves
            // cancel true and login and pass null.
            AcceptButton.DialogResult = DialogResult.None;
            ((Button)AcceptButton).Click += delegate
            {
                login = txtLogin.Text;
                pass = txtPass.Text;
                cancel = false;
                Close();
            };
        }
    }
}
