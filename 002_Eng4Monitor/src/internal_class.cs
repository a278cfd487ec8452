/*
 * Plain data holders with public fields and no behavior, used to carry decoded message contents
 * and history records between other parts of the program. Many of them pair an int count field
 * with an array that starts null, so code filling them sets both the count and the array. Several
 * types nest: projects hold carriers and attributes, and event reports hold reports that hold
 * values.
 */
namespace PrinoRix
{
    /// <summary>
    /// Count and array of project records; count starts at 0 and prj_list at null.
    /// </summary>
    public class class_prj_info_list
    {
        public int count = 0;
        public class_prj_info[] prj_list = null;
    }

    /// <summary>
    /// One project: separate count/array pairs for carriers, material IDs, attributes and CE names,
    /// each left at 0 and null until filled, plus max_row.
    /// </summary>
    public class class_prj_info
    {
        public string prjid;
        public string mf;
        public int car_count = 0;
        public class_car_info[] car_list = null;
        public int mid_count = 0;
        public string[] mid_list = null;
        public string prrecipemethod;
        public string rcpid;
        public int attr_count = 0;
        public attr_info[] attr_list = null;
        public string prprocessstart;
        public int ce_count = 0;
        public string[] ce_list = null;
        public int max_row = 0;
    }

      /// <summary>
      /// One carrier within a project, holding its slot IDs and material IDs, each with its own
      /// count.
      /// </summary>
      public class class_car_info
    {
        public string carid;
        public int slot_count = 0;
        public string[] slot_id_list = null;
        public int mid_count = 0;
        public string[] mid_list = null;
    }

    public class attr_info
    {
        public string name;
        public string value;
    }

    /// <summary>
    /// An attribute holds either a single val or two value lists with their own format lists and
    /// counts, or a nested class_attr_list counted by multi_attr_count.
    /// </summary>
    public class class_attr
    {
        public string name;
        public string format;
        public string val;

        public string[] multi_val_format_list;
        public string[] multi_val2_format_list;

        public int multi_val_count = 0;
        public int multi_val2_count = 0;

        public string[] multi_val_list;
        public string[] multi_val2_list;
        public class_attr_list multi_attr_list;
        public int multi_attr_count = 0;
    }

    public class class_v
    {
        public string id;
        public string name;
        public string val;
    }

    public class mobj_error
    {
        public string port;
        public string err_code;
        public string err_text;
    }

    //EC info
    public class s2f30_ec_info
    {
        /// <summary>
        /// Every field here is a string, including min, max and nominal.
        /// </summary>
        public string id;
        public string name;
        public string min;
        public string max;
        public string nominal;
        public string units;
    }

    //EC info_list
    public class s2f30_ec_info_list
    {
        public int count = 0;
        public s2f30_ec_info[] list = null;
    }

    //AL info
    public class s5f6_al_info
    {
        public string id;
        public string name;
        public string alcd;
        public string altx;
    }

    //AL info_list
    public class s5f6_al_info_list
    {
        public int count = 0;
        public s5f6_al_info[] list = null;
    }

    /// <summary>
    /// prj_count pairs with id_list and err_count with err_list; r_count has no matching array.
    /// </summary>
    public class s16f18_ack_info
    {
        public int prj_count = 0;
        public string[] id_list = null;
        public string acka;
        public int err_count = 0;
        public mobj_error[] err_list = null;
        public int r_count = 0;
    }

    /// <summary>
    /// s_count is the only count for both s_list and strack_list; f_count_list holds one int per
    /// entry, alongside func_list.
    /// </summary>
    public class s2f44_ack_info
    {
      public string ack;
      public int s_count = 0;
      public string[] s_list = null;
      public string[] strack_list = null;
      public int[] f_count_list = null;
      public s2f44_func[] func_list;
	}
	
	public class s2f44_func
	{
	  public string[] f_list;	
	}
	
    //S2F46:Report Limit Settings Acknowledge
    public class s2f46_ack_info
    {
      /// <summary>
      /// v_count pairs with v_list; within each entry, lmt_ack_count is the one count for both
      /// limitid and limitack.
      /// </summary>
      public string ack;
      public int v_count  = 0;
      public s2f46_limit[] v_list = null;
	}

