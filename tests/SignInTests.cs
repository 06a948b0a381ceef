using System;
using System.IO;
using System.Reflection;
using RenlaRix.Data;
using RenlaRix.Users;
using Xunit;

namespace RenlaRix.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SavedUserSignsInAndWrongPasswordIsRefused()
        {
            string file = SystemVariables.CommonApplicationDataFolder + "Data.dat";
            Logging.SystemLoggin.Initialize();
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                SystemAdmin.SaveUserToFile(new User { ID = Guid.NewGuid(), Login = "doctor", Password = Crypto.getMd5Hash("pa55"), FIO = "Иванов И.И.", Role = Role.Admin, Activ = true, UZ = new LPU { Name = "ЦРБ" } });

                Assert.True(SystemAdmin.VerifyCredentials("doctor", "pa55"));
                Assert.False(SystemAdmin.VerifyCredentials("doctor", "wrong"));
                Assert.False(SystemAdmin.VerifyCredentials("nobody", "pa55"));
                Assert.Equal("ЦРБ", SystemAdmin.GetUser("doctor").UZ.Name);
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(file, saved); else File.Delete(file);
            }
        }
    }
}
