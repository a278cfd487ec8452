/*
 * Four response holders keep error entries with an acknowledge value in caack. DshCarActionRsp and
 * DshPortActionRsp hold DshObjError entries, and DshPortAccessRsp holds DshAccessError entries
 * that also record a port number. Entries are usually appended with add_error, which grows list by
 * one slot and bumps count, so count equals the array length. set_count instead allocates count
 * empty slots for the caller to fill, and clear and Dispose walk the first count slots. Each class
 * reports construction, Dispose and finalization through DshDebug.OutLogN, and a disposed flag
 * makes Dispose run its body once.
 */
using System;

namespace ZalvaLin
{
		public class DshCarActionRsp : IDisposable {
				public int caack;
				public DshObjError[] list;
				public int count;
				private bool disposed = false;
				public DshCarActionRsp() {
						new_up();
				}
				public DshCarActionRsp(int caack) {
						this.caack = caack;
						new_up();
				}
				
				~DshCarActionRsp() {
						Dispose();
						DshDebug.OutLogN(7, (-1));
				}
				
				/// <summary>
				/// Disposes each of the first count entries, then zeroes count; list itself keeps
				/// its length. A second call does nothing because of the disposed flag, and the
				/// finalizer reaches this same path.
				/// </summary>
				public void Dispose() {
						if(!disposed) {
								int i;
								for(i = 0; i < count; i++) {
										list[i].Dispose();
								}
								count = 0;
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(7, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(7, 1);
				}
				
				public void free() {
						clear();
				}
				
				/// <summary>
				/// Calls free on each entry, then shrinks list to an empty array. After clear,
				/// add_error starts again from slot 0.
				/// </summary>
				public void clear() {
						int i;
						for(i = 0; i < count; i++) {
								list[i].free();
						}
						count = 0;
						Array.Resize(ref list, 0);
				}
				
				/// <summary>
				/// Replaces list with count null slots. Every slot must be filled before clear or
				/// Dispose runs, because both call a method on each of the first count entries.
				/// </summary>
				public void set_count(int count) {
						this.count = count;
						list = new DshObjError[count];
				}
				
				/// <summary>
				/// Resizing to count + 1 keeps the existing entries. For example, with count 2 the
				/// array grows to 3, the new error goes into index 2, and count becomes 3.
				/// </summary>
				public void add_error(int code, string text) {
						Array.Resize(ref list, count + 1);
						list[count] = new DshObjError(code, text);
						count++;
				}
		};
		
		public class DshPortActionRsp : IDisposable {
				public int caack;
				public DshObjError[] list;
				public int count;
				
				private bool disposed = false;
				public DshPortActionRsp() {
						new_up();
				}
				public DshPortActionRsp(int caack) {
						this.caack = caack;
						new_up();
				}
				
				~DshPortActionRsp() {
						Dispose();
						DshDebug.OutLogN(45, (-1));
				}
				
				/// <summary>
				/// Unlike DshCarActionRsp, teardown here goes through clear, which calls free
				/// rather than Dispose on each entry and empties list.
				/// </summary>
				public void Dispose() {
						if(!disposed) {
								clear();
								Array.Resize(ref list, 0);
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(45, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(45, 1);
				}
				
				public void clear() {
						int i;
						for(i = 0; i < count; i++) {
								list[i].free();
						}
						count = 0;
						Array.Resize(ref list, 0);
				}
				
				public void set_count(int count) {
						this.count = count;
						list = new DshObjError[count];
				}
				
				public void add_error(int code, string text) {
						Array.Resize(ref list, count + 1);
						list[count] = new DshObjError(code, text);
						count++;
				}
		};
		
		public class DshAccessError : IDisposable {
				public int port;
				public int errcode;
				public string errtext;
				
				private bool disposed = false;
				public DshAccessError() {
						new_up();
				}
				public DshAccessError(int port, int code, string text) {
						set_err(port, code, text);
						new_up();
				}
				
				~DshAccessError() {
						Dispose();
						DshDebug.OutLogN(0, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(0, 0);
						}
				}
				
				
				/// <summary>
				/// Only errtext is reset; port and errcode keep their values.
				/// </summary>
				public void clear() {
						errtext = "";
				}
				
				private void new_up() {
						DshDebug.OutLogN(0, 1);
				}
				
				public void set_err(int port, int code, string text) {
						this.port = port;
						errcode = code;
						errtext = text;
				}
		};
		
		public class DshPortAccessRsp : IDisposable {
				public int caack;
				public DshAccessError[] list;
				public int count = 0;
				private bool disposed = false;
				public DshPortAccessRsp() {
						new_up();
				}
				public DshPortAccessRsp(int caack, int count) {
						this.caack = caack;
						new_up();
				}
				
				~DshPortAccessRsp() {
						Dispose();
						DshDebug.OutLogN(43, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								clear();
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(43, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(43, 1);
				}
				
				/// <summary>
				/// Calls clear on each DshAccessError, which only blanks its errtext, then empties
				/// the array.
				/// </summary>
				public void clear() {
						int i;
						for(i = 0; i < count; i++) {
								list[i].clear();
						}
						count = 0;
						Array.Resize(ref list, 0);
				}
				
				public void add_error(int port, int code, string text) {
						Array.Resize(ref list, count + 1);
						list[count] = new DshAccessError(port, code, text);
						count++;
				}
		};
}
