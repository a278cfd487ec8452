/*
 * Plain data holders for a list of spool units, each holding a stream and a function list.
 */
using System;

namespace PrinoRix
{
    public class class_spool_list
    {
        public class_spool_unit[] list;
        /// <summary>
        /// Kept separately from the array's length and starts at zero.
        /// </summary>
        public int count = 0;
    }

    public class class_spool_unit
    {
        public String stream;
        public String[] func_list;
        public int count = 0;
    }
}
