namespace PrinoRix
{
    // CCODE 1件分の PPARM の値
    class class_para_list
    {
        /// <summary>
        /// No length is fixed here; the array is sized wherever it is filled.
        /// </summary>
        public string[] p_list;
    }
}
