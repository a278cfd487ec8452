/*
 * Groups an array of class_s2f37 items with a count and a string field.
 */
namespace PrinoRix
{
    public class class_s2f37_list
    {
        public string ceed;
        public class_s2f37[] list;
        /// <summary>
        /// Starts at zero and is never set from the array's length here.
        /// </summary>
        public int count = 0;
    }
}
