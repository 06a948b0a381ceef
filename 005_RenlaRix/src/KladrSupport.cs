/*
 * Fills the address levels of employees from KLADR territory data. BuildKladrChain walks every
 * address of every employee and resolves a missing KladrExport entry from the region and city. It
 * then hands that entry to KladrCompatibility, whose ComputeParentChain climbs the parents into
 * Chain. After sorting, the first six Chain entries fill SubRf, level2 to level6 and the postal
 * index. KladrCompatibility keeps tempList and Chain as shared working state, which is cleared
 * before each address; progress is reported per employee through an optional BackgroundWorker.
 */
namespace RenlaRix
{
    using KladrSupport;
    using RenlaRix.Data;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class BuildKladrChain
    {
        /// <summary>
        /// Created anew by each FillKladrExport call and reused for every address in that call.
        /// </summary>
        private KladrCompatibility kladrcompatible;

        /// <summary>
        /// One-based count of employees started so far; together with TotalRecords it gives the
        /// progress percentage.
        /// </summary>
        public int ProcessingRecord { get; private set; }

        public int TotalRecords { get; private set; }
        
        private IList<Employee> _employeeList;
        private System.ComponentModel.BackgroundWorker _worker; 
         
        /// <summary>
        /// Список регионов РФ
        /// </summary>
        public List<KladrTerritory> SubjectRf { get; set; }
        public List<KladrClassificator> KladrClassificatorList { get; set; }
        /// <summary>
        /// Инициализирует новый экземпляр класса BuildKladrChain
        /// </summary>
        public BuildKladrChain(IList<Employee> employeeList)
        {
            _employeeList = employeeList;
        }

        /// <summary>
        /// The worker must have WorkerReportsProgress enabled, because FillKladrExport calls
        /// ReportProgress on it.
        /// </summary>
        public BuildKladrChain(IList<Employee> employeeList, System.ComponentModel.BackgroundWorker worker)
        {
            this._employeeList = employeeList;
            _worker = worker;
            ProcessingRecord = 0;
            TotalRecords = 0;
        }
        /// <summary>
        /// Returns null for a null list or when no entry has the id.
        /// </summary>
        private Kladr FindElement(long id, List<Kladr> kladr)
        {
            Kladr returnValue = null;
            if (kladr != null)
            {
                returnValue = kladr.Find(x => x.ID == id);
            }
            return returnValue;
        }
        public void FillKladrExport()
        {
            // Without regions nothing happens: no address is filled and no progress is reported.
            if ((this.SubjectRf != null) && (this.SubjectRf.Count > 0))
            {
                this.kladrcompatible = new KladrCompatibility();
                if (this._employeeList != null)
                {
                    this.TotalRecords = this._employeeList.Count;
                }
                foreach (Employee employee in this._employeeList)
                {
                    this.ProcessingRecord++;
                    if (employee.Addresses != null)
                    {
                        foreach (RenlaRix.Data.AddressEntity addressEntity in employee.Addresses)
                        {
                            Kladr returnValue = null;
                            // Only addresses with no KladrExport but with a Region are resolved
                            // here; already resolved addresses go straight to the level fill.
                            if ((addressEntity.KladrExport == null) && (addressEntity.Region != null))
                            {
                                returnValue = null;
                                // Searches for the city among the entries found for the region
                                // name. A lookup error shows up in FullException and ends the
                                // whole run, with the employee and region in the message.
                                List<Kladr> territory = KLADRDictionary.KLADRData.GetTerritory(addressEntity.Region.Name, this.SubjectRf);
                                if (KLADRDictionary.KLADRData.FullException != null)
                                {
                                    throw new Exception(employee.Name + ". Ошибка KLADRData.GetTerritory(Name = " + addressEntity.Region.Name + " SubjectRf contain " + this.SubjectRf.Count + ")", KLADRDictionary.KLADRData.FullException);
                                }
                                returnValue = this.FindElement(addressEntity.City.ID, territory);
                                if (returnValue == null)
                                {
                                    // Fallback: reloads by the city's own Parent and searches
                                    // there.
                                    long territoryID = Convert.ToInt64(addressEntity.City.Parent);
                                    territory = KLADRDictionary.KLADRData.GetTerritory(territoryID);
                                    returnValue = this.FindElement(addressEntity.City.ID, territory);
                                }
                                if (returnValue == null)
                                {
                                    // An unresolved address is skipped; the other addresses
                                    // and employees are still processed.
                                    continue;
                                }
                                addressEntity.KladrExport = returnValue;
                            }
                            if (addressEntity.KladrExport != null)
                            {
                                // Levels are rebuilt on every run, including for addresses that
                                // already had a KladrExport.
                                this.BuildKladrFromLastLevel(addressEntity.KladrExport, addressEntity);
                            }
                        }
                    }
                    if (_worker != null)
                    {
                        // Reported after each employee, even one without addresses. Example: the
                        // 3rd of 8 gives 3 / 8 * 100 = 37.5, which Convert.ToInt32 rounds to 38,
                        // to the nearest even number.
                        double progress = (double)this.ProcessingRecord / (double)this.TotalRecords * 100;
                        _worker.ReportProgress(Convert.ToInt32(progress));
                    }
                }
            }
        }
        private void BuildKladrFromLastLevel(Kladr kladr, AddressEntity address)
        {
            // Both shared lists are cleared so that one address's chain does not carry into the
            // next.
            this.kladrcompatible.tempList.Clear();
            this.kladrcompatible.Chain.Clear();
            if (kladr != null)
            {
                this.kladrcompatible.ComputeParentChain(kladr);
            }
            KladrLevelComparer cmp = new KladrLevelComparer();
            // After sorting with KladrLevelComparer, each position maps to an address level: 1 to
            // SubRf and 2 to 6 to level2 to level6. Entries past the sixth are ignored.
            this.kladrcompatible.Chain.Sort(cmp);
            for (int i = 1; i <= this.kladrcompatible.Chain.Count; i++)
            {
                switch (i)
                {
                    case 1:
                        {
                            // Position 1 is matched against SubjectRf by ID; SubRf becomes null
                            // when no region has that id.
                            KladrTerritory territory = this.SubjectRf.Find( terr => terr.ID == this.kladrcompatible.Chain[i - 1].ID );
                            address.SubRf = territory;
                            // PostIndex is written only while it is null or empty, so a value
                            // already present is kept; otherwise the first position with a
                            // non-empty IndexCode wins.
                            if (string.IsNullOrEmpty(address.PostIndex))
                            {
                                address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                            }
                            break;
                        }
                    case 2:
                        address.level2 = this.kladrcompatible.Chain[i - 1];
                        if (string.IsNullOrEmpty(address.PostIndex))
                        {
                            address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                        }
                        break;

                    case 3:
                        address.level3 = this.kladrcompatible.Chain[i - 1];
                        if (string.IsNullOrEmpty(address.PostIndex))
                        {
                            address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                        }
                        break;

                    case 4:
                        address.level4 = this.kladrcompatible.Chain[i - 1];
                        if (string.IsNullOrEmpty(address.PostIndex))
                        {
                            address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                        }
                        break;

                    case 5:
                        address.level5 = this.kladrcompatible.Chain[i - 1];
                        if (string.IsNullOrEmpty(address.PostIndex))
                        {
                            address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                        }
                        break;

                    case 6:
                        address.level6 = this.kladrcompatible.Chain[i - 1];
                        if (string.IsNullOrEmpty(address.PostIndex))
                        {
                            address.PostIndex = this.kladrcompatible.Chain[i - 1].IndexCode;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Возвращает содержимое класса
        /// </summary>
        public override string ToString()
        {
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append("Configuration:\n");
            if (this._employeeList != null)
            {
                strbuilder.Append("Employee List contains " + this._employeeList.Count + "\n");
            }
            if (this.SubjectRf != null)
            {
                strbuilder.Append("SubjectRf List contains " + this.SubjectRf.Count + "\n");
            }
            if (this.KladrClassificatorList != null)
            {
                strbuilder.Append("KladrClassificator List contains " + this.KladrClassificatorList.Count + "\n");
            }
            return strbuilder.ToString();
        }
    }

    /// <summary>
    /// Holds the working lists for a parent chain. tempList collects one pass of parents found
    /// inside a single loaded list. Chain accumulates the full result, starting with the bottom
    /// element.
    /// </summary>
    public class KladrCompatibility
    {
        /// <summary>
        /// Содержит территориальный кусок цепочки каладра, и их крайние индексы
        /// </summary>
        public List<Kladr> tempList;
        /// <summary>
        /// Содержит итоговый вариант цепочки кладра
        /// </summary>
        public List<Kladr> Chain;
        /// <summary>
        /// The element a ComputeParentChain pass started from; comparing it with the pass's topmost
        /// parent stops the recursion.
        /// </summary>
        private Kladr CheckElement;

        /// <summary>
        /// Базовый конструктор
        /// </summary>
        public KladrCompatibility()
        {
            tempList = new List<Kladr>();
            Chain = new List<Kladr>();
        }
        /// <summary>
        /// Вычисление цепочки кладр и заполнение уровней
        /// </summary>
        /// <param name="address">Адрес сотрудника</param>
        /// <param name="SubjectRf">Список регионов РФ</param>
        public void ComputeKladrChainAndFillLevels(AddressEntity address, List<KladrTerritory> SubjectRf)
        {
            KladrTerritory terr = new KladrTerritory();
            terr.ID = address.Region.ID;
            terr.Name = address.Region.Name;
            terr.ParentType = null;
            RenlaRix.Dictionaries.KLADR cityInArea = address.District;
            RenlaRix.Dictionaries.KLADR cityInSubRf = address.City;
            // Picks the city from the region's entries, or the district if the city is absent, and
            // collects its parents into tempList; Chain is not touched, and ArrangeLevels reads
            // tempList.
            List<Kladr> SubRfCity = KLADRDictionary.KLADRData.GetTerritory(terr.Name, SubjectRf);
            long IdCityInArea = AddressHelper.GetTerritoryID<Kladr>(cityInSubRf);
            long AreaSubRfId = AddressHelper.GetTerritoryID<Kladr>(cityInArea);
            
            Kladr element = SubRfCity.Find(kldr => kldr.ID == IdCityInArea);
            if (element == null)
            {
                element = SubRfCity.Find(kldr => kldr.ID == AreaSubRfId);
            }
            
            if (element != null)
            {
                this.ComputeParentLevel( element.ID, SubRfCity );
            }
        }
        #region Рекурсивные методы
        /// <summary>
        /// Ищем родителя определенного Id в списке списке
        /// </summary>
        /// <param name="ParentId">Id родителя</param>
        /// <param name="list">Список Kladr</param>
        public void ComputeParentLevel(long? ParentId, List<Kladr> list)
        {
            // Recursively appends the entry with ParentId, then its ancestors, to tempList,
            // nearest first. It stops when an id is missing from list or an entry has no Parent,
            // so only ancestors inside this one list are found. A null list throws
            // ArgumentException.
            Kladr parent = null;
           if( list != null )
           {
               parent = list.Find(kldr => kldr.ID == ParentId);
           }else
           {
                throw new ArgumentException("Kladr list is empty");
           }

           if (parent != null)
           {
               tempList.Add(parent);               
           }
           if (parent != null)
           {
               if (parent.Parent != null)
               {
                   ComputeParentLevel(parent.Parent, list);
               }
           }
        }
        /// <summary>
        /// Вычисляет полную цепочку иерархии Kladr
        /// </summary>
        /// <param name="element">Kladr элемент нижней иерархии</param>
        public void ComputeParentChain(Kladr element)
        {
            if (element == null)
            {
                throw new ArgumentException("ComputeParentChain input parameter Element == 0");
            }
            Kladr tempelememt = element;
            List<Kladr> kaldrlist = null;
            // The bottom element is added only while Chain is empty, that is, on the first pass of
            // the recursion.
            if (Chain.Count == 0)
            {
                Chain.Add(tempelememt);
            }
            // Если Parent != null и уровень адресации не выше 4
            if (element.Parent != null && ( element.KladrLevel <= 4 && element.KladrLevel != null) )
            {
               // The direct lookup runs only for a known level no deeper than 4.
               kaldrlist = KLADRDictionary.KLADRData.GetTerritory((long)element.Parent);
            }
            if (kaldrlist == null)
            {
                // When the direct lookup was skipped or returned null, the parent id is tried with
                // its last 4, 5 and then 6 digits replaced by zeros, stopping at the first
                // non-null list. Example: 123456789 tries 123450000, then 123400000, then
                // 123000000. A null Parent gives an empty string and ends the method.
                string parentStr = element.Parent.ToString();
                if (!string.IsNullOrEmpty(parentStr))
                {
                    int count = 4;
                    string zero = "0000";
                    while (kaldrlist == null)
                    {
                        string temp = parentStr.Substring(0, parentStr.Length - count) + zero;
                        kaldrlist = KLADRDictionary.KLADRData.GetTerritory(Convert.ToInt64(temp));                        
                        count++;
                        zero += "0";
                        if (count == 7)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            // If every attempt returned null, kaldrlist is still null and ComputeParentLevel
            // throws ArgumentException.
            this.ComputeParentLevel( tempelememt.Parent, kaldrlist);
            CheckElement = tempelememt;
            if (tempList.Count > 0)
            {
                foreach (Kladr temp in tempList)
                {
                    Chain.Add(temp);                 
                }
                
                // The topmost parent found becomes the start of the next pass. If no parent was
                // found, tempelememt is still the checked element.
                tempelememt = tempList[tempList.Count - 1];
                tempList.Clear();
            }
            // Reference comparison: a pass that found no parents ends the recursion.
            if (CheckElement == tempelememt)
            {
                return;
            }
            ComputeParentChain(tempelememt);
        }
        #endregion
        /// <summary>
        /// Рассчитаывает уровни кладра для поля адреса по цепочке иерархии tempList
        /// </summary>
        /// <param name="address"></param>
        public void ArrangeLevels(AddressEntity address)
        {            
            // Reverses tempList so the top-level entry comes first. SubRf is filled from the first
            // entry without a Parent, and level2 to level6 by position; entries past the sixth are
            // not assigned.
            List<Kladr> newList = new List<Kladr>();
            for (int i = tempList.Count; i > 0; i--)
            {
                newList.Add(tempList[i - 1]);
            }
            if (newList.Count > 0)
            {
                tempList.Clear();
                foreach (Kladr item in newList)
                {
                    if (item.Parent == null)
                    {
                        // Writes into the existing SubRf object, so address.SubRf must already be
                        // set.
                        address.SubRf.ID = item.ID;
                        address.SubRf.Name = item.Name;
                        address.SubRf.ParentType = null;
                        break;
                    }                    
                }
                for (int i = 0; i < newList.Count; i++)
                {
                    if (i == 1)
                    {
                        address.level2 = newList[i];                        
                    }
                    if (i == 2)
                    {
                        address.level3 = newList[i];
                    }
                    if (i == 3)
                    {
                        address.level4 = newList[i];
                    }
                    if (i == 4)
                    {
                        address.level5 = newList[i];
                    }

                    if (i == 5)
                    {
                        address.level6 = newList[i];
                    }

                    // Overwritten at every position, so PostIndex ends as the IndexCode of the
                    // last entry in the reversed list, which is the nearest parent.
                    address.PostIndex = AddressHelper.GetValuefromField<Kladr>(newList[i], "IndexCode");                    
                }
            }
        }
    }
}
