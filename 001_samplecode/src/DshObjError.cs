/*
 * Carries one error as a numeric code and text, which can be filled from a managed string or from
 * an ANSI C string in native memory. copy_err_list turns a native array of pointers to TERR_INFO
 * records into a managed DshObjError array. Construction, Dispose and finalization report to
 * DshDebug.OutLogN with 1, 0 and -1 respectively.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin{
	public class DshObjError : IDisposable {
		public int			errcode;
		public string		errtext;

		private bool disposed = false;
		public DshObjError()
		{
			new_up();
		}
		public DshObjError(int code, string text)
		{
			set_obj_err(code,text);
			new_up();
		}
		public DshObjError(int code, IntPtr text)
		{
			set_obj_err(code,text);
			new_up();
		}
		~DshObjError()
		{
			Dispose();
			DshDebug.OutLogN(36,-1);
		}
		public void Dispose()
		{
			// The disposed flag turns repeat calls into no-ops, so the 0 log entry is written at
			// most once per object.
			if ( !disposed ) {
				free();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(36,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(36,1);
		}

		public void free()
		{
			errtext = "";
		}

		public void set_obj_err(int code, string text)
		{
			errcode = code;
			errtext = text;
		}

		public void set_obj_err(int code, IntPtr text)
		{
			errcode = code;
			errtext = Marshal.PtrToStringAnsi(text);
		}

		public void copy(ref DshObjError dst)
		{
			dst.set_obj_err(errcode,errtext);
		}

		/// <summary>
		/// Reads count pointers from err_ptr_list, each addressing a TERR_INFO whose errtext is an
		/// ANSI string. The list is resized to exactly count and every slot is replaced. A count of
		/// 0 returns at once and leaves list untouched.
		/// </summary>
		public static void copy_err_list(IntPtr err_ptr_list, ref DshObjError[] list, int count)
		{
			if ( count == 0 ) return;

            Array.Resize(ref list, count);

			IntPtr[]		ptr_list = new IntPtr[count];
			Marshal.Copy( err_ptr_list, ptr_list, 0, count );

			for ( int i = 0 ; i < count ; i++ ) {
				TERR_INFO t_err = (TERR_INFO)Marshal.PtrToStructure(ptr_list[i],typeof(TERR_INFO));
				list[i] = new DshObjError(t_err.errcode, Marshal.PtrToStringAnsi(t_err.errtext));
			}

			return;
		}
	}
}
