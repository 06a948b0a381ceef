using System.ComponentModel;

namespace RenlaRix
{
    /// <summary>
    /// Job run on a background worker by a progress window
    /// </summary>
    public delegate bool DelegateLoad(BackgroundWorker worker);

    /// <summary>
    /// Progress window of the dictionaries loading
    /// </summary>
    public class Form_Loader : Form_Import_Loader
    {
        public Form_Loader(DelegateLoad job) : base(job)
        {
            Controls["label1"].Text = "Идет загрузка справочников";
        }
    }
}
