/*
 * Maps format codes to short type names and back, using two parallel arrays that end in sentinel
 * entries.
 */
namespace PrinoRix
{
    class format_name
    {
        public format_name()
        {
        }

        /// <summary>
        /// For example, get_name(44) finds 44 at index 10 and returns "U4"; an unknown code gives
        /// "????".
        /// </summary>
        public static string get_name(int fmt)
        {
            for (int i = 0; d_list[i] != 0xff; i++)
            {
                if (fmt == d_list[i])
                    return n_list[i];
            }
            return "????";
        }

        /// <summary>
        /// Matching is exact and case-sensitive: get_fmt("BOOL") returns 9, and an unknown name
        /// returns -1.
        /// </summary>
        public static int get_fmt(string name)
        {
            for (int i = 0; n_list[i] != "xxxx"; i++)
            {
                if (name == n_list[i])
                    return d_list[i];
            }
            return -1;
        }

        static int[] d_list = { 0, 16, 17, 8, 25, 26, 28, 24, 41, 42, 44, 40, 36, 32, 9, 0xff };
        static string[] n_list = { "L", "A", "J", "B", "I1", "I2", "I4", "I8", "U1", "U2", "U4", "U8", "F4", "F8", "BOOL", "xxxx" };

    }
}
