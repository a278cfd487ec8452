/*
 * Each class pairs an array with an int count starting at zero; no constructor allocates the
 * array, so it stays null until assigned.
 */
namespace PrinoRix
{
    public class class_attr_list
    {
        public class_attr[] list;
        public int count = 0;
    }

    public class class_vg_list
    {
        /// <summary>
        /// Elements are class_v_list objects, so this holds a list of lists.
        /// </summary>
        public class_v_list[] list;
        public int count = 0;
    }

    public class class_v_list
    {
        public class_v[] list;
        public int count = 0;
    }

    public class mobj_error_list
    {
        public mobj_error[] list;
        public int count = 0;
    }

    public class class_str_list
    {
        public string[] list;
        public int count = 0;
    }
}
