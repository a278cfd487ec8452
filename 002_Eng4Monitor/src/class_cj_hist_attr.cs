/*
 * Holds the columns of a control job history table as parallel string arrays, one array per
 * attribute and one element per history row, so index i across all arrays forms row i. setup
 * replaces every array with a fresh one of the given length and discards earlier contents; before
 * it is called each array has a single null slot.
 */
namespace PrinoRix
{
    // CJ履歴(S14F9, CJ変更履歴)の1行ごとの属性
    // [日付時刻, (ｵﾍﾟﾚｰｼｮﾝ), CJID, CarInSpec, CurPRJob, DataCollectionPlan, MtrlOutByStatus,
    //  MtrlOutSpec, PauseEvent, ProcessingCtrlSpec, ProcessingOrderMgmt, PRJobStatusList, StartMethod]
    public class class_cj_hist_attr
    {
        public string[] dt_list = new string[1];
        public string[] ope_list = new string[1];
        public string[] h_id_list = new string[1];
        public string[] h_carin_list = new string[1];
        public string[] h_prjob_list = new string[1];
        public string[] h_dcp_list = new string[1];
        public string[] h_mobs_list = new string[1];
        public string[] h_mos_list = new string[1];
        public string[] h_pevent_list = new string[1];
        public string[] h_pcs_list = new string[1];
        public string[] h_pom_list = new string[1];
        public string[] h_psl_list = new string[1];
        public string[] h_sm_list = new string[1];

        // 履歴件数分のリストを用意する
        public void setup(int count)
        {
            // All thirteen arrays get the same length, which keeps a row index valid across them;
            // a count of 0 gives empty arrays and a negative count throws.
            dt_list = new string[count];
            ope_list = new string[count];
            h_id_list = new string[count];
            h_carin_list = new string[count];
            h_prjob_list = new string[count];
            h_dcp_list = new string[count];
            h_mobs_list = new string[count];
            h_mos_list = new string[count];
            h_pevent_list = new string[count];
            h_pcs_list = new string[count];
            h_pom_list = new string[count];
            h_psl_list = new string[count];
            h_sm_list = new string[count];
        }
    }
}
