/*
 * Overwrites each employee's personal data in place with fixed placeholder values and assigns each
 * a distinct generated SNILS from a running counter. A separate instance method tests whether a
 * string passes as a twelve-digit personal INN.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RenlaRix.Data;

namespace RenlaRix.Anonimize
{    
     public class Anonymizer
    {
        public  bool VerifyInn(string inn)
        {
            // The pattern is unanchored, so any string containing twelve digits in a row matches;
            // only then is the checksum test applied.
            bool res = Regex.IsMatch(inn, @"([0-9]){12}");
            if (Regex.IsMatch(inn, @"([0-9]){12}"))
            {
                res &= ControlSum.CheckINNPHYS(inn);
            }
            
            return res;             
        }
        public static void Anonimize(List<Employee> employeeList)
        {
            // The counter starts at 1, so the first employee gets GenerateSnils(1), which is
            // "001-001-999-65".
            int I = 1;
            foreach (Employee emp in employeeList)
            {
                emp.Name = "Иван";
                emp.Surname = "Иванов";
                emp.Patroname = "Иванович";
                // A null document, region or address list is skipped, while the name fields and
                // INN are always set.
                if (emp.Document != null)
                {
                    emp.Document.Number = "111111";
                    emp.Document.Serie = "2222";
                    emp.Document.Issued = "Скрыто";
                    emp.Document.IssueDate = DateTime.Today;
                }
                emp.INN = "500100732259";
                if (emp.Region != null)
                {
                    emp.Region.Name = "Скрыто";
                    emp.Region.OUZ = "Скрыто";
                }
                if (emp.Addresses != null)
                {
                    foreach (AddressEntity addr in emp.Addresses)
                    {
                        addr.Building = "Скрыто";
                        addr.Apartment = "Скрыто";
                        addr.Street = "Скрыто";
                        addr.House = "Скрыто";
                        addr.Housing = "Скрыто";
                        addr.House = "Скрыто";
                    }
                }
                emp.SNILS = SnilsConfigurator.GenerateSnils(I);
                SnilsConfigurator.VerifySnils(emp.SNILS);

                I++;
            }
        }
    }
   
}
