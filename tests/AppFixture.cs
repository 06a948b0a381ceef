/*
 * Builds one shared main window the way program start does: it starts logging, loads the
 * dictionaries by calling Program's non-public static LoadDictionaries through reflection with a
 * progress-reporting BackgroundWorker, then constructs Main for a fixed test user. Later reads
 * reuse that window, but each read points SystemVariables.MainForm back at it and gives it a new
 * empty EmployeeList, so one test's employees do not leak into the next. Tests run one at a time
 * because they all share this static state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using RenlaRix;
using RenlaRix.Data;
using RenlaRix.Users;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenlaRix.Tests
{
    /// <summary>
    /// The program's start as Program.Main makes it: log, dictionaries, then the main window
    /// </summary>
    public static class App
    {
        private static Main main;

        public static readonly User User = new User { ID = Guid.NewGuid(), FIO = "Петров Петр Петрович", Post = "Главный врач", Login = "test", UZ = new LPU { Name = "Городская поликлиника" } };

        public static bool LoadDictionaries()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            MethodInfo load = typeof(Program).GetMethod("LoadDictionaries", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)load.Invoke(null, new object[] { worker });
        }

        public static Main Main
        {
            get
            {
                if (main == null)
                {
                    Logging.SystemLoggin.Initialize();
                    LoadDictionaries();
                    main = new Main(User);
                }
                // Re-pointed on every read because constructing another Main, as MainWindowTests
                // does, makes that new window SystemVariables.MainForm.
                SystemVariables.MainForm = main;
                main.EmployeeList = new List<Employee>();
                return main;
            }
        }
    }
}
