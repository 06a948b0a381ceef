/*
 * Tests the helper libraries. The Anonymizer replaces names, document numbers and address parts
 * with fixed placeholders and gives each employee a SNILS in sequence with a valid checksum. An
 * INN is checked by its check digits. CompressionHelper has to give back equal entities, lists,
 * strings and duplicates, keeping the sharing of objects inside a duplicate. The KLADR dictionary
 * loader has to read embedded resources and return an empty list for an unknown resource name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Collaboration;
using KladrSupport;
using RenlaRix.Anonimize;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using Xunit;

namespace RenlaRix.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void AnonymizerHidesPersonalDataAndGivesValidSnils()
        {
            List<Employee> list = new List<Employee>();
            for (int i = 0; i < 2; i++)
            {
                list.Add(new Employee
                {
                    Surname = "Смирнова", Name = "Анна", Patroname = "Сергеевна", SNILS = "112-233-445-95",
                    Document = new DocumentEntity { Serie = "4503", Number = "123456", Issued = "ОВД" },
                    Addresses = new List<AddressEntity> { new AddressEntity { Street = "Тверская", House = "1", Apartment = "5" } }
                });
            }

            Anonymizer.Anonimize(list);

            Assert.Equal("Иванов Иван Иванович", list[0].FIO);
            Assert.Equal("111111", list[0].Document.Number);
            Assert.Equal("Скрыто", list[0].Addresses[0].Street);
            Assert.Equal("Скрыто", list[0].Addresses[0].Housing);
            // Numbers run in sequence. 001001999 weighs to 1·7+1·4+9·3+9·2+9·1 = 65, and the next,
            // 001002000, to 1·7+2·4 = 15, which are the control numbers expected here.
            Assert.Equal("001-001-999-65", list[0].SNILS);
            Assert.Equal("001-002-000-15", list[1].SNILS);
            Assert.All(list, e => Assert.True(RenlaRix.Anonimize.SnilsConfigurator.VerifySnils(e.SNILS)));
            // a control sum of 100 is written 00
            Assert.True(RenlaRix.Anonimize.SnilsConfigurator.VerifySnils(RenlaRix.Anonimize.SnilsConfigurator.GenerateSnils(17991)));

            Anonymizer anonymizer = new Anonymizer();
            // The 11th digit is the weighted sum of the first ten mod 11 (148 mod 11 = 5). The
            // 12th digit is the same over eleven digits (141 mod 11 = 9), so ending in 8 fails.
            Assert.True(anonymizer.VerifyInn("500100732259"));
            Assert.False(anonymizer.VerifyInn("500100732258"));
        }

        [Fact]
        public void CompressedTransferGivesBackTheData()
        {
            Post post = new Post { ID = 2, Parent = 1, Name = "Врач-терапевт участковый" };
            // An entity goes through TransferEntity and comes back by ReciveEntity; only Name and
            // Parent are compared.
            Post back = CompressionHelper.ReciveEntity<Post>(CompressionHelper.TransferEntity(post));
            Assert.Equal(post.Name, back.Name);
            Assert.Equal(post.Parent, back.Parent);

            List<Post> list = new List<Post> { post, new Post { ID = 3, Name = "Врач-хирург" } };
            List<Post> listBack = CompressionHelper.ReciveListEntity<Post>(CompressionHelper.TransferEntity<Post>((IList<Post>)list));
            Assert.Equal(new[] { "Врач-терапевт участковый", "Врач-хирург" }, listBack.ConvertAll(p => p.Name));

            string text = "Регистр медицинских работников";
            // The text is encoded as UTF-8 here, so Decompress has to decode the same way for the
            // Cyrillic text to match.
            Assert.Equal(text, CompressionHelper.Decompress(CompressionHelper.Compress(Encoding.UTF8.GetBytes(text))));

            List<Post> shared = new List<Post> { post, post };
            List<Post> copy = CompressionHelper.Duplicate(shared);
            Assert.NotSame(post, copy[0]);
            // Duplicate deep-copies the list but keeps sharing: two entries pointing to one object
            // point to one copy afterwards.
            Assert.Same(copy[0], copy[1]);
            Assert.Equal(post.Name, copy[0].Name);
        }

        [Fact]
        public void KladrListsLoadAndUnknownNameGivesEmptyList()
        {
            List<KladrClassificator> classificators;
            Assert.True(KladrDictionariesHelper.Load(out classificators, "KladrSupport.Dictionaries.kladrclassificator.xml"));
            Assert.NotEmpty(classificators);
            List<KladrTerritory> territories;
            KladrDictionariesHelper.Load(out territories, "KladrSupport.Dictionaries.kladrterritory.xml");
            Assert.Contains(territories, t => t.Name == "Москва");
            List<KladrTerritory> none;
            // The return value is ignored; an unknown resource still leaves an empty list rather
            // than null.
            KladrDictionariesHelper.Load(out none, "KladrSupport.Dictionaries.unknown.xml");
            Assert.Empty(none);
        }
    }
}
