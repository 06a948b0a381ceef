/*
 * Attribute carrying a name string and an optional second string; the one-argument constructor
 * leaves LinkList null, and both values stay replaceable through their properties afterwards.
 */
using System;

namespace RenlaRix.Data
{
    public class ParusSynonym : System.Attribute
    {
        protected string iName;
        protected string  iLinkList;
        

        public ParusSynonym(string t)
        {
            iName = t;
        }
        public ParusSynonym(string t,string l)
        {
            iName = t;
            iLinkList = l;
        }
        public string Name
        {
            get { return iName; }
            set { iName = value; }
        }
        public string LinkList
        {
            get { return iLinkList; }
            set { iLinkList = value; }
        }
       

    }
}
