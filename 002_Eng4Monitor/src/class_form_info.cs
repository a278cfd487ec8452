/*
 * Keeps static registries of the monitor's forms, keyed by an integer code hx whose range selects
 * the table. Codes 0–12 are information forms and 500–512 their change forms. Codes 100–116 are
 * sent requests, with 300–316 their received replies; codes 200–251 are received requests, with
 * 400–451 their sent replies. The same codes index the parallel title and message-ID tables used
 * to build window titles and file names. Codes 0–12 also own per-ID form tables (0–5 in
 * f_bid_list, 6–12 in f_sid_list). init_form_list_all must create these before set_id_form_list,
 * get_id_form_list or del_id_form_list is called.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography;

using ZalvaLin;

namespace PrinoRix
{
  class class_form_info
  {


    /// <summary>
    /// Capacity of each per-ID form table; init_form_list_all passes one per code, 512 for the
    /// substrate table and 256 for the others.
    /// </summary>
    public const int EC_SIZE		= 256 ;
    public const int SV_SIZE		= 256 ;
    public const int DV_SIZE		= 256 ;
    public const int RP_SIZE		= 256 ;
    public const int CE_SIZE		= 256 ;
    public const int AL_SIZE		= 256 ;
    public const int PP_SIZE		= 256 ;
    public const int FPP_SIZE		= 256 ;
    public const int RCP_SIZE		= 256 ;
    public const int PJ_SIZE		= 256 ;
    public const int CJ_SIZE		= 256 ;
    public const int CAR_SIZE		= 256 ;
    public const int SUBST_SIZE		= 512 ;
    private const uint NIL		= 0xFFFFFFFF ;

    /// <summary>
    /// Indexed by hx for codes 0–12 and by hx−500 for codes 500–512.
    /// </summary>
    public static formCommon[] f_common_list   = new formCommon [13] ;
    public static formCommon[] f_common_chg_list = new formCommon [13] ;
    /// <summary>
    /// Indexed by hx−100, hx−300, hx−200 and hx−400 respectively, so each array's length equals the
    /// width of its code range.
    /// </summary>
    public static formSecsMsg[] f_EQ_secs_req_list	= new formSecsMsg  [17] ;
    public static formSecsMsg[] f_HOST_secs_rsp_list   = new formSecsMsg  [17] ;
    public static formSecsMsg[] f_HOST_secs_req_list   = new formSecsMsg  [52] ;
    public static formSecsMsg[] f_EQ_secs_rsp_list = new formSecsMsg  [52] ;
    /// <summary>
    /// Indexed by hx or hx−500; only the first 13 entries are reached through the code ranges
    /// handled here.
    /// </summary>
    public static string[] V_title_list = {"EC 装置定数","SV 装置状態変数","DVVAL 装置データ変数",
				    "REPORT レポート","CE 収集イベント","ALARM アラーム","PP プロセス・プログラム",
				    "FPP 書式付きプロセス・プログラム","RECIPE レシピ","PJ プロセス・ジョブ","CJ コントロール・ジョブ",
				    "CARRIER キャリア","SUBSTRATE 基板","CT",""};
    public static string[] file_name_V = {"EC","SV","DV","RP","CE","AL","PP","FPP","RCP","PJ","CJ","CAR","SUBST","CT",""};

    /// <summary>
    /// Parallel to HX_S_msgid: entry k serves both code 100+k and code 300+k.
    /// </summary>
    private static string[] HX_S_title  = {"ｵﾝﾗｲﾝ確認",
				      "通信確立",
				      "日付時刻要求",
				      "ｱﾗｰﾑ通知",
				      "ﾄﾚｰｽﾃﾞｰﾀ",
				      "収集ｲﾍﾞﾝﾄ通知",
				      "プロセスプログラム",
				      "プロセスプログラム要求",
				      "FPP送信",
				      "FPP要求",
				      "端末メッセージ",
				      "ﾚｼﾋﾟﾈｰﾑｽﾍﾟｰｽｺﾏﾝﾄﾞ",
				      "ﾚｼﾋﾟﾈｰﾑｽﾍﾟｰｽﾘﾈｰﾑ",
				      "ﾚｼﾋﾟ ｽﾍﾟｰｽﾃﾞｰﾀ",
				      "ﾚｼﾋﾟ ｽﾃｰﾀｽ要求",
				      "レシピ",
				      "レシピ情報要求",
	};
    /// <summary>
    /// Each value packs stream and function as stream*256 + function, so 0x60B is 6*256 + 11 and
    /// prints as S6F11.
    /// </summary>
    private static  int[] HX_S_msgid = { 0x101, 0x10D, 0x211, 0x501, 0x601, 0x60B, 0x703, 0x705, 0x717, 0x719, 0xA01, 0xF03, 0xF05, 0xF07, 0xF09, 0xF0D, 0xF11};
    /// <summary>
    /// Parallel to HX_R_msgid, with 52 entries each: entry k serves both code 200+k and code 400+k.
    /// </summary>
    private static string[] HX_R_title  = {"ｵﾝﾗｲﾝ確認",
			        "装置状態要求",
				"状態変数一覧要求",
				"通信確立",
				"ｵﾌﾗｲﾝ要求",
				"ｵﾝﾗｲﾝ要求",
				"装置定数要求",
				"装置定数変更",
				"時刻要求",
				"ﾄﾚｰｽ条件設定",
				"装置定数名一覧要求",
				"時刻設定要求",
				"ﾚﾎﾟｰﾄ設定",
				"ｲﾍﾞﾝﾄﾚﾎﾟｰﾄ設定",
				"ｲﾍﾞﾝﾄﾚﾎﾟｰﾄ有効/無効設定",
				"ﾎｽﾄｺﾏﾝﾄﾞ送信",
				"ｽﾌﾟｰﾙの設定",
				"変数ﾘﾐｯﾄ属性定義",
				"変数ﾘﾐｯﾄ属性一覧要求",
				"Enhanced Remote Command",
				"ｷｬﾘｱｱｸｼｮﾝ要求",
				"ﾎﾟｰﾄｸﾞﾙｰﾌﾟｱｸｼｮﾝ要求",
				"ﾎﾟｰﾄｱｸｼｮﾝ要求",
				"Change Access",
				"ｱﾗｰﾑ有効/無効設定",
				"ｱﾗｰﾑﾘｽﾄ要求",
				"ｲﾍﾞﾝﾄﾚﾎﾟｰﾄ要求",
				"個別ﾚﾎﾟｰﾄ要求",
				"ｽﾌﾟｰﾙﾃﾞｰﾀ要求",
				"ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ送信",
				"ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ要求",
				"ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ削除指示",
				"ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ一覧要求",
				"ﾌｫｰﾏｯﾄ付ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ送信",
				"ﾌｫｰﾏｯﾄ付ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ要求",
				"端末表示、ｼﾝｸﾞﾙﾌﾞﾛｯｸ",
				"端末表示、ﾏﾙﾁﾌﾞﾛｯｸ",
				"Create Object Request(Cj)",
				"Delete Object Request(Cj)",
				"Recipe Namespace action",
				"Recipe Namespace rename",
				"Recipe Space Request",
				"Recipe Status Request",
				"Recipe Create Request",
				"Recipe Retrieve Req",
				"Process Job Cmd Request",
				"PrJob Create Enh",
				"PrJob Multi Create",
				"PrJob Deque",
				"Pr Get All Job",
				"Pr Get Space ",
				"Control Job Command Reque",
	};
    private static int[] HX_R_msgid = { 0x101, 0x103, 0x10B, 0x10D, 0x10F, 0x111, 0x20D, 0x20F, 0x211, 0x217, 0x21D,
				     0x21F, 0x221, 0x223, 0x225, 0x229, 0x22B, 0x22D, 0x22F, 0x231, 0x311,
				     0x317, 0x319, 0x31B, 0x503, 0x505, 0x60F, 0x613, 0x617, 0x703, 0x705,
				     0x711, 0x713, 0x717, 0x719, 0xA03, 0xA05, 0xE09, 0xE0B, 0xF03, 0xF05,
				     0xF07, 0xF09, 0xF0D, 0xF11, 0x1005, 0x100B, 0x100F, 0x1011, 0x1013,
				     0x1015, 0x101B,
    } ;

    /// <summary>
    /// One slot of a per-ID table; an unused slot has id "" and a null form.
    /// </summary>
    private class id_form
    {
      public string id ;
      public formCommon f ;
    }

    /// <summary>
    /// size equals the length of list and bounds every scan.
    /// </summary>
    private class id_form_list
    {
      public int size ;
      public id_form[] list ;
    }
    /// <summary>
    /// f_bid_list holds codes 0–5 at index hx, and f_sid_list holds codes 6–12 at index hx−6.
    /// </summary>
    static id_form_list[] f_bid_list = new id_form_list [6];
    static id_form_list[] f_sid_list = new id_form_list [7];

    /// <summary>
    /// Flags are read back at hx−100 and hx−200, so only the first 17 entries of the EQ array are
    /// reached. Both arrays start all false.
    /// </summary>
    public static bool[] EQ_secs_msg_form_enable_list  = new bool[345]  ;
    public static bool[] HOST_secs_msg_form_enable_list =new bool[52] ;
    
    /// <summary>
    /// Replaces the table for hx with a fresh one of max empty slots; codes outside 0–12 are
    /// ignored.
    /// </summary>
    public static void init_id_form_list( int hx , int max )
    {
      int lx ;
      if( hx < 0 || hx > 12 ) return ;
      if( hx <= 5 )
      {
	lx = hx ;
	f_bid_list[lx] = new id_form_list();
        f_bid_list[lx].size = max ;
	f_bid_list[lx].list = new id_form [ max ] ;
	for( int i = 0 ; i < max ; i++ )
	{
	  f_bid_list[lx].list[i] = new id_form();
	  f_bid_list[lx].list[i].id = "" ;
	}
      }
      else
      {
	lx = hx - 6 ;
	f_sid_list[lx] = new id_form_list();
        f_sid_list[lx].size = max ;
	f_sid_list[lx].list = new id_form [ max ] ;
	for( int i = 0 ; i < max ; i++ )
	{
	  f_sid_list[lx].list[i] = new id_form();
	  f_sid_list[lx].list[i].id = "" ;
	  f_sid_list[lx].list[i].f = null ;
	}
      }
    }

    /// <summary>
    /// Stores f under id in the first slot whose form is null. If id is already present the call
    /// does nothing, and if every slot is taken the form is not stored. An empty id matches the ""
    /// of any unused slot, so it returns before anything is stored.
    /// </summary>
    public static void set_id_form_list( int hx , formCommon f , string id)
    {
      if( hx < 0 || hx > 12 ) return ;
      int lx ;

      lx = hx ;
      int hole = -1 ;
      if( hx <= 5 )
      {
	// A single pass checks the whole table for a duplicate while remembering the first free slot.
	// Finding a free slot does not cut the duplicate check short.
	for( int i = 0 ; i < f_bid_list[lx].size ; i++ )
	{
	  if( f_bid_list[lx].list[i].id == id ) return ;
	  if( hole < 0 )
	  {
	    if( f_bid_list[lx].list[i].f == null ) hole = i ;
	  }
	}
	if( hole == -1 ) return ;
	f_bid_list[lx].list[hole].id = id ;
	f_bid_list[lx].list[hole].f = f ;
      }
      else
      {
	lx = hx - 6 ;
	for( int i = 0 ; i < f_sid_list[lx].size ; i++ )
	{
	  if( f_sid_list[lx].list[i].id == id ) return ;
	  if( hole < 0 )
	  {
	    if( f_sid_list[lx].list[i].f == null ) hole = i ;
	  }
	}
	if( hole == -1 ) return ;
	f_sid_list[lx].list[hole].id = id ;
	f_sid_list[lx].list[hole].f = f ;
      }
      
    }

    /// <summary>
    /// Linear search that returns the form stored under id. It returns null when the code is out of
    /// range or the id is absent.
    /// </summary>
    public static formCommon get_id_form_list( int hx , string id)
    {
      if( hx < 0 || hx > 12 ) return null ;
      int lx ;
      

      lx = hx ;
      if( hx <= 5 )
      {
	for( int i = 0 ; i < f_bid_list[lx].size ; i++ )
	{
	  if( f_bid_list[lx].list[i].id == id ) return f_bid_list[lx].list[i].f ;
	}
	return null ;
      }
      else
      {
	lx = hx - 6 ;
	for( int i = 0 ; i < f_sid_list[lx].size ; i++ )
	{
	  if( f_sid_list[lx].list[i].id == id ) return f_sid_list[lx].list[i].f ;
	}
        return null ;
      }
    }

    /// <summary>
    /// Resets only the first slot holding id to the unused state, so set_id_form_list can reuse it;
    /// an absent id changes nothing.
    /// </summary>
    public static void del_id_form_list( int hx , string id )
    {
      if( hx < 0 || hx > 12 ) return ;
      int lx ;
      

      lx = hx ;
      if( hx <= 5 )
      {
	for( int i = 0 ; i < f_bid_list[lx].size ; i++ )
	{
	  if( f_bid_list[lx].list[i].id == id ) 
	  {
	    f_bid_list[lx].list[i].f    = null ;
	    f_bid_list[lx].list[i].id   = "" ;
	    break ;
	  }
	}
      }
      else
      {
	lx = hx - 6 ;
	for( int i = 0 ; i < f_sid_list[lx].size ; i++ )
	{
	  if( f_sid_list[lx].list[i].id == id ) 
	  {
	    f_sid_list[lx].list[i].f    = null ;
	    f_sid_list[lx].list[i].id   = "" ;
	    break ;
	  }
	}
      }
    }

    /// <summary>
    /// Codes 0–12 read f_common_list directly, and 500–512 read f_common_chg_list at hx−500, so 503
    /// gives entry 3. Any other code returns null.
    /// </summary>
    public static formCommon get_form_common( int hx )
    {
      if( hx >= 0 && hx <= 12 )
      {
        return f_common_list[ hx ] ;
      }
      else if( hx >= 500 && hx <= 512)
      {
        return f_common_chg_list[ hx-500 ] ;
      }
      return null ;
    }
    /// <summary>
    /// Uses the same ranges as get_form_common; other codes are ignored.
    /// </summary>
    public static void set_form_common( int hx , formCommon f )
    {
      if( hx >= 0 && hx <= 12 )
      {
        f_common_list[hx] = f ;
      }
      else if( hx >= 500 && hx <= 512)
      {
        f_common_chg_list[hx-500] = f ;
      }
    }

    /// <summary>
    /// The ranges are checked in turn and do not overlap, so each code maps to one array slot; for
    /// example, 205 gives f_HOST_secs_req_list[5].
    /// </summary>
    public static formSecsMsg get_form_secs_msg( int hx )
    {
      if( hx >= 100 && hx <= 116)
      {
        return f_EQ_secs_req_list[ hx-100 ] ;
      }
      else if( hx >= 300 && hx <= 316)
      {
        return f_HOST_secs_rsp_list[ hx-300 ] ;
      }
      else if( hx >= 200 && hx <= 251)
      {
        return f_HOST_secs_req_list[ hx-200 ] ;
      }
      else if( hx >= 400 && hx <= 451)
      {
        return f_EQ_secs_rsp_list[hx-400] ;
      }
      return null ;
    }
    public static void set_form_secs_msg( int hx , formSecsMsg f )
    { 
      if( hx >= 100 && hx <= 116)
      {
        f_EQ_secs_req_list[hx-100] = f ;
      }
      else if( hx >= 300 && hx <= 316)
      {
        f_HOST_secs_rsp_list[hx-300] = f ;
      }
      else if( hx >= 200 && hx <= 251)
      {
        f_HOST_secs_req_list[hx-200] = f ;
      }
      else if( hx >= 400 && hx <= 451)
      {
        f_EQ_secs_rsp_list[hx-400] = f ;
      }
    }

    /// <summary>
    /// hx 4 gives the CE title followed by "情報", and hx 504 gives the same title followed by
    /// "更新情報"; other codes give "".
    /// </summary>
    public static string get_v_info_title( int hx )
    {
      string ret = "" ;
      if( hx >= 0 && hx <= 12 )
      {
	ret = V_title_list[hx] + "情報" ;
      }
      else if( hx >= 500 && hx <= 512)
      {
	ret = V_title_list[hx-500] + "更新情報" ;
      }
      return ret ;
    }

    /// <summary>
    /// hx 1 gives "SV_info" and hx 501 gives "SV_chg_info"; other codes give "".
    /// </summary>
    public static string get_info_name( int hx )
    {
      string ret = "" ;
      if( hx >= 0 && hx <= 12 )
      {
	ret = file_name_V[hx] + "_info" ;
      }
      else if( hx >= 500 && hx <= 512)
      {
	ret = file_name_V[hx-500] + "_chg_info" ;
      }
      return ret ;
    }
    /// <summary>
    /// Reply codes 300–316 and 400–451 reuse the request's table entry with the function number
    /// raised by one. For hx 305, HX_S_msgid[5] is 0x60B, and adding 1 gives 0x60C, so the result
    /// starts "S6F12 " followed by the title and the reply suffix.
    /// </summary>
    public static string get_secs_msg_title( int hx )
    {
      int msgid = 0 ;
      string title = "" ;
      if( hx >= 100 && hx <= 116)
      {
        msgid = HX_S_msgid[ hx-100 ] ;
	title = HX_S_title[hx-100] + " メッセージ 送信履歴情報" ;
      }
      else if( hx >= 200 && hx <= 251)
      {
        msgid = HX_R_msgid[ hx-200 ] ;
	title = HX_R_title[hx-200] + " メッセージ 受信履歴情報" ;
      }
      else if( hx >= 300 && hx <= 316)
      {
        msgid = HX_S_msgid[ hx-300 ] + 1 ;
	title = HX_S_title[hx-300] + " 応答メッセージ受信履歴情報" ;
      }
      else if( hx >= 400 && hx <= 451)
      {
        msgid = HX_R_msgid[ hx-400 ] + 1;
	title = HX_R_title[hx-400] + " 応答メッセージ 送信履歴情報" ;
      }
      else {
	return "" ;
      }
      // Splits the packed value back into stream (msgid / 256) and function (msgid % 256).
      int same  = msgid / 256 ;
      int func  = msgid % 256 ;
      return "S"+same.ToString()+"F"+func.ToString()+" "+title ;
    }

    /// <summary>
    /// Same lookup as get_secs_msg_title, but it yields a short key with a direction suffix. hx 200
    /// reads 0x101 and gives "S1F1_recv"; hx 400 reads 0x101 + 1 and gives "S1F2_send".
    /// </summary>
    public static string get_req_msgid( int hx )
    {
      int msgid = 0 ;
      string title = "" ;
      if( hx >= 100 && hx <= 116)
      {
        msgid = HX_S_msgid[ hx-100 ] ;
	title = "_send" ;
      }
      else if( hx >= 200 && hx <= 251)
      {
        msgid = HX_R_msgid[ hx-200 ] ;
	title = "_recv" ;
      }
      else if( hx >= 300 && hx <= 316)
      {
        msgid = HX_S_msgid[ hx-300 ] + 1;
	title = "_recv" ;
      }
      else if( hx >= 400 && hx <= 451)
      {
        msgid = HX_R_msgid[ hx-400 ] + 1 ;
	title = "_send" ;
      }
      else {
	return "" ;
      }
      int same  = msgid / 256 ;
      int func  = msgid % 256 ;
      return "S"+same.ToString()+"F"+func.ToString()+title ;
    }
    /// <summary>
    /// Routes sent-request codes 100–116 and received-request codes 200–251 to their flag arrays;
    /// reply codes 300–316 and 400–451 are not stored.
    /// </summary>
    public static void set_secs_msg_form_enable_list( int hx , bool b )
    {
      if( hx <= 116 && hx >= 100 )
      {
        set_EQ_secs_msg_form_enable_list( hx , b );
      }
      else if( hx <= 251 && hx >= 200 )
      {
        set_HOST_secs_msg_form_enable_list(hx,b);
      }
    }
    /// <summary>
    /// Codes outside 100–116 always read as enabled; codes inside read the stored flag, which stays
    /// false until set.
    /// </summary>
    public static bool get_EQ_secs_msg_form_enable_list( int hx )
    {
      bool ret ;
      if( hx > 116 || hx < 100) ret = true ;
      else ret = EQ_secs_msg_form_enable_list[hx-100] ;
      return ret ;
    }
    public static void set_EQ_secs_msg_form_enable_list( int hx , bool b )
    {
      if( hx > 116 || hx < 100) return  ;
      else EQ_secs_msg_form_enable_list[hx-100] = b ;
    }
    /// <summary>
    /// Same rule for codes 200–251: outside the range reads as enabled, inside reads the stored
    /// flag.
    /// </summary>
    public static bool get_HOST_secs_msg_form_enable_list( int hx )
    {
      bool ret ;
      if( hx > 251 || hx < 200) ret = true ;
      else ret = HOST_secs_msg_form_enable_list[hx-200] ;
      return ret ;
    }
    public static void set_HOST_secs_msg_form_enable_list( int hx , bool b )
    {
      if( hx > 251 || hx < 200) return  ;
      else HOST_secs_msg_form_enable_list[hx-200] = b ;
    }
    /// <summary>
    /// Must run before any per-ID table call, since those calls dereference the table for the code.
    /// Codes map to tables as 0 EC, 1 SV, 2 DV, 3 RP, 4 CE, 5 AL, 6 PP, 7 PJ, 8 CJ, 9 RCP, 10 CAR,
    /// 11 FPP and 12 SUBST. Each init_id_form_list call replaces the list object created just
    /// before it.
    /// </summary>
    public static void init_form_list_all()
    {
      f_bid_list[0] = new id_form_list();
      f_bid_list[1] = new id_form_list();
      f_bid_list[2] = new id_form_list();
      f_bid_list[3] = new id_form_list();
      f_bid_list[4] = new id_form_list();
      f_bid_list[5] = new id_form_list();
      init_id_form_list( 0 , class_form_info.EC_SIZE ) ;
      init_id_form_list( 1 , class_form_info.SV_SIZE ) ;
      init_id_form_list( 2 , class_form_info.DV_SIZE ) ;
      init_id_form_list( 3 , class_form_info.RP_SIZE ) ;
      init_id_form_list( 4 , class_form_info.CE_SIZE ) ;
      init_id_form_list( 5 , class_form_info.AL_SIZE ) ;
      f_sid_list[0] = new id_form_list();
      f_sid_list[1] = new id_form_list();
      f_sid_list[2] = new id_form_list();
      f_sid_list[3] = new id_form_list();
      f_sid_list[4] = new id_form_list();
      f_sid_list[5] = new id_form_list();
      f_sid_list[6] = new id_form_list();
      init_id_form_list( 6 , class_form_info.PP_SIZE ) ;
      init_id_form_list( 7 , class_form_info.PJ_SIZE ) ;
      init_id_form_list( 8 , class_form_info.CJ_SIZE ) ;
      init_id_form_list( 9 , class_form_info.RCP_SIZE ) ;
      init_id_form_list( 10 , class_form_info.CAR_SIZE ) ;
      init_id_form_list( 11 , class_form_info.FPP_SIZE ) ;
      init_id_form_list( 12 , class_form_info.SUBST_SIZE ) ;
    }
  }
}
