using System;

namespace ZalvaLin
{
		public class PrilavelCarActionRsp : IDisposable {
				public int caack;
				public PrilavelObjError[] list;
				public int count;
				private bool disposed = false;
				public PrilavelCarActionRsp() {
						new_up();
				}
				public PrilavelCarActionRsp(int caack) {
						this.caack = caack;
						new_up();
				}
				
				~PrilavelCarActionRsp() {
						Dispose();
						PrilavelDebug.OutLogN(7, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								int i;
								for(i = 0; i < count; i++) {
										list[i].Dispose();
								}
								count = 0;
								GC.SuppressFinalize(this);
								disposed = true;
								PrilavelDebug.OutLogN(7, 0);
						}
				}
				
				private void new_up() {
						PrilavelDebug.OutLogN(7, 1);
				}
				
				public void free() {
						clear();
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
						list = new PrilavelObjError[count];
				}
				
				public void add_error(int code, string text) {
						Array.Resize(ref list, count + 1);
						list[count] = new PrilavelObjError(code, text);
						count++;
				}
		};
		
		public class PrilavelPortActionRsp : IDisposable {
				public int caack;
				public PrilavelObjError[] list;
				public int count;
				
				private bool disposed = false;
				public PrilavelPortActionRsp() {
						new_up();
				}
				public PrilavelPortActionRsp(int caack) {
						this.caack = caack;
						new_up();
				}
				
				~PrilavelPortActionRsp() {
						Dispose();
						PrilavelDebug.OutLogN(45, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								clear();
								Array.Resize(ref list, 0);
								GC.SuppressFinalize(this);
								disposed = true;
								PrilavelDebug.OutLogN(45, 0);
						}
				}
				
				private void new_up() {
						PrilavelDebug.OutLogN(45, 1);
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
						list = new PrilavelObjError[count];
				}
				
				public void add_error(int code, string text) {
						Array.Resize(ref list, count + 1);
						list[count] = new PrilavelObjError(code, text);
						count++;
				}
		};
		
		public class PrilavelAccessError : IDisposable {
				public int port;
				public int errcode;
				public string errtext;
				
				private bool disposed = false;
				public PrilavelAccessError() {
						new_up();
				}
				public PrilavelAccessError(int port, int code, string text) {
						set_err(port, code, text);
						new_up();
				}
				
				~PrilavelAccessError() {
						Dispose();
						PrilavelDebug.OutLogN(0, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								PrilavelDebug.OutLogN(0, 0);
						}
				}
				
				
				public void clear() {
						errtext = "";
				}
				
				private void new_up() {
						PrilavelDebug.OutLogN(0, 1);
				}
				
				public void set_err(int port, int code, string text) {
						this.port = port;
						errcode = code;
						errtext = text;
				}
		};
		
		public class PrilavelPortAccessRsp : IDisposable {
				public int caack;
				public PrilavelAccessError[] list;
				public int count = 0;
				private bool disposed = false;
				public PrilavelPortAccessRsp() {
						new_up();
				}
				public PrilavelPortAccessRsp(int caack, int count) {
						this.caack = caack;
						new_up();
				}
				
				~PrilavelPortAccessRsp() {
						Dispose();
						PrilavelDebug.OutLogN(43, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								clear();
								GC.SuppressFinalize(this);
								disposed = true;
								PrilavelDebug.OutLogN(43, 0);
						}
				}
				
				private void new_up() {
						PrilavelDebug.OutLogN(43, 1);
				}
				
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
						list[count] = new PrilavelAccessError(port, code, text);
						count++;
				}
		};
}
