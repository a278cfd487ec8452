/*
 * Represents one processing control spec of a control job: the process job ID plus its ControlRule
 * and OutputRule lists, both created by the constructor. add_control_rule and add_output_rule
 * forward to those lists, clear empties both in place, and Dispose disposes and nulls them once.
 * The add methods need the lists, so they are only valid before Dispose; debug code 53 traces the
 * lifetime.
 */
using System;

namespace ZalvaLin
{
    //*** CJ ProcessingCtrlSpec の１要素 : PRJobID と ControlRule, OutputRule
    public class DshProcControlSpec:IDisposable
    {
        public  string              prjobid = "";
        public  DshControlRule      control_rule_list;
        public  DshOutputRule       output_rule_list;

        private bool                disposed = false;

        public DshProcControlSpec(string prjid)
        {   if(prjid == null) prjid = "";
            prjobid = prjid;
            control_rule_list = new DshControlRule() ;
            output_rule_list  = new DshOutputRule() ;
            new_up();
        }

        ~DshProcControlSpec()
        {
            Dispose();
            DshDebug.OutLogN(53, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   if(control_rule_list != null) control_rule_list.Dispose();
                if(output_rule_list != null) output_rule_list.Dispose();
                control_rule_list = null;
                output_rule_list = null;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(53, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(53, 1) ;
        }

        //* ControlRule, OutputRule を消す
        public void clear()
        {   if(control_rule_list != null) control_rule_list.clear();
            if(output_rule_list != null) output_rule_list.clear();
        }

        //* ControlRule の追加
        public void add_control_rule(string name, int format, int size, IntPtr value)
        {   control_rule_list.add_para(name, format, size, value);
        }

        //* OutputRule の追加
        public void add_output_rule(int status, int format, int size, IntPtr value)
        {   output_rule_list.add_para(status, format, size, value);
        }
    }   // class DshProcControlSpec
}   //namespace
