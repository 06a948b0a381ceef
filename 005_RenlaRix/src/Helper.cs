/*
 * Static helpers that add records to a BindingSource, remove its current record, or push a
 * control's value back into its bound data source. Each add overload works the same way: it
 * appends, refreshes the bound controls, then moves to the new last item so that item becomes
 * current.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace RenlaRix
{
    /// <summary>
    /// Содержит вспомогательные функции
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The type argument T is not used here; the given StaffEntry is added as it is.
        /// </summary>
        public static void AddNewRecordToBind<T>(BindingSource bind,RenlaRix.Data.StaffEntry entry)
        {
            RenlaRix.Data.StaffEntry Entry = entry;
            bind.Add(Entry);
            bind.ResetBindings(false);
            bind.MoveLast();
        }

        public static void AddNewRecordToBind<T>(BindingSource bind)
        {            
            // T needs a public parameterless constructor, otherwise Activator.CreateInstance
            // throws.
            object entry = Activator.CreateInstance(typeof(T));
            bind.Add(entry);
            bind.ResetBindings(false);
            bind.MoveLast();
        }

        public static void AddNewRecordToBind<T>(BindingSource bind, Type type)
        {
            object entry = Activator.CreateInstance(type);
            // The cast throws InvalidCastException when type does not produce a T.
            bind.Add((T)entry);
            bind.ResetBindings(false);
            bind.MoveLast();
        }

        public static void DeletSelectedRecordFromBind(BindingSource bind)
        {
            if (bind.Current != null)
            {
                bind.RemoveCurrent();
            }
        }

        public static void UpdateTagBindingOfTextField(TextBox txt)
        {
            // WriteValue pushes the control's current value into the data source at once rather
            // than waiting for validation; the indexer returns null when no binding exists for
            // that property.
            txt.DataBindings["Tag"].WriteValue();
        }

        public static void UpdateBindingOfControl(TextBox txt,string field)
        {
            txt.DataBindings[field].WriteValue();
        }

        public static void UpdateBindingOfControl(MaskedTextBox txt, string field)
        {
            txt.DataBindings[field].WriteValue();
        }
    }

}
