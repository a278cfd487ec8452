namespace PrinoRix
{
    // FPP 1件分の CCODE リスト (CCODE ごとの PPARM は class_para_list)
    class class_ccode_list
    {
        /// <summary>
        /// The arrays stay null until filled; only ccode_count starts set, at 0.
        /// </summary>
        public int ccode_count = 0;
        public string[] ccode_list;
        public int[] para_count;
        public class_para_list[] para_list;
    }
}
