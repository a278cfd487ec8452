/*
 * Two-level container for limit data: an outer array of groups, each with an id, a name and its
 * own limit units.
 */
namespace PrinoRix
{
    public class class_limit_list
    {
        public class_limit_unit_list[] list;
        /// <summary>
        /// Kept apart from the array's length and starts at zero.
        /// </summary>
        public int count = 0;
    }

    public class class_limit_unit_list
    {
        public string vid;
        public string vname;
        public class_limit_unit[] list;
        public int count = 0;
    }
}
