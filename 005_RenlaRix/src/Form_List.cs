/*
 * Shows a list in a modal dialog for picking one item and returns the choice through SelectedItem.
 * ID matching and the shared OK/Cancel frame are static, so the tree and credentials dialogs reuse
 * them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenlaRix
{
    /// <summary>
    /// Modal choice of one item of a dictionary list; the items show their Name
    /// </summary>
    public class Form_List<T> : Form
    {
        private ListBox listBox1;

        public Form_List(string name, List<T> list) : this(name, list, null)
        {
        }

        /// <summary>
        /// Items are added in list order, and one whose ID matches value is preselected; if several
        /// match, the last one stays selected. With a null value nothing is preselected.
        /// </summary>
        public Form_List(string name, List<T> list, object value)
        {
            listBox1 = new ListBox();
            listBox1.Dock = DockStyle.Fill;
            listBox1.DisplayMember = "Name";
            foreach (T item in list)
            {
                int index = listBox1.Items.Add(item);
                if (SameID(item, value))
                    listBox1.SelectedIndex = index;
            }
            // Setting DialogResult closes the modal dialog; a double-click with nothing selected
            // does nothing.
            listBox1.DoubleClick += delegate { if (listBox1.SelectedItem != null) DialogResult = DialogResult.OK; };
            SetupDialog(this, name, listBox1);
        }

        /// <summary>
        /// The chosen item, or null
        /// </summary>
        public object SelectedItem
        {
            get { return listBox1.SelectedItem; }
        }

        /// <summary>
        /// Both are items with the same ID
        /// </summary>
        internal static bool SameID(object item, object value)
        {
            // False for a null value or when the two runtime types differ, so items from different
            // dictionaries never match, even with equal IDs.
            return value != null && item.GetType() == value.GetType() &&
                Utility.GetValuefromField<object>(item, "ID") == Utility.GetValuefromField<object>(value, "ID");
        }

        /// <summary>
        /// Caption, the choice control and the OK / Cancel buttons
        /// </summary>
        internal static void SetupDialog(Form form, string name, Control choice)
        {
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(222, 6);
            Button cancel = new Button();
            cancel.Text = "Отмена";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(303, 6);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            // The choice control is added before the button panel. Docking lays out the last added
            // control first, so the panel takes the bottom 35 pixels and the Fill control gets the
            // rest.
            form.Controls.Add(choice);
            form.Controls.Add(buttons);
            // Enter and Esc press these buttons, and their DialogResult values close the modal
            // form with OK or Cancel.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(390, 420);
            form.Font = new Font("Tahoma", 8.25F);
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = name;
        }
    }
}
