using System;

namespace RenlaRix
{
    /// <summary>
    /// Application wide folders, registry key and the open main window
    /// </summary>
    public static class SystemVariables
    {
        /// <summary>
        /// Common data folder of the application, ends with a backslash (the log uses the same one)
        /// </summary>
        public static string CommonApplicationDataFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\RenlaRix\\"; }
        }

        /// <summary>
        /// Registry key of the application under HKEY_CURRENT_USER
        /// </summary>
        public static string RegistryFolder
        {
            get { return "Software\\RenlaRix"; }
        }

        /// <summary>
        /// The open main window
        /// </summary>
        public static Main MainForm { get; set; }
    }
}
