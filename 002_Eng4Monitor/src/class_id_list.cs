/*
 * Holds how many IDs one history entry lists, and the ID strings themselves.
 */
namespace PrinoRix
{
    class class_id_list
    {//ID list
        public int count = 0;
        public string [] id_list = new string[1];
    }
}
