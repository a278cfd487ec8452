/*
 * Makes timestamps in the history format yyyyMMdd-HHmmssfff and converts them to and from the grid
 * format yyyy/MM/dd HH:mm:ss.fff, with milliseconds kept both ways.
 */
using System;

namespace PrinoRix
{
  class mon_hist
  {
    public static string get_dtime()
    {
      return (DateTime.Now.ToString("yyyyMMdd-HHmmssfff"));
    }
 
    public static string convert_datetime_gdv_to_file(string df)
    {
      string str = class_hist.StrToDateTime(df, "yyyy/MM/dd HH:mm:ss.fff").ToString("yyyyMMdd-HHmmssfff");
      return (str);
    }

    public static string convert_datetime_file_to_gdv(string df)
    {
      string str = class_hist.StrToDateTime(df, "yyyyMMdd-HHmmssfff").ToString("yyyy/MM/dd HH:mm:ss.fff");
      return (str);
    }

    //---------------------

    public static class_hist hclass = new class_hist();

  }
}
