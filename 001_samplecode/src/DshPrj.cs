/*
 * Models one project record that can be built locally and registered through eng_api, or read back
 * from the engine or from a decoded message. prepare_set turns the managed fields into a native
 * TPRJ_INFO through eng_lib calls, and set sends that and frees it. get_info, and setup_prj for
 * decoded messages, walk native pointer arrays with Marshal to refill the fields. Which list is
 * used depends on mf: 14 selects mid_list, and any other value selects carid_list with the
 * parallel car_class_list of slot data. Owned DshRecipe and DshCar objects are deep copies, added
 * through copy or the add_ methods.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
		public class DshPrj : IDisposable {
				
				/// <summary>
				/// Defaults to 13 in every constructor and in init. prepare_set, get_info and
				/// setup_prj test it against 14 to choose between mid_list and the carid/car_class
				/// lists.
				/// </summary>
				public int mf;
				public int carid_count;
				public string[] carid_list;
				public int car_class_count;
				public DshCar[] car_class_list;
				
				public string[] mid_list;
				
				public int prrecipemethod;
				
				public string rcpid;
				public DshRecipe rcp_class;
				
				public int prprocessstart;
				
				public int ceid_count;
				public uint[] pause_ceid_list;
				
				/// <summary>
				/// Read from the engine in get_info and passed to DshInitPrjInfo. It is reset only
				/// by init, and copy does not carry it over.
				/// </summary>
				private int cj_index;
				
				public string prjid = "";
				public int state = 0;
				public string name = "";
				public int mid_count = 0;
				public bool valid = false;
				
				private bool disposed = false;
				
				public DshPrj() {
						mf = 13;
						new_up();
				}
				
				public DshPrj(string prjid) {
						this.prjid = prjid;
						mf = 13;
						new_up();
				}
				
				public DshPrj(string prjid, int m_f) {
						this.prjid = prjid;
						mf = m_f;
						new_up();
				}
				
				~DshPrj() {
						Dispose();
						DshDebug.OutLogN(49, (-1));
				}
				
				/// <summary>
				/// Releases the recipe and every stored DshCar. The id and mid lists are left to
				/// the garbage collector.
				/// </summary>
				public void Dispose() {
						if(!disposed) {
								if(rcp_class != null) {
										rcp_class.Dispose();
										rcp_class = null;
								}
								int i;
								for(i = 0; i < car_class_count; i++) {
										car_class_list[i].Dispose();
								}
								car_class_count = 0;
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(49, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(49, 1);
				}
				
				/// <summary>
				/// Empties the list contents but keeps prjid, name, mf, rcpid, state and valid.
				/// carid_list keeps its array while carid_count drops to 0, so the next add_carid
				/// resizes it to one element.
				/// </summary>
				public void free() {
						if(rcp_class != null) rcp_class.clear();
						rcp_class = null;
						int i;
						for(i = 0; i < car_class_count; i++) {
								car_class_list[i].clear();
						}
						car_class_list = null;
						carid_count = 0;
						car_class_count = 0;
						mid_list = null;
						mid_count = 0;
						ceid_count = 0;
						pause_ceid_list = null;
				}
				
				public void clear() {
						free();
				}
				
				/// <summary>
				/// Full reset: clear, plus every scalar back to its constructor default and valid
				/// false. init_set, the id setter and alloc_id all start here.
				/// </summary>
				private void init() {
						clear();
						prjid = name = "";
						cj_index = 0;
						mf = 13;
						prrecipemethod = 0;
						rcpid = "";
						prprocessstart = 0;
						valid = false;
				}
				
				/// <summary>
				/// Assigning id discards all other content before storing the new value, so set id
				/// first and then add cars, mids or a recipe.
				/// </summary>
				public string id {
						set {
								init();
								this.prjid = value;
						}
						get { return prjid; }
				}
				
				public void init_set(
						string prjid, 
						int mf, 
						int prrecipemethod, 
						string rcpid, 
						int prprocessstart) {
						init();
						this.prjid = prjid;
						this.mf = mf;
						this.prrecipemethod = prrecipemethod;
						this.rcpid = rcpid;
						this.prprocessstart = prprocessstart;
				}
				
				/// <summary>
				/// Any previous recipe is disposed, and the new one is a copy filled by src.copy.
				/// The caller keeps src.
				/// </summary>
				public void set_recipe_class(DshRecipe src) {
						if(rcp_class != null) {
								rcp_class.Dispose();
								rcp_class = null;
						}
						rcp_class = new DshRecipe();
						src.copy(ref rcp_class);
				}
				
				/// <summary>
				/// The add_ methods all grow their array by exactly one, so each count equals its
				/// array length unless free has reset the count.
				/// </summary>
				public void add_carid(string carid) {
						Array.Resize(ref carid_list, carid_count + 1);
						carid_list[carid_count] = carid;
						carid_count++;
				}
				
				public void add_car_class(DshCar c_class) {
						Array.Resize(ref car_class_list, car_class_count + 1);
						car_class_list[car_class_count] = new DshCar();
						c_class.copy(ref car_class_list[car_class_count]);
						car_class_count++;
				}
				
				public void add_mid(string mid) {
						Array.Resize(ref mid_list, mid_count + 1);
						mid_list[mid_count] = mid;
						mid_count++;
				}
				
				public void add_ceid(uint ceid) {
						Array.Resize(ref pause_ceid_list, ceid_count + 1);
						pause_ceid_list[ceid_count] = ceid;
						ceid_count++;
				}
				
				/// <summary>
				/// Resets the object, then asks the engine to allocate the id. Only a non-negative
				/// result sets prjid, name and valid; a failure leaves the object in its reset
				/// state. The result is returned unchanged.
				/// </summary>
				public int alloc_id(string prjid) {
						int cj_id = 0;
						init();
						int err = eng_api.EngAllocPrjInfo(
							prjid,
							ref cj_id);
						if(err >= 0) {
								this.prjid = prjid;
								this.name = prjid;
								this.valid = true;
						}
						return err;
				}
				
				/// <summary>
				/// Refuses an empty or null prjid with -1. When prepare_set fails it has already
				/// freed info, so only the success path frees it here after EngSetPrjInfo.
				/// </summary>
				public int set() {
						if(prjid == null  || prjid == "") return -1;
						
						int err = 0;
						TPRJ_INFO info;
						info  = new TPRJ_INFO();
						
						if(prepare_set(ref info) < 0) return -1;
						err = eng_api.EngSetPrjInfo(ref info);
						eng_lib.DshFreeTPRJ_INFO(ref info);
						return err;
				}
				
				/// <summary>
				/// The for loop runs once and is used only so that break can leave early on error.
				/// mf 14 adds mid_count mids; any other value adds carid_count cars, each with its
				/// slots. Then comes the recipe when rcpid is non-empty, then the pause CEIDs. On a
				/// negative result info is freed here; on success the caller must free it.
				/// </summary>
				public int prepare_set(ref TPRJ_INFO info) {
						int err = 0;
						for( ; ;) {
								if(mf != 14) {
										eng_lib.DshInitPrjInfo(
												ref info, 
												prjid, 
												mf,
												cj_index,
												carid_count, 
												prrecipemethod, 
												prprocessstart,
												ceid_count);
										int i;
										for(i = 0; i < carid_count; i++) {
												TCAR_INFO car;
												car = new TCAR_INFO();
												// Slot data is taken from car_class_list at the same
												// index as carid_list. Car i gets zero slots when
												// car_class_list is null or its entry i is null.
												int slot_count = 0;
												if(car_class_list != null) {
														if(car_class_list[i] != null)
																slot_count = car_class_list[i].slot_count;
												}
												eng_lib.DshInitCarInfo(
														ref car, 
														carid_list[i], 
														"", 0, 0, 0, 
														"", 
														slot_count); 
												int j;
												for(j = 0; j < slot_count; j++) {
														TSLOT_INFO slot;
														slot = new TSLOT_INFO();
														eng_lib.DshInitCarSlotInfo(ref slot, 
															  car_class_list[i].slot_list[j].id,
															  car_class_list[i].slot_list[j].mid,
															  car_class_list[i].slot_list[j].substid,
															  car_class_list[i].slot_list[j].location);
														// Results are OR-ed together, so any negative return
														// makes err negative. Any nonzero err stops the car
														// loop before the car is attached.
														err |= eng_lib.DshPutCarSlotInfo(ref car, ref slot);
														eng_lib.DshFreeTSLOT_INFO(ref slot);
												}
												if(err == 0) {
														eng_lib.DshPutPrjCarInfo(ref info, ref car);
														eng_lib.DshFreeTCAR_INFO(ref car);
												} else break;
										}
										if(err < 0) break;
								} else {
										eng_lib.DshInitPrjInfo(
												ref info, 
												prjid, 
												mf,
												cj_index, 
												mid_count,
												prrecipemethod, 
												prprocessstart,
												ceid_count);
										int i;
										// err is overwritten on each pass, so the check that
										// follows sees the last DshPutPrjMid result.
										for(i = 0; i < mid_count; i++) {
												err = eng_lib.DshPutPrjMid(
														ref info, 
														mid_list[i]);
										}
								} 
								if(err < 0) break;
								if(rcpid != "") {
										TRCP_INFO rcp;
										rcp = new TRCP_INFO();
										// Without rcp_class, the recipe is sent by rcpid alone
										// with zero parameters.
										int para_count = 0;
										if(rcp_class != null) 
												para_count = rcp_class.attr_count;
										eng_lib.DshInitRcpInfo(ref rcp, 
												rcpid, "",
												para_count);
										int i;
										for(i = 0; i < para_count; i++) {
												err |= eng_lib.DshPutRcpPara(ref rcp, 
														rcp_class.attr_list[i].name,
														rcp_class.attr_list[i].format,
														rcp_class.attr_list[i].size,
														rcp_class.attr_list[i].value);
										}
										eng_lib.DshPutPrjRcpInfo(ref info, ref rcp); 
										eng_lib.DshFreeTRCP_INFO(ref rcp); 
								}
								if(err < 0) break;
								if(ceid_count > 0) {
										int i;
										for(i = 0; i < ceid_count; i++) {
												// CEIDs are stored as uint and cast to int for the
												// native call.
												eng_lib.DshPutPrjPauseCeid(ref info, (int)pause_ceid_list[i]);
										}
								}
								break;
						}
						if(err < 0) eng_lib.DshFreeTPRJ_INFO(ref info);
						return err;
				}
				
				
				/// <summary>
				/// Sets prjid and name before clear, which keeps them. It then fetches the record
				/// with EngGetPrjInfo; a negative result only sets valid false. On success it
				/// copies state, cj_index, mf and the branch chosen by mf. It rebuilds the recipe
				/// from rcp_info, copies the pause CEIDs, then frees the native info and sets
				/// valid.
				/// </summary>
				private int get_info(string prjid) {
						int err;
						int i, count;
						
						this.prjid = prjid;
						name = prjid;
						clear();
						TPRJ_INFO info;
						info = new TPRJ_INFO();
						err = eng_api.EngGetPrjInfo(prjid, ref info);
						if(err >= 0) {
								state =  info.state;
								name = prjid;
								cj_index = info.cj_index;
								
								mf = info.mf;
								
								if(mf != 14) {
										count = info.car_count;
										if(count > 0) {
												// add_carid starts again from carid_count 0, so this
												// array is shrunk at the first add. It ends with one
												// id per non-null car pointer.
												carid_list = new string[count];
												car_class_list = new DshCar[count];
												IntPtr[] car_ptr = new IntPtr[count];
												Marshal.Copy(info.car_list, car_ptr, 0, count);
												for(i=0; i < count; i++) {
														// A zero pointer leaves a null entry in
														// car_class_list and adds no car id. Only slot ids
														// are read back; mid, substid and location stay
														// unset.
														if(car_ptr[i] != IntPtr.Zero) {
																car_class_list[i] = new DshCar();
																car_class_count++;
																TCAR_INFO car = new TCAR_INFO();
																car = (TCAR_INFO)Marshal.PtrToStructure(car_ptr[i], typeof(TCAR_INFO));
																add_carid(Marshal.PtrToStringAnsi(car.carid));
																int slot_count;
																slot_count = car.slot_count;
																car_class_list[i].slot_count = slot_count;
																if(slot_count > 0) {
																		IntPtr[] slot_ptr = new IntPtr[slot_count];
																		Marshal.Copy(car.slot_list, slot_ptr, 0, slot_count);
																		car_class_list[i].slot_list = new DshCarSlot[slot_count];
																		int j;
																		for(j = 0; j < slot_count; j++) {
																				TSLOT_INFO slot;
																				slot = (TSLOT_INFO)Marshal.PtrToStructure(
																						slot_ptr[j], typeof(TSLOT_INFO));
																				car_class_list[i].slot_list[j]  = new DshCarSlot();
																				car_class_list[i].slot_list[j].id = slot.slotid;
																		}
																}
														}
												}
										}
								} else {
										if(info.mid_count  > 0) {
												IntPtr[] mid_ptr;
												mid_ptr = new IntPtr[info.mid_count];
												Marshal.Copy(info.mid_list, mid_ptr, 0, info.mid_count);
												for(i = 0; i < info.mid_count; i++) {
														add_mid(Marshal.PtrToStringAnsi(mid_ptr[i]));
												}
										}
								}
								prrecipemethod = info.prrecipemethod;
								TRCP_INFO rcp = new TRCP_INFO();
								rcp = (TRCP_INFO)Marshal.PtrToStructure(
										info.rcp_info, typeof(TRCP_INFO));
								rcpid  = Marshal.PtrToStringAnsi(rcp.rcpspec);
								count = rcp.para_count;
								
								rcp_class = new DshRecipe();
								if(count > 0) {
										IntPtr[] para_ptr;
										para_ptr = new IntPtr[count];
										Marshal.Copy(rcp.para_list, para_ptr, 0, count);
										rcp_class.attr_list = new DshObjPara[count];
										int j;
										for(j = 0; j < count; j++) {
												TRCP_ATTR attr;
												attr = (TRCP_ATTR)Marshal.PtrToStructure(
														para_ptr[j], typeof(TRCP_ATTR));
												string str = Marshal.PtrToStringAnsi(attr.attrid);
												rcp_class.add_attr(str, 
														attr.format, 
														attr.asize, 
														attr.attrdata);
										}
								}
								prprocessstart = info.prprocessstart;
								
								count = info.ceid_count;
								if(count > 0) {
										// add_ceid restarts at ceid_count 0 and resizes this
										// array. For example, with count 3 it passes through
										// lengths 1, 2 and 3, ending with all three CEIDs.
										pause_ceid_list = new uint[count];
										int[] clist = new int[count];
										Marshal.Copy(info.pause_ceid_list, clist, 0, count);
										for( i = 0; i < count; i++)
												add_ceid((uint)clist[i]);
								}
								eng_lib.DshFreeTPRJ_INFO(ref info);
								valid = true;
						} else valid = false;
						return err;                        
				}
				public int get() {
						return get(this.prjid);
				}
				public int get(string prjid) {
						return get_info(prjid);
				}
				public int delete(string prjid) {
						return eng_api.EngDelPrjInfo(prjid);
				}
				
				/// <summary>
				/// Fills the caller's id_list and name_list only when EngGetPrjList returns exactly
				/// 0. Otherwise it returns the engine's code. The result and the use of list_size
				/// come from DshIdList.StoreText_DLIST.
				/// </summary>
				public int get_id_list(
						string[] id_list, 
						string[] name_list, 
						int list_size) {
						IntPtr info = IntPtr.Zero;
						int err = eng_api.EngGetPrjList(ref info);
						if(err == 0) {
								err = DshIdList.StoreText_DLIST(
										info, 
										id_list, 
										name_list, 
										list_size);
						}
						return err;
				}
				
				/// <summary>
				/// A negative engine result is reported as 0 projects.
				/// </summary>
				public int id_count {
						get {
								int err = eng_api.EngGetPrjCount();
								if(err < 0) err = 0;
								return err;
						}
				}
				
				/// <summary>
				/// Clears dst, then copies scalars and re-adds each list through dst's add_
				/// methods, so dst owns separate DshCar and DshRecipe copies. cj_index and valid
				/// keep dst's earlier values, because clear does not touch them.
				/// </summary>
				public void copy(ref DshPrj dst) {
						dst.clear();
						dst.prjid = prjid;
						dst.state = state;
						dst.name = name;
						dst.mf = mf;
						dst.prrecipemethod = prrecipemethod;
						dst.rcpid = rcpid;
						dst.prprocessstart = prprocessstart;
						
						int i;
						for(i = 0; i < carid_count; i++) {
								dst.add_carid(carid_list[i]);
						}
						for(i = 0; i < mid_count; i++) {
								dst.add_mid(mid_list[i]);
						}
						for(i = 0; i < car_class_count; i++) {
								dst.add_car_class(car_class_list[i]);
						}
						if(rcp_class != null) {
								dst.rcp_class = new DshRecipe();
								rcp_class.copy(ref dst.rcp_class);
						}
						for(i = 0; i < ceid_count; i++) {
								dst.add_ceid(pause_ceid_list[i]);
						}
				}
				
				/// <summary>
				/// Returns -1 on a decode error and 0 after setup_prj, which is called with flag 0.
				/// </summary>
				public int decode(ref DSHMSG smsg) {
						clear();
						TPRJ_INFO info;
						info = new TPRJ_INFO();
						int err = eng_lib.DshDecodeS16F11(ref smsg, ref info);
						if(err < 0) return -1;
						
						setup_prj(ref info, 0);
						
						eng_lib.DshFreeTPRJ_INFO(ref info);
						
						return 0;
				}
				
				/// <summary>
				/// Appends to the existing lists and does not clear first. decode clears before
				/// calling, and DshMultiPrj passes a fresh object. Each native car becomes a
				/// temporary DshCar with its slot ids and is stored through add_car_class as a
				/// copy, so carid_list and car_class_list line up by index. flag_11_15 0 frees info
				/// before returning; any other value leaves freeing to the caller.
				/// </summary>
				public int setup_prj(ref TPRJ_INFO info, int flag_11_15) {
						// A null project id pointer becomes an empty string instead of being
						// marshalled.
						if(info.prjobid == IntPtr.Zero) prjid = "";
						else prjid = Marshal.PtrToStringAnsi(info.prjobid);
						
						mf = info.mf;
						int i;
						if(mf != 14) {
								int count;
								count= info.car_count;
								if(count > 0) {
										IntPtr[] car_ptr = new IntPtr[count];
										Marshal.Copy(info.car_list, car_ptr, 0, count);
										for(i=0; i < count; i++) {
												TCAR_INFO car;
												car = (TCAR_INFO)Marshal.PtrToStructure(
														car_ptr[i], typeof(TCAR_INFO));
												string carid = Marshal.PtrToStringAnsi(car.carid);
												add_carid(carid);
												DshCar dshcar = new DshCar(carid);
												int slot_count;
												slot_count = car.slot_count;
												if(slot_count > 0) {
														IntPtr[] slot_ptr = new IntPtr[slot_count];
														Marshal.Copy(car.slot_list, slot_ptr, 0, slot_count);
														int j;
														for(j = 0; j < slot_count; j++) {
																TSLOT_INFO slot;
																slot = (TSLOT_INFO)Marshal.PtrToStructure(
																		slot_ptr[j], typeof(TSLOT_INFO));
																DshCarSlot cslot;
																cslot = new DshCarSlot();
																cslot.id = slot.slotid;
																dshcar.add(cslot);
														}
												}
												add_car_class(dshcar);
										}
								}
						} else {
								int count;
								count = info.mid_count;
								if(count > 0) {
										IntPtr[] mid_ptr = new IntPtr[count];
										Marshal.Copy(info.mid_list, mid_ptr, 0, count);
										for(i = 0; i < count; i++) {
												add_mid(Marshal.PtrToStringAnsi(mid_ptr[i]));
										}
								}
						}
						
						prrecipemethod = info.prrecipemethod;
						TRCP_INFO rcp;
						rcp = (TRCP_INFO)Marshal.PtrToStructure(
								info.rcp_info, typeof(TRCP_INFO));
						rcpid  = Marshal.PtrToStringAnsi(rcp.rcpspec);
						
						rcp_class = new DshRecipe(rcpid);
						int count1 = rcp.para_count;
						if(count1 > 0) {
								IntPtr[] para_ptr = new IntPtr[count1];
								Marshal.Copy(rcp.para_list, para_ptr, 0, count1);
								int j;
								for(j = 0; j < count1; j++) {
										TRCP_ATTR attr;
										attr = (TRCP_ATTR)Marshal.PtrToStructure(
												para_ptr[j], typeof(TRCP_ATTR));
										string attr_name = Marshal.PtrToStringAnsi(attr.attrid);
										rcp_class.add_attr(attr_name, 
												attr.format, 
												attr.asize, 
												attr.attrdata);
								}
						}
						
						prprocessstart = info.prprocessstart;
						
						int count2 = info.ceid_count;
						if(count2> 0) {
								int[] clist = new int[count2];
								Marshal.Copy(info.pause_ceid_list, clist, 0, count2);
								for( i = 0; i < count2; i++)
										add_ceid((uint)clist[i]);
						}
						
						if(flag_11_15 == 0) eng_lib.DshFreeTPRJ_INFO(ref info);
						
						return 0;
				}
		};
}
