/*
 * Dispatches received response messages. Each message is keyed on its stream and an adjusted
 * function number, and the matching class_decode_rsp_msg decoder fills the shared para row. The
 * row is then written to history under a fixed index, followed by a refresh message. The time
 * always goes into para[0] before decoding. The indices run from 400 to 451, one per case in case
 * order, and several pairs reuse the generic ack decoder while keeping their own index.
 */
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class sxfy_E_rsp {
    /// <summary>
    /// Static and reused by every call. It is sized to the history table's column limit, and count
    /// is passed along as the number of columns in the row.
    /// </summary>
    static string[] para   = new string[class_hist.MAX_COLUMN];
    /// <summary>
    /// Set to 1 before decoding so the time column is counted; each decoder returns the final
    /// column count.
    /// </summary>
    static int      count = 0 ;
    private const int S1 = 80 ;
    private const int R1 = 0x80 + 0x01 ;
    private const int R2 = 0x80 + 0x40 + 0x01 ; 

    public static void msg_proc(ref ZalvaLin.DSHMSG mmsg){
      int      stream = mmsg.stream ;
      // The function number is offset by R2 (0xC1) before lookup. Example: function 0xC3 on stream
      // 1 gives func 2 and key 1*256+2, which decode_s1f2 handles under index 400.
      int      func   = mmsg.function - R2 ;
      int      index  = 0;

      ZalvaLin.HSMS.D_InitItemGet( ref mmsg);
      para[0] = mon_hist.get_dtime();
      count   = 1 ;
      // stream*256+func gives each pair a distinct key as long as func stays between 0 and 255.
      switch( stream*256+func ) {
	//---------------------------
	//S1R
	//---------------------------
      case 1*256+2:
	count = class_decode_rsp_msg.decode_s1f2( ref mmsg, para);
	index = 400 ;
	break;
      // Shares decode_v_value with key 2*256+14 but keeps a separate index.
      case 1*256+4:
	count = class_decode_rsp_msg.decode_v_value(  ref mmsg, para);
	index = 401 ;
	break;
      case 1*256+12:
	count = class_decode_rsp_msg.decode_s1f12(ref mmsg, para);
	index = 402 ;
	break;
      case 1*256+14:
	count = class_decode_rsp_msg.decode_s1f14(ref mmsg, para);
	index = 403 ;
	break;
      case 1*256+16:
	// decode_msg_ack serves many keys across the streams; only the history index tells them apart.
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 404 ;
	break;
      case 1*256+18:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 405 ;
	break;
	//---------------------------
	//S2R
	//---------------------------
      case 2*256+14:
	count = class_decode_rsp_msg.decode_v_value(  ref mmsg, para);
	index = 406 ;
	break;
      case 2*256+16:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 407 ;
	break;
      case 2*256+18:
	count = class_decode_rsp_msg.decode_s2f18(  ref mmsg, para);
	index = 408 ;
	break;
      case 2*256+24:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 409 ;
	break;
      case 2*256+30:
	count = class_decode_rsp_msg.decode_s2f30(ref mmsg, para);
	index = 410 ;
	break;
      case 2*256+32:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 411 ;
	break;
      case 2*256+34:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 412 ;
	break;
      case 2*256+36:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 413 ;
	break;
      case 2*256+38:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 414 ;
	break;
      case 2*256+42:
	// Keys 2*256+42 and 2*256+50 both use decode_msg_rcmd_rsp.
	count = class_decode_rsp_msg.decode_msg_rcmd_rsp( ref mmsg, para);
	index = 415 ;
	break;
      case 2*256+44:
	count = class_decode_rsp_msg.decode_msg_s2f44( ref mmsg, para);
	index = 416 ;
	break;
      case 2*256+46:
	count = class_decode_rsp_msg.decode_msg_s2f46( ref mmsg, para);
	index = 417 ;
	break;
      case 2*256+48:
	count = class_decode_rsp_msg.decode_msg_s2f48( ref mmsg, para);
	index = 418 ;
	break;
      case 2*256+50:
	count = class_decode_rsp_msg.decode_msg_rcmd_rsp( ref mmsg, para);
	index = 419 ;
	break;
	//---------------------------
	//S3R
	//---------------------------
      case 3*256+18:
	// Keys 3*256+18, 3*256+24 and 3*256+26 share one decoder, while 3*256+28 has its own.
	count = class_decode_rsp_msg.decode_msg_s3fx_rsp( ref mmsg, para);
	index = 420 ;
	break;
      case 3*256+24:
	count = class_decode_rsp_msg.decode_msg_s3fx_rsp( ref mmsg, para);
	index = 421 ;
	break;
      case 3*256+26:
	count = class_decode_rsp_msg.decode_msg_s3fx_rsp( ref mmsg, para);
	index = 422 ;
	break;
      case 3*256+28:
	count = class_decode_rsp_msg.decode_msg_s3f28_rsp( ref mmsg, para);
	index = 423 ;
	break;
	//---------------------------
	//S5R
	//---------------------------
      case 5*256+4:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 424 ;
	break;
      case 5*256+6:
	count = class_decode_rsp_msg.decode_msg_s5f6_rsp( ref mmsg, para);
	index = 425 ;
	break;
	//---------------------------
	//S6R
	//---------------------------
      case 6*256+16:
	count = class_decode_rsp_msg.decode_msg_s6f16_rsp( ref mmsg, para);
	index = 426 ;
	break;
      case 6*256+20:
	count = class_decode_rsp_msg.decode_msg_s6f20_rsp( ref mmsg, para); 
	index = 427 ;
	break ;
      case 6*256+24:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 428 ;
	break;
	//---------------------------
	//S7R
	//---------------------------
      case 7*256+4:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 429 ;
	break;
      case 7*256+6:
	count = class_decode_rsp_msg.decode_msg_s7f6_rsp(ref mmsg, para);
	index = 430 ;
	break;
      case 7*256+18:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 431 ;
	break;
      case 7*256+20:
	count = class_decode_rsp_msg.decode_msg_s7f20_rsp(ref mmsg, para);
	index = 432 ;
	break ;
      case 7*256+24:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 433 ;
	break;
      case 7*256+26:
	count = class_decode_rsp_msg.decode_msg_s7f26_rsp(ref mmsg, para);
	index = 434 ;
	break ;
	//---------------------------
	//S10R
	//---------------------------
      case 10*256+4:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 435 ;
	break;
      case 10*256+6:
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 436 ;
	break;
	//---------------------------
	//S14R
	//---------------------------
      case 14*256+10:
	count = class_decode_rsp_msg.decode_msg_s14f10_rsp ( ref  mmsg, para);
	index = 437 ;
	break;
      case 14*256+12:
	count = class_decode_rsp_msg.decode_msg_s14f12_rsp(  ref  mmsg, para);
	index = 438 ;
	break;
	//--------------------------
	//S15R
	//--------------------------
      case 15*256+4:
	// The S15 object-error decoder also takes count by ref, starting at 1 here, and its return
	// value then replaces count.
	count = class_decode_rsp_msg.decode_obj_err_info( ref mmsg, para, ref count, 0 );
	index = 439 ;
	break;
      case 15*256+6:
	count = class_decode_rsp_msg.decode_obj_err_info( ref mmsg, para, ref count, 0);
	index = 440 ;
	break;
      case 15*256+8:
	count = class_decode_rsp_msg.decode_msg_s15f8_rsp( ref  mmsg, para);
	index = 441 ;
	break;
      case 15*256+10:
	count = class_decode_rsp_msg.decode_msg_s15f10_rsp(ref   mmsg, para);
	index = 442 ;
	break;
      case 15*256+14:
	count = class_decode_rsp_msg.decode_obj_err_info( ref mmsg, para, ref count, 0);
	index = 443 ;
	break;
      case 15*256+18:
	count = class_decode_rsp_msg.decode_msg_s15f18_rsp( ref mmsg, para);
	index = 444 ;
	break ;
	//---------------------------
	//S16
	//---------------------------
      case 16*256+6 :
	// Keys 16*256+6 and 16*256+12 share one decoder, as do 16*256+16 and 16*256+18 with
	// decode_msg_s16multi_rsp.
	count = class_decode_rsp_msg.decode_msg_s16fx_rsp( ref mmsg, para);
	index = 445 ;
	break ;
      case 16*256+12 :
	count = class_decode_rsp_msg.decode_msg_s16fx_rsp( ref mmsg, para);
	index = 446 ;
	break ;
      case 16*256+16 :
	count = class_decode_rsp_msg.decode_msg_s16multi_rsp( ref mmsg, para);
	index = 447 ;
	break ;
      case 16*256+18 :
	count = class_decode_rsp_msg.decode_msg_s16multi_rsp( ref mmsg, para);
	index = 448 ;
	break ;
      case 16*256+20 :
	count = class_decode_rsp_msg.decode_msg_s16f20_rsp( ref mmsg, para);
	index = 449 ;
	break ;
      case 16*256+22 :
	count = class_decode_rsp_msg.decode_msg_ack( ref mmsg, para);
	index = 450 ;
	break ;
      case 16*256+28 :
	count = class_decode_rsp_msg.decode_msg_s16f28_rsp( ref mmsg, para);
	index = 451 ;
	break ;
      default:
	// Unknown keys are dropped without a history row or a refresh.
	count = -1 ;
	break ;
      }
      // A negative count from a decoder also skips recording, so a failed decode writes no row.
      if( count >= 0 ) {
	mon_hist.hclass.put_hist_data( index, count, para);
	wm_msg.send_refresh_msg_send( index, class_control_constant.SECS_RECV_FLAG );
      }
    }
  }
   
}
