/*
 * Holds a list of strings with a separate count, kept equal to the array length because clear
 * shrinks the array to zero and each add_text grows it by exactly one slot. The finalizer and
 * Dispose both clear the list and log through DshDebug.
 */
namespace ZalvaLin
{
	using System;

	// Text list class (SECS L,n <A> のテキストリスト, CJ 属性の文字列リスト)
	public class DshTextList : IDisposable
	{
		public int			count		= 0;
		public string[]		text_list	= null;
		bool				disposed	= false;
		public DshTextList() {
			new_up();
		}
		~DshTextList() {
			Dispose();
			DshDebug.OutLogN(DshDebug.DBG_DshTextList, -1);
		}
		public void Dispose() {
			if(!disposed) {
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DshDebug.DBG_DshTextList, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(DshDebug.DBG_DshTextList, 1);
		}
		public void clear() {
			count = 0;
			Array.Resize(ref text_list, 0);
		}
		public void add_text(string text) {
			// Resizing by one per call copies the whole array on every add, so adding n strings
			// costs about n*n/2 element copies.
			Array.Resize(ref text_list, count+1);
			text_list[count++] = text;
		}
		/// <summary>
		/// Clears dst first, so afterwards dst holds exactly this list's strings in the same order.
		/// </summary>
		public void copy(ref DshTextList dst) {
			dst.clear();
			for (int i = 0; i < count; i++) {
				dst.add_text(text_list[i]);
			}
		}
	}
}
