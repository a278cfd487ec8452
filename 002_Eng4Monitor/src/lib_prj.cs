/*
 * Turns received process-job messages into history rows. prj_hist_proc and prj_hist_proc_multi
 * decode the message and start a string array with a timestamp. For each job they call
 * setup_prj_info, which first creates any missing carrier or recipe entries, then stores the job
 * and appends the job's fields to the array. The finished row is saved with
 * class_hist.put_hist_data, and a refresh message is sent. For the S29F23 mark the message is not
 * decoded as a job: only an ASCII job id is read, and that job is deleted.
 */
using System;
using System.Runtime.InteropServices;

using System;
using ZalvaLin;

namespace PrinoRix
{
  class lib_prj
  {
    //--------
    public const int MARK_R16F11 = 0;
    public const int MARK_R16F15 = 1;
    public const int MARK_S29F21 = 2;
    public const int MARK_S29F23 = 3;
    //--------

    public static int  prj_hist_proc(ref DSHMSG mmsg, int hx, int mark)
    {
      int rc = 0;
      string prjid = "";

      int cnt = 0;
      string[] para = new string[class_hist.MAX_COLUMN];
      // para[0] is always the timestamp; the decode or delete branch appends after it.
      para[cnt++] = mon_hist.get_dtime();

      DshPrj req_class = new DshPrj();

      if (mark != MARK_S29F23)
      {
        // The function number is set to 11 for decoding and then restored, so the S25F12 check
        // below sees the original value.
        int tmp=mmsg.function;
        mmsg.function = 11;
        rc = req_class.decode(ref mmsg);
        mmsg.function=tmp;

        if (rc == 0)
        {
          lib_prj.setup_prj_info(req_class, mark, ref para, ref cnt);
          dsh_lib.var_update(para[0], req_class.prjid, 0);
          req_class.Dispose();
        }
      }
      //***
      else
      {
        // Reads the first item as ASCII text of at most 100 bytes into an unmanaged buffer, which
        // is freed after either outcome.
        HSMS.D_InitItemGet(ref mmsg);

        IntPtr pt = Marshal.AllocCoTaskMem(100);
        rc = HSMS.D_GetItemExtA(ref mmsg, Define.ITEM_ASC, pt, 100);

        if (rc >= 0)
        {
          prjid = Marshal.PtrToStringAnsi(pt);

          // The delete row is timestamp, "delete" and the job id, so para[2] is the id passed to
          // var_update.
          para[cnt++] = "delete";

          para[cnt++] = prjid;
          dsh_lib.var_update(para[0], para[2], 1);
          req_class.delete(prjid);
        }
        Marshal.FreeCoTaskMem(pt);
      }

      if (rc >= 0)
      {
        class_hist hist_class=new class_hist();

        // Messages whose original function equals S25F12_PRJRESLT are not stored, but the refresh
        // message is still sent.
        if (mmsg.function != Define.S25F12_PRJRESLT)
          hist_class.put_hist_data(hx, cnt, para);
        wm_msg.send_refresh_msg(class_hist.prj_chg_result_msg, prjid);
      }
      return (rc);
    }

