using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenlaRix.Logging
{
    /// <summary>
    /// statics methods for recording error logs
    /// </summary>
    public static class SystemLoggin
    {
        /// <summary>
        /// Initialize logging system
        /// </summary>
        /// <returns>True - logging system initialized</returns>
        public static bool Initialize()
        {
            string _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\RenlaRix\\"; 
            try
            {
                if (!File.Exists(_path + "Log.log"))
                {
                    if (!Directory.Exists(_path)) {
                        Directory.CreateDirectory(_path);
                    }
                    File.Create(_path + "Log.log").Close();
                }
                FileStream _fileStream = new FileStream(_path + "Log.log", FileMode.Append, FileAccess.Write);
                TextWriterTraceListener _textListener = new TextWriterTraceListener(_fileStream);
                Trace.Listeners.Add(_textListener);
                Write("Start new session...");
                return true;

            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Record the time and error message to the system log
        /// </summary>
        /// <param name="Message">Error message</param>
        public static void Write(string Message)
        {
            try
            {
                Trace.WriteLine(DateTime.Now.ToString() + " - " + Message);
                Trace.Flush();
            }
            catch
            {
            }

        }

    }
}
