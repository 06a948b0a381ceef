/*
 * Unit tests pin fixed inputs and outputs for static rule helpers: identifier generation and
 * checksum checks, passport series parsing, object copying and de-duplication, spreadsheet column
 * letters and name lookup in lists; no test shares state with another.
 */
using System;
using System.Collections.Generic;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using RenlaRix.Utils;
using Xunit;

namespace RenlaRix.Tests
{
    public class RulesTests
    {
        [Fact]
        public void SnilsIsGeneratedAndChecked()
        {
            // The exact string pins the padding and dash grouping, and the next assertion checks
            // that generator and verifier agree.
            Assert.Equal("001-001-999-65", SnilsConfigurator.GenerateSnils(1));
            Assert.True(SnilsConfigurator.VerifySnils(SnilsConfigurator.GenerateSnils(17991)));
            Assert.True(SnilsConfigurator.VerifySnils("112-233-445-95"));
            Assert.False(SnilsConfigurator.VerifySnils("112-233-445-96"));
            Assert.False(SnilsConfigurator.VerifySnils("000-000-000-00"));
            // numbers up to 001-001-998 carry no checksum
            Assert.True(ControlSum.CheckSNILS("001-001-998-11"));
        }

        [Fact]
        public void InnChecksums()
        {
            // Each valid value is paired with one differing only in its last digit, so both accept
            // and reject paths run.
            Assert.True(ControlSum.CheckINN("7707083893"));
            Assert.False(ControlSum.CheckINN("7707083894"));
            Assert.True(ControlSum.CheckINNPHYS("500100732259"));
            Assert.False(ControlSum.CheckINNPHYS("500100732258"));
        }

        [Fact]
        public void PassportSerieFormat()
        {
            Assert.IsType<PassportRFSerie>(PassportRFSerie.Parse("45 03"));
            // A hyphen in place of the space must throw rather than parse.
            Assert.Throws<ArgumentException>(() => PassportRFSerie.Parse("45-03"));
        }

        [Fact]
        public void UtilityCopiesAndRemovesDuplicates()
        {
            Post post = new Post { ID = 1, Name = "Врачи" };
            Post copy = Utility.Duplicate(post);
            Assert.NotSame(post, copy);
            Assert.Equal("Врачи", copy.Name);
            // Null input gives null instead of an exception.
            Assert.Null(Utility.Duplicate<Post>(null));

            // First-occurrence order is kept: 3,1,3,2,1 becomes 3,1,2.
            Assert.Equal(new List<int> { 3, 1, 2 }, Utility.GetUniques(new List<int> { 3, 1, 3, 2, 1 }));
        }

        [Fact]
        public void ExcelColumnLetters()
        {
            Assert.Equal("A", RenlaRix.Excel.Range.ParseColNum(0));
            Assert.Equal("Z", RenlaRix.Excel.Range.ParseColNum(25));
            // Column numbers are zero-based, so 26 rolls over to two letters.
            Assert.Equal("AA", RenlaRix.Excel.Range.ParseColNum(26));
        }
    
        [Fact]
        public void ImportedTextFindsTheDictionaryEntry()
        {
            List<Post> posts = new List<Post> { new Post { ID = 1, Name = "Врач-хирург" }, new Post { ID = 2, Name = "Врач-хирург" } };
            // With two equal names the first entry in list order is returned, checked by identity,
            // and a name with no exact match gives null.
            Assert.Same(posts[0], Converter.GetElementByName(posts, "Врач-хирург"));
            Assert.Null(Converter.GetElementByName(posts, "Хирург"));
        }
    }
}
