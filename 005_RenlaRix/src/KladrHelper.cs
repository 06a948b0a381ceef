/*
 * Looks up address territories through KLADRData and narrows them to the entries shown for one
 * address level. The last GetTerritory result is kept in _kladrList.
 * ComputeKladrForParticularLevel filters that list when Form_LoaderSmall runs it through the
 * delegate, so the list must be filled before the loader runs. LevelMaintenance and
 * ComputeNextLevel drive ComputeKladr for a text box whose Tag holds the previous level's
 * selection. Display names join a territory name with its classificator name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KladrSupport;
using KLADRDictionary;

namespace RenlaRix
{
    public class KladrHelper
    {

        private ComputeKladrListDelegate _computeKladrList;

        /// <summary>
        /// Deepest KladrLevel kept for child entries by ComputeKladrForParticularLevel.
        /// </summary>
        private int _computionKladrLevel;

        public List<Kladr> _kladrList { get; set; }
        public Form_LoaderSmall smallloader { get; set; }
        public List<KladrClassificator> KladrClassificatorList { get; set; }
        public List<Kladr> KladrForLevel { get; set; }

        /// <summary>
        /// Passed to the loader in ComputeKladr and read only there, so callers set it beforehand.
        /// </summary>
        public long TerritoryId { get; set; }
        
        public KladrHelper(int kladrLevel)
        {
            _computeKladrList = new ComputeKladrListDelegate(ComputeKladrForParticularLevel);
            _computionKladrLevel = kladrLevel;
        }

        public bool KladrExists(long Id)
        {
            // Replaces the cached list as a side effect; true means only that the lookup returned
            // a list, even an empty one.
            _kladrList = KLADRData.GetTerritory(Id);
            if (_kladrList != null)
            {
                return true;
            }
            return false;
        }

        public Kladr GetKladr(long Id, string name)
        {
            _kladrList = KLADRData.GetTerritory(Id);
            
            foreach (Kladr kladr in _kladrList)
            {
                if (kladr.Name.ToLower() == name.ToLower())
                {
                    return kladr;                    
                }
            }
            return null;
        }

        /// <summary>
        /// Works in two passes. The first collects the ParentType values of entries whose Parent is
        /// territoryId, made unique through Utility.GetUniques. The second keeps the type records
        /// themselves (ID equal to a type, ParentType null) and the children of territoryId with
        /// that type and a level within the limit. Example: for territoryId 100, children A and B
        /// with ParentType 5, and a record with ID 5, the types are {5} and the result is A, B and
        /// the record, in _kladrList order.
        /// </summary>
        public List<Kladr> ComputeKladrForParticularLevel(long territoryId)
        {
            if (_kladrList == null)
            {
                return null;
            }
            List<Kladr> tempKladrList = _kladrList;
            List<long> ParentTypes = new List<long>();
            foreach (Kladr kladr in tempKladrList)
            {
                if (kladr.Parent == territoryId)
                {
                    ParentTypes.Add(kladr.ParentType.Value);
                }
            }
            List<long> UniqueParentIds = Utility.GetUniques<long>(ParentTypes);
            List<Kladr> KladrForLevel = new List<Kladr>();
            foreach (Kladr kldr in _kladrList)
            {
                // The two conditions exclude each other, because one needs ParentType null and the
                // other needs it equal to an id; the ids are also unique, so each entry is added
                // at most once.
                foreach (long uniqueParentid in UniqueParentIds)
                {
                    if ((kldr.ID == uniqueParentid && kldr.ParentType == null) ||
                        (kldr.Parent == territoryId && kldr.ParentType == uniqueParentid && kldr.KladrLevel <= _computionKladrLevel))
                    {
                        KladrForLevel.Add(kldr);
                    }
                }
            }
            return KladrForLevel;
        }

        /// <summary>
        /// Loads the children of the tagged territory, falling back to its parent when that lookup
        /// returns null. It returns false only when both lookups return null. The level argument is
        /// not read.
        /// </summary>
        public bool NextLevel(object  levelTag, int level)
        {
            long territoryId = AddressHelper.GetTerritoryID<Kladr>(levelTag);
            _kladrList = KLADRData.GetTerritory(territoryId);
            if (_kladrList == null)
            {
                territoryId = AddressHelper.GetParentTerritoryID<Kladr>(levelTag);
                _kladrList = KLADRData.GetTerritory(territoryId);
                if (_kladrList == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Вычисляет список адресных объектов определенного уровня
        /// </summary>
        /// <returns>Возвращает true если список Kladr == 0 или произошла ошибка KLADRData.Error</returns>
        private bool ComputeKladr(object levelTag, out List<Kladr> kladrForLevel, int level)
        {
            kladrForLevel = null;
            // From level 3 on, the list is reloaded for the tag's territory, or for its parent,
            // before the loader runs; lower levels filter whatever _kladrList already holds.
            if (level >= 3)
            {
                long territoryId = AddressHelper.GetTerritoryID<Kladr>(levelTag);
                _kladrList = KLADRData.GetTerritory(territoryId);
                if (_kladrList == null)
                {
                    territoryId = AddressHelper.GetParentTerritoryID<Kladr>(levelTag);
                    _kladrList = KLADRData.GetTerritory(territoryId);
                }
                
            }
            smallloader = new Form_LoaderSmall(_computeKladrList);
            // The loader filters for TerritoryId, not for the tag's territory. A result of OK
            // takes the computed list and returns false at once, even when that list is empty.
            smallloader.ComputeKladr(TerritoryId, "Идет загрузка");
            if (smallloader.ShowDialog() == DialogResult.OK)
            {
                kladrForLevel = smallloader.KladrForLevel;
                smallloader.Dispose();
                return false;
            }
            else
            {
                smallloader.Dispose();
                long parentTerritoryId = 0;
                // A lookup error, or a cancel of the retry itself (level 0), ends the method with
                // true before any further retry.
                if (KLADRData.Error || level == 0)
                {
                    return true;
                }
                // Retries one step up. Levels up to 3 reload the tag's own territory and deeper
                // levels reload its parent. The method then recurses with level 0, so a second
                // non-OK result returns true instead of retrying again.
                parentTerritoryId = AddressHelper.GetTerritoryID<Kladr>(levelTag);
                if (level > 3)
                {
                    parentTerritoryId = AddressHelper.GetParentTerritoryID<Kladr>(levelTag);
                }
                _kladrList = KLADRData.GetTerritory(parentTerritoryId);
                this.ComputeKladr(null, out kladrForLevel, 0);                
            }
            // Reached only after the retry; an empty or null list from it reports true.
            return isKladrListEmpty(kladrForLevel);
        }

        private bool isKladrListEmpty(List<Kladr> kladrList)
        {
            if (kladrList == null)
            {
                return true;
            }
            if (kladrList.Count <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Computes only when the caller passes no list; a given list is just stored in
        /// KladrForLevel and false is returned. PrevControl must be a TextBox when computing,
        /// because its Tag is read.
        /// </summary>
        public bool LevelMaintenance(object PrevControl, ref List<Kladr> kladrForLevel, int level)
        {
            TextBox prevText = null;
            if (PrevControl is TextBox)
            {
                prevText = (TextBox)PrevControl;
            }

            bool Error = false;            
            if (kladrForLevel == null)
            {
                Error = ComputeKladr(prevText.Tag, out kladrForLevel, level);                
            }
            KladrForLevel = kladrForLevel;
            return Error;
        }

        /// <summary>
        /// Always recomputes, returning only the flag from ComputeKladr; the computed list is
        /// discarded and KladrForLevel is left unchanged.
        /// </summary>
        public bool ComputeNextLevel(object ctrl, int level)
        {
            TextBox Ctrl = null;
            if (ctrl is TextBox)
            {
                Ctrl = (TextBox)ctrl;
            }
            bool Error = false;
            List<Kladr> TempKladrForLevel;
            Error = ComputeKladr(Ctrl.Tag, out TempKladrForLevel, level);
            return Error;
        }

        public void RefreshKladrList(object value,object Defaultvalue)
        {
            if (value == null)
            {
                value = Defaultvalue;
            }
            long territoryId = AddressHelper.GetTerritoryID<KladrTerritory>(value);
            _kladrList = KLADRData.GetTerritory(territoryId);            
        }

        /// <summary>
        /// Only a KladrTerritory contributes its name; any other tag yields a space followed by the
        /// classificator name. A territory X with classificator Y gives "X Y".
        /// </summary>
        public string ReturnFullKladrName(object levelTag)
        {
            string returnValue = string.Empty;  
            string FullKladrName = string.Empty;
            if (levelTag is KladrTerritory)
            {
                KladrTerritory terr = (KladrTerritory)levelTag;
                FullKladrName = terr.Name;
            }
            string classificator = GetClassificator(levelTag);                       
            FullKladrName += " "+classificator;
            returnValue = FullKladrName;
            return returnValue;
        }

        private string GetClassificator(object levelTag)
        {
            string returnValue = string.Empty;
            // Starts at 0, so a tag of another type looks up classificator id 0; no match or a
            // null list yields an empty string.
            long? typeID = 0;
            if (levelTag is KladrTerritory)
            {
                KladrTerritory terr = (KladrTerritory)levelTag;
                typeID = (long?)terr.ParentType;
            }

            if (levelTag is Kladr)
            {
                Kladr kldr = (Kladr)levelTag;
                typeID = kldr.ParentType;
            }
            
            if (KladrClassificatorList != null)
            {
                KladrClassificator classificator = KladrClassificatorList.Find(cls => cls.ClassificatorID == typeID);
                if (classificator != null)
                {
                    returnValue = classificator.Name;
                }
            }
            return returnValue;
        }
        
    }
}
