using System;

namespace PrinoRix
{
    public class class_ce_list
    {
        public class_ce[] list;     //arrary of ce data
        /// <summary>
        /// Only the first count entries of list hold data; list stays null until assigned.
        /// </summary>
        public int count = 0;       //how many elements are filled in
        public class_ce_list()     //constructor
        {
        }
    }

    public class class_ce
    {
        public UInt32 ceid;     //1...
        public String cename;   //ETC,...
        public UInt32[] rpid_list;  //list of rpid(CE's RP)
        public String[] rpname_list;  //list of rpname (CE's RP)
        /// <summary>
        /// The RP arrays also start null; count says how many of their entries are filled.
        /// </summary>
        public int count = 0;       //how many elements are filled in
        
        public class_ce()       //constructor
        {
        }

    }
}
