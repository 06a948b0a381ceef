using System.Reflection;

namespace RenlaRix.Excel
{
    /// <summary>
    /// Application
    /// </summary>
    public class Application
    {
        private object application = null;

        public Application()
        {
            // Made by its ProgId: COM on Windows, a class carrying that ProgId under Mono.
            application = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
        }

        public Workbooks Workbooks
        {
            get { return new Workbooks(this.application.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, this.application, null)); }
        }

        public void Quit()
        {
            this.application.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.application, null);
            if (System.Runtime.InteropServices.Marshal.IsComObject(this.application))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.application);
            System.GC.GetTotalMemory(true);
        }
    }

    /// <summary>
    /// Interior fill patterns
    /// </summary>
    public enum XlPattern
    {
        xlPatternSolid = 1
    }
}
