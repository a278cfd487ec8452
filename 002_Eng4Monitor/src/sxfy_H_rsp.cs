/*
 * Turns decoded reply messages into history rows and screen refreshes. msg_proc writes a timestamp
 * to para[0], builds a key from stream and function, and lets the matching class_decode_rsp_msg
 * decoder fill para from index 1 and return the entry count. Each handled pair also fixes a
 * history code from 300 to 316. para and count are static, so each call overwrites the previous
 * call's values.
 */
using ZalvaLin;

namespace PrinoRix
  {
  class sxfy_H_rsp
    {
    const int S1 = 0x50;
    const int R1 = 0x81;
    const int R2 = 0xc1;

    static string[] para = new string[256];
    static int count = 0;

    public static void msg_proc(ref DSHMSG mmsg)
      {
      int stream = mmsg.stream;
      // The function code is reduced by R1 (0x81), so a function value of 0x83 becomes 2.
      int function = mmsg.function - (R1);
      int o_flag = 0;
      HSMS.D_InitItemGet(ref mmsg);
      para[0] = mon_hist.get_dtime();
      count = 1;

      // The key is stream*256 plus the reduced function. For example, stream 1 with function 0x83
      // gives 0x102 and matches the first case, and stream 15 with function 0x89 gives 0xF08.
      switch (stream * 256 + function)
        {
        case 0x100 + 2:
          count = class_decode_rsp_msg.decode_s1f2(ref mmsg, para);
          o_flag = 300;
          break;
        case 0x100 + 14:
          count = class_decode_rsp_msg.decode_s1f14(ref mmsg, para);
          o_flag = 301;
          break;

        case 0x200 + 18:
          count = class_decode_rsp_msg.decode_s2f18(ref mmsg, para);
          o_flag = 302;
          break;

        case 0x500 + 2:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 303;
          break;

        case 0x600 + 2:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 304;
          break;

        case 0x600 + 12:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 305;
          break;

        case 0x700 + 4:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 306;
          break;

        case 0x700 + 6:
          count = class_decode_rsp_msg.decode_msg_s7f6_rsp(ref mmsg, para);
          o_flag = 307;
          break;

        case 0x700 + 24:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 308;
          break;

        case 0x700 + 26:
          count = class_decode_rsp_msg.decode_msg_s7f26_rsp(ref mmsg, para);
          o_flag = 309;
          break;

        case 0xa00 + 2:
          count = class_decode_rsp_msg.decode_msg_ack(ref mmsg, para);
          o_flag = 310;
          break;

        case 0xF00 + 4:
          // This decoder also receives count by ref, which still holds 1 at this point, and its
          // return value replaces count.
          count = class_decode_rsp_msg.decode_obj_err_info(ref mmsg, para, ref count, 0);
          o_flag = 311;
          break;

        case 0xF00 + 6:
          count = class_decode_rsp_msg.decode_obj_err_info(ref mmsg, para, ref count, 0);
          o_flag = 312;
          break;

        case 0xF00 + 8:
          count = class_decode_rsp_msg.decode_msg_s15f8_rsp(ref mmsg, para);
          o_flag = 313;
          break;
        case 0xF00 + 10:
          count = class_decode_rsp_msg.decode_msg_s15f10_rsp(ref mmsg, para);
          o_flag = 314;
          break;

        case 0xF00 + 14:
          count = class_decode_rsp_msg.decode_obj_err_info(ref mmsg, para, ref count, 0);
          o_flag = 315;
          break;


        case 0xF00 + 18:
          count = class_decode_rsp_msg.decode_msg_s15f18_rsp(ref mmsg, para);
          o_flag = 316;
          break;

        default:
          // A negative count marks an unhandled pair, so nothing is recorded or refreshed.
          count = -1;
          break;
        }

      if (count >= 0)
        {
        mon_hist.hclass.put_hist_data(o_flag, count, para);
        // Codes 300 to 316 fall outside the 0–12 and 500–512 ranges, so send_refresh_msg_send
        // routes them to a formSecsMsg window.
        wm_msg.send_refresh_msg_send(o_flag, class_control_constant.SECS_SEND_FLAG);
        }
      }

    }
  }
