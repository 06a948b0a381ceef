/*
 * Builds a staff card page with HtmlBuilder.Generate, reads the page back as Windows-1251 text and
 * checks the name and the barcodes in it. The barcode GIFs are not parsed out of the HTML. They
 * are looked up by their expected path, temp under the common data folder, named after the
 * employee ID and a number from 1 up to the count of img tags. Each GIF is decoded with ZXing's
 * PDF417 reader. The second test checks that a card is still written when the birthdate, document
 * fields, post and subdivision are missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using RenlaRix.Html;
using Xunit;
using ZXing;

namespace RenlaRix.Tests
{
    public class CardTests
    {
        [Fact]
        public void StaffCardHoldsNameAndDecodableBarcodes()
        {
            // App.Main supplies the dictionary lists that give the document type, region, post,
            // subdivision and speciality used below.
            Main main = App.Main;
            Employee emp = new Employee
            {
                ID = Guid.NewGuid(),
                Surname = "Смирнова", Name = "Анна", Patroname = "Сергеевна",
                Birthdate = new DateTime(1980, 4, 12),
                Document = new DocumentEntity { Serie = "4503", Number = "123456", Type = main.DocumentTypeList[0] },
                Addresses = new List<AddressEntity> { new AddressEntity { Region = main.TerritoryList[0], Street = "Тверская", House = "1" } },
                EmployeeRecords = new List<CardRecord> { new CardRecord { Organisation = "Поликлиника", RecordPost = main.PostList[0], RecordSubdivision = main.SubdivisionList[0], DateBegin = new DateTime(2010, 3, 1) } },
                EmployeeSertificateEducation = new List<SertificateEducation> { new SertificateEducation { SertificateNumber = "77", IssueDate = new DateTime(2015, 1, 1), EducationSpeciality = main.SertificateSpecialityList[0] } }
            };

            string page = HtmlBuilder.Generate(emp);

            string html = File.ReadAllText(page, Encoding.GetEncoding(1251));
            Assert.Contains("Смирнова Анна Сергеевна", html);
            // Splitting on the tag gives one piece more than there are tags: "a<img x<img y"
            // splits into 3 pieces, so 2 images.
            int images = html.Split(new[] { "<img " }, StringSplitOptions.None).Length - 1;
            Assert.True(images >= 1);
            string text = "";
            for (int num = 1; num <= images; num++)
            {
                string gif = SystemVariables.CommonApplicationDataFolder + "temp\\" + emp.ID + "_" + num + ".gif";
                // The bytes are read first so that the GIF file is not held open while the bitmap
                // exists.
                using (Bitmap picture = new Bitmap(new MemoryStream(File.ReadAllBytes(gif))))
                {
                    BarcodeReader reader = new BarcodeReader();
                    reader.Options.PossibleFormats = new[] { BarcodeFormat.PDF_417 };
                    Result result = reader.Decode(picture);
                    Assert.NotNull(result);
                    // The decoded texts are joined in image order, so checks on the payload hold
                    // even when it is spread over several symbols.
                    text += result.Text;
                }
            }
            Assert.StartsWith("<EMP>", text);
            Assert.Contains(emp.ID.ToString(), text);
            // each property of a record has a tag of its own
            Assert.Single(Regex.Matches(text, "<RP>"));
        }

        [Fact]
        public void CardWithoutBirthdateOrSubdivisionIsWritten()
        {
            Main main = App.Main;
            // Birthdate, document fields, post and subdivision are left unset here, so generation
            // has to cope with those nulls.
            Employee emp = new Employee
            {
                ID = Guid.NewGuid(),
                Surname = "Кузнецов", Name = "Иван",
                Document = new DocumentEntity(),
                EmployeeRecords = new List<CardRecord> { new CardRecord { Organisation = "Поликлиника", DateBegin = new DateTime(2010, 3, 1) } }
            };

            string html = File.ReadAllText(HtmlBuilder.Generate(emp), Encoding.GetEncoding(1251));
            Assert.Contains("Кузнецов Иван", html);
        }
    }
}