    //--------
    public static void ck_car_rcp_info(DshPrj prj_class)
    {
      int rc;

      int cnt = prj_class.carid_count;
      DshCar car;

      if (cnt > 0)
      {
        for (int i = 0; i < cnt; i++)
        {
          string carid = prj_class.carid_list[i];

          car = new DshCar(carid);
          rc = car.get();
          if (rc < 0)
          {
            car.alloc_id(carid);
            prj_class.car_class_list[i].copy(ref car);
            car.set();
          }
          car.Dispose();
        }
      }
      //---
      string rcpid = prj_class.rcpid;

      DshRecipe rcp;

      if (rcpid != "")
      {
        rcp = new DshRecipe(rcpid);
        rc = rcp.get();
        if (rc < 0)
        {
          //*---
          prj_class.rcp_class.copy(ref rcp);
          rcp.set();
        }
        rcp.Dispose();
      }
    }
    ////-----
    public static int setup_prj_info(
      DshPrj req_class,
      int mark,
      ref string[] para,
      ref int x)
    {
      //---------
      int i, j;
      lib_prj.ck_car_rcp_info(req_class);

      string prjid = req_class.prjid;

      // The job is stored after the check above; the return value goes into i, which is then
      // reused as a loop counter.
      i = req_class.set();

      // Only the S29F21 mark adds an "update" column, so its rows have one more column than other
      // marks.
      if (mark == lib_prj.MARK_S29F21) para[x++] = "update";

      para[x++] = req_class.prjid;
      para[x++] = req_class.mf.ToString();

      // In carrier mode the layout is the count, then for each carrier its id, slot count and slot
      // ids: one carrier C1 with slots 1 and 2 gives "1","C1","2","1","2". Otherwise it is the
      // count followed by the ids.
      if (req_class.mf == dsh_const.MF_CARRIER)
      {
        int cnt = req_class.carid_count;
        para[x++] = cnt.ToString();

        for (i = 0; i < req_class.carid_count; i++)
        {
          para[x++] = req_class.carid_list[i];
          int slot_count = req_class.car_class_list[i].slot_count;
          para[x++] = slot_count.ToString();

          for (j = 0; j < slot_count; j++)
          {
            para[x++] = (req_class.car_class_list[i].slot_list[j].id).ToString();
          }
        }
      }
      else
      {
        //lot-----
        int cnt = req_class.mid_count;
        para[x++] = cnt.ToString();

        for (i = 0; i < req_class.mid_count; i++)
        {
          para[x++] = req_class.mid_list[i];
        }
      }

      para[x++] = req_class.prrecipemethod.ToString();

      para[x++] = req_class.rcpid;

      // Each recipe attribute adds a name and its value, converted to text according to the
      // attribute's format.
      int attr_count = req_class.rcp_class.attr_count;
      para[x++] = attr_count.ToString();

      for (i = 0; i < attr_count; i++)
      {
        para[x++] = req_class.rcp_class.attr_list[i].name;
        para[x++] = DshLib.ptr_to_string(req_class.rcp_class.attr_list[i].value, req_class.rcp_class.attr_list[i].format);
      }

      para[x++] = req_class.prprocessstart.ToString();

      // Pause events are recorded by name: each CEID is looked up as a DshCE and its name is
      // appended.
      int ceid_count = req_class.ceid_count;
      para[x++] = ceid_count.ToString();

      uint ceid;

      DshCE ce_class;

      for (i = 0; i < ceid_count; i++)
      {
        ceid = req_class.pause_ceid_list[i];

        ce_class = new DshCE(ceid);

        para[x++] = ce_class.name;
        ce_class.Dispose();
      }

      // Returns the next free index; para must have room for every field, and the callers size it
      // to class_hist.MAX_COLUMN.
      return (x);
    }

    public static int prj_hist_proc_multi(
      ref DSHMSG mmsg,
      int hx,
      int mark)
    {
      int rc = 0;
      string prjid = "";

      int cnt = 0;
      string[] para = new string[class_hist.MAX_COLUMN];


      para[cnt++] = mon_hist.get_dtime();

      DshMultiPrj req_class = new DshMultiPrj();

      int tmp = mmsg.function;
      // The function number is set to 15 for decoding and then restored, as in prj_hist_proc.
      mmsg.function = 15;
      rc = req_class.decode(ref mmsg);
      mmsg.function = tmp;

      if (rc == 0)
      {
        int x = req_class.count;

        // para[1] is the job count; each job's fields follow one after another, and the first
        // job's id is used for the refresh message.
        para[cnt++] = x.ToString();

        if (x > 0) prjid=req_class.list[0].prjid;

        for (int i = 0; i < x; i++)
        {
          lib_prj.setup_prj_info(req_class.list[i], mark, ref para, ref cnt);
        }
        req_class.Dispose();

        class_hist hist_class = new class_hist();

        if (mmsg.function != Define.S25F12_PRJRESLT)
          hist_class.put_hist_data(hx, cnt, para);

        wm_msg.send_refresh_msg(class_hist.prj_chg_result_msg, prjid);

      }
      return (rc);
    }

  }
}
