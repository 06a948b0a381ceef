/*
 * Sign-in tests run against the real user data file in the common application data folder. One
 * test saves users through SystemAdmin and checks credential verification and lookup; the other
 * fills the authentication form's private text boxes and calls its private click handler by
 * reflection to check that the first run creates an administrator.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RenlaRix.Data;
using RenlaRix.Users;
using Xunit;

namespace RenlaRix.Tests
{
    /// <summary>
    /// Each test works on its own user file and puts the one that was there back
    /// </summary>
    public class SignInTests : IDisposable
    {
        private readonly string file = SystemVariables.CommonApplicationDataFolder + "Data.dat";
        /// <summary>
        /// Null means no file existed, which tells Dispose to delete rather than restore.
        /// </summary>
        private readonly byte[] saved;

        public SignInTests()
        {
            // Logging is set up before any test touches SystemAdmin.
            Logging.SystemLoggin.Initialize();
            saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            // Starting with no file gives each test an empty user store, which the first-run test
            // relies on.
            File.Delete(file);
        }

        public void Dispose()
        {
            if (saved != null) File.WriteAllBytes(file, saved); else File.Delete(file);
        }

        [Fact]
        public void SavedUserSignsInAndWrongPasswordIsRefused()
        {
            // The password is stored as an MD5 hash while VerifyCredentials receives plain text,
            // so the test expects verification to match the two.
            SystemAdmin.SaveUserToFile(new User { ID = Guid.NewGuid(), Login = "doctor", Password = Crypto.getMd5Hash("pa55"), FIO = "Иванов И.И.", Role = Role.Admin, Activ = true, UZ = new LPU { Name = "ЦРБ" } });

            Assert.True(SystemAdmin.VerifyCredentials("doctor", "pa55"));
            Assert.False(SystemAdmin.VerifyCredentials("doctor", "wrong"));
            Assert.False(SystemAdmin.VerifyCredentials("nobody", "pa55"));
            Assert.Equal("ЦРБ", SystemAdmin.GetUser("doctor").UZ.Name);

            // a second user is added beside the first
            SystemAdmin.SaveUserToFile(new User { ID = Guid.NewGuid(), Login = "nurse", Password = Crypto.getMd5Hash("n1"), Role = Role.Admin, Activ = true });
            Assert.True(SystemAdmin.VerifyCredentials("nurse", "n1"));
            // The first user must still verify after the second save.
            Assert.True(SystemAdmin.VerifyCredentials("doctor", "pa55"));
        }

        [Fact]
        public void FirstRunCreatesTheAdministrator()
        {
            Form_Auth auth = new Form_Auth();
            Type(auth, "txtFIO", "Петров Петр Петрович");
            Type(auth, "txtPost", "Главный врач");
            Type(auth, "txtUZ", "ЦРБ");
            Type(auth, "txtLogin", "admin");
            Type(auth, "txtPassword", "secret");

            // The handler is private, so it is invoked by reflection with a null sender; with no
            // user file present the form takes its first-run path.
            typeof(Form_Auth).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(auth, new object[] { null, EventArgs.Empty });

            Assert.True(auth.Passed);
            Assert.Equal(Role.Admin, auth.NetUser.Role);
            Assert.Equal("ЦРБ", auth.NetUser.UZ.Name);
            Assert.True(SystemAdmin.VerifyCredentials("admin", "secret"));
        }

        /// <summary>
        /// GetField returns null for a renamed field, so the test would then fail with a
        /// NullReferenceException.
        /// </summary>
        private static void Type(Form_Auth auth, string field, string text)
        {
            ((TextBox)typeof(Form_Auth).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(auth)).Text = text;
        }
    }
}
