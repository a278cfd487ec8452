/*
 * Wraps HKEY_CURRENT_USER access in static helpers. The open and create calls return 0 with the
 * key in the ref argument, or -1 when no key is returned. Values are kept under the fixed names
 * "String" and "DWord", so a key holds at most one of each. Keys obtained here are released with
 * Close.
 */
using System;

using Microsoft.Win32;

namespace PrinoRix
{
	class class_registry
	{
		public static int CreateSubkey(string subkey, ref RegistryKey regkey)
		{
			regkey = Registry.CurrentUser.CreateSubKey(subkey);
			if (regkey != null)
				return 0;
			else
				return -1;

		}

		public static void SetValue(RegistryKey regkey, string reg_value)
		{
			regkey.SetValue("String", reg_value);
		}
		public static void SetValue(RegistryKey regkey, uint reg_value)
		{
			regkey.SetValue("DWord", reg_value);
		}



		public static int OpenRead(string subkey, ref RegistryKey regkey)
		{
			regkey = Registry.CurrentUser.OpenSubKey(subkey, false);
			if (regkey != null)
				return 0;
			else
				return -1;
		}
		public static int OpenWrite(string subkey, ref RegistryKey regkey)
		{
			regkey = Registry.CurrentUser.OpenSubKey(subkey, true);
			if (regkey != null)
				return 0;
			else
				return -1;
		}


		public static void Close(RegistryKey regkey)
		{
			regkey.Close();
		}
		public static string GetStringValue(RegistryKey regkey)
		{
			return (string)regkey.GetValue("String");
		}
		/// <summary>
		/// The stored value is turned into text and parsed back. A missing "DWord" value makes
		/// GetValue return null, so the ToString call throws.
		/// </summary>
		public static uint GetDWordValue(RegistryKey regkey)
		{
			Object val = regkey.GetValue("DWord");
			string val_str = val.ToString();
			return Convert.ToUInt32(val_str);

		}
		public static void DeleteValue(RegistryKey regkey, string kind)
		{
			regkey.DeleteValue(kind, false);
		}
		public static void DeleteSubkeyTree(string subkey)
		{
			Registry.CurrentUser.DeleteSubKeyTree(subkey);
		}

	}
}
