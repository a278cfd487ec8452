namespace PrinoRix
{
    // S5F5 1件分の ALID リスト
    public class class_s5f5_list
    {
        /// <summary>
        /// count matches list's length. list stays null when count is 0.
        /// </summary>
        public int count = 0;
        public class_s5f5[] list;
    }
}
