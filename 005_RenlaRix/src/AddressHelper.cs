/*
 * Helpers for Windows Forms screens: modal list and tree pickers, showing a picked object in a
 * TextBox, adding and removing BindingSource records, key filters, and pushing control values back
 * to their data bindings. Properties such as Name, ID, Parent and Enabled are read by name through
 * reflection, so a missing property makes the call throw. Each picker creates, shows and disposes
 * its own form. It returns null for a null list or when the dialog does not close with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Reflection;
using System.Windows.Forms;

using KladrSupport;
using System.Security;

namespace RenlaRix
{
    /// <summary>
    /// Takes a territory id and returns the matching Kladr list.
    /// </summary>
    public delegate List<Kladr> ComputeKladrListDelegate(long territoryId);

    public class AddressHelper
    {
        public object ShowModalList<T>(string name, List<T> MyList)
        {
            
            if (MyList == null) return null;
            Form_List<T> form = new Form_List<T>(name, MyList);
            object res = null;
            if (DialogResult.OK == form.ShowDialog())
            {
                res = form.SelectedItem;
            }
            form.Dispose();
            return res;
        }

        public object ShowModalTree<T>(string name, List<T> MyList, bool collapseAllNodes)
        {
            if (MyList == null) return null;
            Form_Tree<T> form = new Form_Tree<T>(name, MyList,collapseAllNodes);
            object res = null;
            if (DialogResult.OK == form.ShowDialog())
            {
                Kladr k = null;
                res = form.SelectedItem;
                if (res is Kladr)
                {
                    k = res as Kladr;
                    // A picked Kladr with a negative ID counts as no selection, so null is
                    // returned just as if the dialog were cancelled.
                    if (k.ID < 0) res = null; 
                }
            }
            form.Dispose();
            return res;
        }

        public void TextControlSetValue(TextBox ctrl, object value)
        {
            if (value != null)
            {
                // The object itself goes into Tag, so a Tag binding can write it back later. The
                // text only shows its Name. A null value leaves the box unchanged.
                ctrl.Tag = value;
                ctrl.Text = value.GetType().GetProperty("Name").GetValue(value, null).ToString();
            }
        }

        public void AddNewRecordToBind<T>(BindingSource bind)
        {
            // T needs a public parameterless constructor, or Activator throws.
            object o = Activator.CreateInstance(typeof(T));
            bind.Add(o);
            // Refreshing and then moving to the last item makes the new record current, so bound
            // controls show it ready for editing.
            bind.ResetBindings(false);
            bind.MoveLast();
        }

        public void AddNewRecordToBind<T>(BindingSource bind, Type type)
        {
            object o = Activator.CreateInstance(type);
            // The created instance must be assignable to T, or the cast throws
            // InvalidCastException.
            bind.Add((T)o);
            bind.ResetBindings(false);
            bind.MoveLast();
        }

        public void DeletSelectedRecordFromBind(BindingSource bind)
        {
            if (bind.Current != null)
                bind.RemoveCurrent();
        } 

        public void ResumeControls(Panel panel)
        {
            // Only direct children of the panel are re-enabled, not controls nested inside them.
            foreach (object o in panel.Controls)
            {
                o.GetType().GetProperty("Enabled").SetValue(o, true, null);
            }
        }

        public void BlockExceptFloatValues(object sender, KeyPressEventArgs e)
        {
            // Comma is the only decimal separator allowed, and \b keeps Backspace working.
            string allowed = "0123456789,\b";
            if (allowed.IndexOf(e.KeyChar) == -1)
            {
                e.Handled = true;
            }
        }
        public void BlockExceptIntegerValues(object sender, KeyPressEventArgs e)
        {
            string allowed = "0123456789\b";
            if (allowed.IndexOf(e.KeyChar) == -1)
            {
                e.Handled = true;
            }
        }

        public void CheckIntegerOrDouble(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                int intVal = 0;
                double doubleVal = 0;
                
                TextBox t = (TextBox)sender;
                String text = t.Text;
                int.TryParse(text, out intVal);
                double.TryParse(text, out doubleVal);

                // Text that parses as neither number, or that parses as zero, is cleared. For
                // example, "abc" and "0" both leave 0 in both variables. The empty text is then
                // written to the source.
                if (intVal == 0 && doubleVal == 0)
                {
                    t.Text = String.Empty;
                    if (t.DataBindings["Text"] != null)
                        t.DataBindings["Text"].WriteValue();
                }
            }
        }

        public void UpdateTagBindingOfTextField(TextBox txt)
        {
            if (txt.DataBindings["Tag"] != null)
                txt.DataBindings["Tag"].WriteValue();
        }
        public void UpdateBindingOfControl(TextBox txt, string field)
        {
            if (txt.DataBindings[field] != null)
                txt.DataBindings[field].WriteValue();
        }
        public void UpdateBindingOfControl(MaskedTextBox txt, string field)
        {
            if (txt.DataBindings[field] != null)
                txt.DataBindings[field].WriteValue();
        }
        public void ClearFieldsInIererhy(TextBox textbox)
        {
            textbox.Tag = null;
            textbox.Text = "";
            if (textbox.DataBindings == null) throw new Exception ("No Bindings associated with controls");
            // The box must have a Tag binding. Otherwise the indexer gives null and this line
            // throws.
            textbox.DataBindings["Tag"].WriteValue();
        }

        public static String GetValuefromField<T>(Object value, String field)
        {
            String result = String.Empty;           
            // A value that is not a T gives an empty string, not an exception.
            if (value is T)
            {
                T v = (T)value;
                Type t = v.GetType();
                Object val = t.GetProperty(field).GetValue(v, null);
                result = val.ToString();
            }
            return result;
        }

        public static long GetTerritoryID<T>(object item)
        {
            long result = 0;
            if (item is T)
            {
                T v = (T)item;
                // The ID property must hold a boxed long. An int value would make this unboxing
                // throw InvalidCastException.
                result = (long)GetValue(v,"ID");
            }

            return result;
        }

        private static object GetValue<T>(T item, String propertyName)
        {
            return item.GetType().GetProperty(propertyName).GetValue(item, null);
        }

        public static long GetParentTerritoryID<T>(object item)
        {
            long result = 0;
            if (item is T)
            {
                T v = (T)item;                
                // Parent is unboxed the same way, so it must also be stored as a long.
                result = (long)GetValue(v, "Parent");
            }

            return result;
        }
    }	
}
