/*
 * Static helpers that sleep the current thread or format lines for the main form's log.
 */
using System.Threading;

namespace PrinoRix
{
    class dsh_lib
    {
        public static void sleep(int t)
        {
            Thread.Sleep(t);
        }

		public static void var_update(string dt, string name, int flag)
		{
			string str = "\""+name+"\"";
			string f = " Update : ";
			// A flag of 1 labels the line as a delete, and any other value as an update.
			if( flag == 1 ) f = " Delete : ";

			formMain.fm.OutLog( f + dt + "  " + str );
		}



		public static void performance_time_log(int tno, string title)
		{
			// The elapsed value of timer tno is logged with the "F" format, which gives
			// fixed-point with two decimals by default.
			float t = ZalvaLin.DshLib.StopPerformanceTimer(tno);
			formMain.fm.OutLog( "T-" + tno.ToString() + " --->    時間 = " + t.ToString("F") );

		}
    }
}
