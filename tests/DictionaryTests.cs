/*
 * Checks that Program's dictionary loading reports success and that each static field of Program
 * then holds a non-empty list. Each field is cast to IList, so any static field of Program that is
 * not a list would fail this test.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace RenlaRix.Tests
{
    public class DictionaryTests
    {
        [Fact]
        public void ProgramLoadsEveryDictionary()
        {
            Assert.True(App.LoadDictionaries());
            foreach (FieldInfo field in typeof(Program).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Assert.True(((IList)field.GetValue(null)).Count > 0, field.Name);
            }

            // a list that does not fit the type is a failure, not an exception
            List<RenlaRix.Dictionaries.Post> posts;
            Assert.False(UserResources.Dictionaries.Load(out posts, "RenlaRix.Dictionaries.organisationtype.xml"));
        }
    }
}