    public class s2f46_limit
    {
      public string vid;
      public string vname;
      public string lvack;
      public int lmt_ack_count = 0;
      public string[] limitid;
      public string[] limitack;
    }
		
	
    //S2F48:Report Limit Transaction Acknowledge
    public class s2f48_ack_info
    {
      /// <summary>
      /// Within each entry, lmt_limitid_count is the single count shared by limitid, upperdb and
      /// lowerdb.
      /// </summary>
      public int v_count  = 0;
      public s2f48_limit[] v_list = null;
	}

    public class s2f48_limit
    {
      public string vid;
      public string vname;
      public string units;
      public string limitmin;
      public string limitmax;
      public int lmt_limitid_count = 0;
      public string[] limitid;
      public string[] upperdb;
      public string[] lowerdb;
    }
	
	
    //S6F11 info
    public class s6f11_info
    {
        /// <summary>
        /// Root of a tree: the event holds rp_list, each report holds v_list, and each value can
        /// hold xv_list of further values.
        /// </summary>
        public string ceid;
        public string cename;
        public int rp_count = 0;
        public s6f11_rp_info[] rp_list = null;
    }

    public class s6f11_rp_info
    {
        public string rpid;
        public string rpname;
        public int v_count = 0;
        public s6f11_v_info[] v_list = null;
    }

    public class s6f11_v_info
    {
        public string vid;
        /// <summary>
        /// The only int field among the value fields; the others, including the value itself, are
        /// strings.
        /// </summary>
        public int format = 0;
        public string vname;
        public string vvalue;
        public int xvcount = 0;
        /// <summary>
        /// Self-referencing list, so nested values can go to any depth and readers have to recurse.
        /// </summary>
        public s6f11_v_info[] xv_list = null;
    }

    //CAR history info
    public class class_car_hist
    {
        /// <summary>
        /// Every attribute is a string, including slot_count, while s_count is the int that pairs
        /// with slot_list.
        /// </summary>
        public string date_time;
        public string operation;
        public string id;
        public string state;
        public string capacity;
        public string usage;
        public string map_status;
        public string id_status;
        public string acc_status;
        public string location;
        public string slot_count;
        public int s_count = 0;
        public class_car_slot_hist[] slot_list = null;
    }

    //CAR SLOT history info
    public class class_car_slot_hist
    {
        public string slot_id;
        public string state;
        public string mid;
        public string subst_id;
        public string location;
    }


    //SUBSTRATE history info
    public class class_subst_hist
    {
        /// <summary>
        /// loc_count (int) pairs with loc_list; loc_hist_count is a separate string field.
        /// </summary>
        public string date_time;
        public string operation;
        public string id;
        public string state;
        public string acquired_id;
        public string lot_id;
        public string location;
        public string source;
        public string destination;
        public string batch_location;
        public string pos_in_batch;
        public string id_status;
        public string material_status;
        public string loc_state;
        public string proc_state;
        public string usage;
        public string type;
        public int loc_count = 0;
        public string loc_hist_count;
        public class_subst_loc_hist[] loc_list = null;
    }

    //SUBSTRATE LOCATION history info
    public class class_subst_loc_hist
    {
        public string location;
        public string time_in;
        public string time_out;
    }

	//VID vid_list
	public class class_vv_list
	{
		/// <summary>
		/// count pairs with v_list.
		/// </summary>
		public int count = 0;
		public class_vv[] v_list = null;
	}
	
	/// <summary>
	/// link_list holds further class_vv items, so values nest recursively, with link_count as the
	/// count.
	/// </summary>
	public class class_vv
	{
		public string format;
		public string value;
		public int link_count = 0;
		public class_vv[] link_list = null;
	}
	
	//SVID sv_list
	
	public class class_sv_list
	{
		/// <summary>
		/// count pairs with sv_list.
		/// </summary>
		public int count = 0;
		public class_sv[] sv_list = null;
	}
	
	public class class_sv
	{
		public string svid;
		public string svname;
		public string units;
	}
}
