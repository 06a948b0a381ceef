using System.Collections.Generic;
using System.Windows.Forms;
namespace RenlaRix
{
    /// <summary>
    /// Helper static class for selecting values from reference lists and trees
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>
        /// Открытие иерархического справочника для выбора значения
        /// </summary>
        public static void ShowTree<T>(string name, List<T> list, object control)
        {
            // Only a TextBox is handled; for any other control nothing happens and no dialog is
            // shown.
            object obj = null;
            if (control is TextBox)
            {
                TextBox textbox = (TextBox)control;
                // The TextBox Tag carries the currently selected item into the dialog, so a
                // previous choice is offered again.
                obj = ShowModalTree<T>(name, list, textbox.Tag);
                // A cancelled dialog yields null and leaves both Tag and Text unchanged.
                if (obj != null)
                {
                    // The box is focused before Tag and Text change, so whatever runs on focus
                    // sees the old value.
                    textbox.Select();
                    textbox.Tag = obj;
                    // The chosen item must expose a public Name property with a non-null value;
                    // otherwise reflection or ToString throws.
                    textbox.Text = obj.GetType().GetProperty("Name").GetValue(obj, null).ToString();
                }
            }
        }

        /// <summary>
        /// Открытие простого справочника для выбора значения
        /// </summary>
        public static void ShowList<T>(string name, List<T> list, object control)
        {
            // Same flow as ShowTree, but uses the flat list dialog.
            object obj = null;
            if (control is TextBox)
            {
                TextBox textbox = (TextBox)control;
                obj = ShowModalList<T>(name, list, textbox.Tag);
                if (obj != null)
                {
                    textbox.Select();
                    textbox.Tag = obj;
                    // As in ShowTree, the item type must have a readable, non-null Name property.
                    textbox.Text = obj.GetType().GetProperty("Name").GetValue(obj, null).ToString();
                }
            }
        }

        /// <summary>
        /// Открытие окна иерархического справочника для выбора значения
        /// </summary>
        private static object ShowModalTree<T>(string name, List<T> MyList, object value)
        {
            // The current value is passed so the tree dialog can start from it.
            Form_Tree<T> dlg = new Form_Tree<T>(name, MyList, value);
            object obj = null;
            // SelectedItem is read only when the user confirms with OK; any other result returns
            // null.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                obj = dlg.SelectedItem;
            }
            dlg.Dispose();
            return obj;
        }

        /// <summary>
        /// Открытие окна простого справочника для выбора значения
        /// </summary>
        private static object ShowModalList<T>(string name, List<T> MyList, object value)
        {
            // The current value is passed so the list dialog can start from it.
            Form_List<T> dlg = new Form_List<T>(name, MyList, value);
            object obj = null;
            // SelectedItem is read only on OK; any other result returns null.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                obj = dlg.SelectedItem;
            }
            dlg.Dispose();
            return obj;
        }
    }
}
