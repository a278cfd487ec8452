/*
 * Declares the managed entry points into MonEngDll.dll as static extern methods of the partial
 * class eng_api, so callers reach the native engine directly through P/Invoke. The imports fall
 * into groups: engine start, stop and logging; configuration records for equipment, status, data
 * and general variables, limits, traces, reports, events and alarms; records for process programs,
 * recipes, carriers, substrates, jobs and further objects, addressed by id or by int index;
 * primary message senders that take a callback and a user parameter; and queue and transaction
 * queries. Every import names a stdcall-decorated export, and many methods are overloads that
 * reach one export with different managed argument types. These declarations hold no state of
 * their own; state lives in the native library and moves only through the arguments shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalvaLin
{
	public partial class eng_api
	{
		/// <summary>
		/// The entry point _EngSetLogHandle@8 is the x86 stdcall decorated form, where the number
		/// after @ counts argument bytes: 4 for the IntPtr plus 4 for the Int32 gives 8. Every
		/// import below follows the same rule. DllImport's default calling convention on Windows is
		/// stdcall, which matches this decoration, so a changed parameter list must still name an
		/// export the DLL really has with the matching byte count.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetLogHandle@8", CharSet = CharSet.Ansi)]
		public extern static void EngSetLogHandle(
			IntPtr handles,
			Int32 wm);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetLogHandle@4", CharSet = CharSet.Ansi)]
		public extern static IntPtr EngGetLogHandle(
			ref Int32 wm);
			
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetDebug@4", CharSet = CharSet.Ansi)]
		public extern static void EngSetDebug(
			int	flag);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngStart@16", CharSet = CharSet.Ansi)]
		public extern static Int32 EngStart(
			string	comm_file,
			string	sysconf,
			int	restore_bkup, //0:default, 1:restore from backup
			IntPtr	err_str);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngStop@0", CharSet = CharSet.Ansi)]
		public extern static Int32 EngStop();
		
		//set/get for hsms alias -> S1F13
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetS1F13_SEND@4", CharSet = CharSet.Ansi)]	
		public extern static Int32 EngSetS1F13_SEND(/*const int*/ int x);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetS1F13_SEND@0", CharSet = CharSet.Ansi)]
		public extern static Int32 EngGetS1F13_SEND();
		
		/// <summary>
		/// No arguments and an Int32 result passed straight through, so any device code it yields
		/// is in the engine's own numbering.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetHSMS_DEVICE@0", CharSet = CharSet.Ansi)]
		public extern static Int32 EngGetHSMS_DEVICE();
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetDataFormat@8", CharSet = CharSet.Ansi)]
		public extern static Int32 EngSetDataFormat(
			/*const int*/ int x, 
			/*const int*/ int format);
		
		/// <summary>
		/// Takes the same x selector as EngSetDataFormat and returns the format as the Int32 result
		/// instead of writing it through a reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDataFormat@4", CharSet = CharSet.Ansi)]
		public extern static Int32 EngGetDataFormat(
			/*const int*/ int x);

		/// <summary>
		/// First of five overloads bound to _EngSendPrimary@16: the native function sees four
		/// 4-byte slots, and the managed types only decide how each slot is filled. smsg goes by
		/// reference, so the DSHMSG is handed over as a pointer, copied in before the call and back
		/// out after it if the struct is not blittable. Here rmsg is a ref IntPtr, so the engine
		/// can store an address into the caller's variable, and upara is a plain uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendPrimary@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendPrimary(
			ref DSHMSG   smsg,
			ref IntPtr   rmsg,
			CallbackSendPrimary callback,
			uint   upara);

		/// <summary>
		/// Same export, but the reply slot is a ref DSHMSG, so whatever the engine writes there is
		/// read back as a struct instead of as a raw address. Pick this overload or the IntPtr one
		/// by the form in which the reply should arrive.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendPrimary@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendPrimary(
			ref DSHMSG   smsg,
			ref DSHMSG   rmsg,
			CallbackSendPrimary callback,
			uint   upara);

		/// <summary>
		/// Uses CallbackSendPrimaryPtr with a pointer-size upara. On x86 IntPtr and uint both fill
		/// one 4-byte slot, so the choice only widens what the caller can pass, such as the value
		/// of GCHandle.ToIntPtr for a managed object. The delegate becomes a native function
		/// pointer that stays valid only while the delegate object is reachable; if the engine
		/// calls it after this method returns, the caller must keep a reference to the delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendPrimary@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendPrimary(
			ref DSHMSG   smsg,
			ref IntPtr   rmsg,
			CallbackSendPrimaryPtr callback,
			IntPtr   upara);

		/// <summary>
		/// Same slots as the previous overload with the CallbackSendPrimaryPtrA delegate type; the
		/// overload is chosen at compile time from the delegate type the caller passes, and the
		/// native side receives one function pointer either way.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendPrimary@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendPrimary(
			ref DSHMSG   smsg,
			ref IntPtr   rmsg,
			CallbackSendPrimaryPtrA callback,		
			IntPtr   upara);

		/// <summary>
		/// Combines a ref DSHMSG reply slot with the CallbackSendPrimaryPtrA delegate, giving the
		/// struct-reply form for that callback type.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendPrimary@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendPrimary(
			ref DSHMSG   smsg,
			ref DSHMSG   rmsg,
			CallbackSendPrimaryPtrA callback,		
			IntPtr   upara);

		/// <summary>
		/// First of two overloads of _EngSendResponse@20, five slots. A byte[] buff is pinned for
		/// the call and passed as a pointer to its first element, so the engine reads the caller's
		/// bytes in place; CharSet.Ansi has no effect on byte arrays and no terminator is added.
		/// trid and para go by value, para as a plain int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendResponse@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendResponse(
			ref DSHMSG  rmsg,
			byte[]  buff,
			uint  trid,
			CallbackSendResponseA callback,
			int  para);

		/// <summary>
		/// Here buff is a raw address whose memory the caller owns, for example from
		/// Marshal.AllocHGlobal, and para is pointer-size to go with the CallbackSendResponsePtrA
		/// delegate. The buffer must stay allocated at least until the call returns.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendResponse@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendResponse(
			ref DSHMSG    rmsg,
			IntPtr        buff,
			uint          trid,
			CallbackSendResponsePtrA callback,			
			IntPtr        para);

		/// <summary>
		/// Count query with no arguments. The result is a plain int, so code that sizes arrays from
		/// it should check for zero or a negative value before allocating.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcCount();
		
		/// <summary>
		/// Three overloads of _EngSetEcVal@12 differ only in how the value slot is filled. A byte[]
		/// is pinned and passed as a pointer with no length attached, so arraysize, passed by
		/// value, is the only size the engine learns; it must not describe more data than val
		/// holds.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetEcVal(
			uint  ecid,
			byte[]	val,
			int	arraysize);
			
		/// <summary>
		/// ref int turns one local int into a pointer, so a single integer value can be passed
		/// without building an array; the engine receives the same kind of 4-byte address it would
		/// get for a buffer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetEcVal(
			uint  ecid,
			ref int	val,
			int	arraysize);
			
		/// <summary>
		/// IntPtr lets the caller point at unmanaged memory it allocated and filled itself; the
		/// memory must stay valid for the call, and IntPtr.Zero passes null.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetEcVal(
			uint  ecid,
			IntPtr	val,
			int	arraysize);
		
		/// <summary>
		/// val is filled in place because a pinned byte[] exposes the caller's own array to the
		/// engine. arraysize travels by reference, so the engine can read the caller's figure and
		/// also store a new one; its value after the call is whatever the engine wrote.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcVal(
			uint  ecid,
			byte[]	val,
			ref int	arraysize);
		
		/// <summary>
		/// Three-argument name query bound to _EngGetEcName@12, with the buffer size passed by
		/// reference so it can be both read and updated by the engine.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcName@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcName(
			uint  ecid,
			byte[]	val,
			ref int  arraysize);
		
		/// <summary>
		/// Bound to a separate export, _EngGetEcNameA@8, which takes no size. The engine gets only
		/// a pointer, so val must already be long enough for anything written into it. The C# name
		/// is shared with the three-argument form, and the argument count decides which export is
		/// called.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcNameA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcName(
			uint    ecid,
			byte[]   val);
			
		/// <summary>
		/// Units counterpart of the sized name query: buffer pinned, size by reference, 3 × 4 = 12
		/// bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcUnits@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcUnits(
			uint    ecid,
			byte[]   val ,
			ref int   arraysize);
		
		/// <summary>
		/// Two-argument form bound to _EngGetEcUnitsA@8; with no size argument the array length is
		/// the only protection, so allocate it to the largest units text the engine may return.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcUnitsA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcUnits(
			uint    ecid,
			byte[]   val);
			
		/// <summary>
		/// fmt is written through a pointer; the int that comes back is a format code in the
		/// engine's own numbering, not decoded here.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcFormat@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcFormat(
			uint  ecid,
			ref int	fmt);

		/// <summary>
		/// Array size is returned through val by reference while the int result carries the call
		/// status.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcArraySize@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcArraySize(
			uint  ecid,
			ref int	val);

		/// <summary>
		/// Two ref ints give the engine two separate 4-byte slots, so min and max must be distinct
		/// variables; passing the same variable twice would let the second write overwrite the
		/// first.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcSizeMinMax@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcSizeMinMax(
			uint  ecid,
			ref int	min,
			ref int	max);

		/// <summary>
		/// Min, max and nominal queries share one shape: pinned byte[] for the value and a
		/// by-reference size, matching EngGetEcVal so one buffer strategy serves all four.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcMin@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcMin(
			uint  ecid,
			byte[]	 val,
			ref int	  arraysize);
		
		/// <summary>
		/// Same layout as EngGetEcMin; the engine writes into val in place and may update
		/// arraysize.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcMax@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetEcMax(
			uint  ecid,
			byte[]	 val,
			ref int	  arraysize);

		/// <summary>
		/// Nominal value in the same buffer-plus-size form as the other value getters.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcNominal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcNominal(
			uint  ecid,
			byte[]	 val,
			ref int	  arraysize);
			
		/// <summary>
		/// Check overloads pass a candidate value without storing it; arraysize goes by value here,
		/// unlike the getters, because the engine only needs to read it.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckEcVal(
			uint  ecid,
			byte[]	 val,
			int	  arraysize);
			
		/// <summary>
		/// IntPtr form of the check, for candidates already held in unmanaged memory.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckEcVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckEcVal(
			uint  ecid,
			IntPtr   val,
			int	  arraysize);

		/// <summary>
		/// The engine writes an address into list. That memory is native, so it must be read with
		/// Marshal methods such as ReadInt32 or PtrToStructure, and its layout is fixed by the
		/// engine, not by anything declared in this class.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcList(
			ref IntPtr list);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetReservedEcid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetReservedEcid(
			int    index,
			uint  ecid);
		
		/// <summary>
		/// The ecid stored at index comes back through a ref uint; the int result is kept separate
		/// for status.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetReservedEcid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetReservedEcid(
			int	index,
			ref uint    ecid);
			
		/// <summary>
		/// Reads into a TV_INFO passed by reference, which the marshaler copies in and back out if
		/// the struct is not blittable.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetEcInfo(
			uint  ecid,
			ref TV_INFO  info);
			
		/// <summary>
		/// The setter takes TEC_INFO while the getter fills TV_INFO; the two structs are distinct
		/// managed types, so data read with EngGetEcInfo cannot be handed straight back here
		/// without building a TEC_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetEcInfo@4", CharSet = CharSet.Ansi)]	
		public extern static int EngSetEcInfo(
			ref TEC_INFO   info);
			
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcTimeStamp@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetEcTimeStamp(
			uint  ecid,
			ref SYSTEMTIME t);
			
		/// <summary>
		/// list_buff is a pinned UInt32 array that the engine fills in place. The engine sees only
		/// a pointer, so max_buff is the only bound it has; it must not exceed list_buff.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEcListVid@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetEcListVid(
			uint  ecid,
			UInt32[] list_buff,
			int  max_buff);
			
		/// <summary>
		/// The Dv group repeats the Ec layout with a vid key: same export shapes, same byte counts
		/// and the same buffer rules.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvCount();
		
		/// <summary>
		/// byte[] value setter; arraysize by value is the only length the engine receives.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetDvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetDvVal(
			uint  vid,
			byte[]	val,
			int	arraysize);
			
		/// <summary>
		/// IntPtr value setter for data already in unmanaged memory.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetDvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetDvVal(
			uint  vid,
			IntPtr	val,
			int	arraysize);
		
		/// <summary>
		/// Getter filling the caller's pinned array, with the size exchanged by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvVal(
			uint  vid,
			byte[]	val,
			ref int	arraysize);
		
		/// <summary>
		/// Sized name query; 12 bytes of arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvName@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetDvName(
			uint    vid,
			byte[]   val,
			ref int   arraysize);
		
		/// <summary>
		/// Unsized export _EngGetDvNameA@8: the buffer must be big enough on its own.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvNameA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvName(
			uint    vid,
			byte[]   val);
			
		/// <summary>
		/// Sized units query, matching the name query's shape.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvUnits@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvUnits(
			uint    vid,
			byte[]   val,
			ref int   arraysize);
		
		/// <summary>
		/// Unsized units export; same buffer rule as the A name form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvUnitsA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvUnits(
			uint    vid,
			byte[]   val);
			
		/// <summary>
		/// Format code returned through fmt.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvFormat@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvFormat(
			uint  vid,
			ref int	fmt);

		/// <summary>
		/// Array size returned through val.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvArraySize@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvArraySize(
			uint  vid,
			ref int	val);

		/// <summary>
		/// min and max are written through two separate pointers.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvSizeMinMax@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvSizeMinMax(
			uint  vid,
			ref int	min,
			ref int	max);

		/// <summary>
		/// Min, max and nominal value getters below share the EngGetDvVal buffer shape.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvMin@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvMin(
			uint  vid,
			byte[]	 val,
			ref int	  arraysize);
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvMax@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetDvMax(
			uint  vid,
			byte[]	 val,
			ref int	  arraysize);

		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvNominal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvNominal(
			uint  vid,
			byte[]		val,
			ref int		  arraysize);	
			
		/// <summary>
		/// Check with a byte[] candidate; size by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckDvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckDvVal(
			uint  vid,
			byte[]		val,
			int		  arraysize);
		
		/// <summary>
		/// Check with an IntPtr candidate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckDvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckDvVal(
			uint  vid,
			IntPtr   val,
			int	arraysize);

		/// <summary>
		/// Address of a native list written into list; read it with Marshal methods.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvList(
			ref IntPtr list);
		
		/// <summary>
		/// Stores vid at a reserved slot index; both by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetReservedDvid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetReservedDvid(
			int    index,
			uint  vid);
		
		/// <summary>
		/// Reads the vid at index through a ref uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetReservedDvid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetReservedDvid(
			int	index,
			ref uint    vid);
			
		/// <summary>
		/// Reads into TV_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetDvInfo(
			uint  dvid,
			ref TV_INFO  info);
			
		/// <summary>
		/// Unlike the Ec and Sv setters, this one takes the same TV_INFO type its getter fills, so
		/// a struct read with EngGetDvInfo can be passed back after editing.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetDvInfo@4", CharSet = CharSet.Ansi)]	
		public extern static int EngSetDvInfo(
			ref TV_INFO   info);
			
		/// <summary>
		/// Time stamp copied into the caller's SYSTEMTIME.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvTimeStamp@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetDvTimeStamp(
			uint  dvid,
			ref SYSTEMTIME t);
			
		/// <summary>
		/// Fills list_buff in place; keep max_buff no larger than list_buff.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDvListVid@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetDvListVid(
			uint  dvid,
			UInt32[] list_buff,
			int  max_buff);
		
		/// <summary>
		/// The Sv group follows the Ec and Dv layout again, keyed by svid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvCount();
		
		/// <summary>
		/// byte[] setter; arraysize is the only length passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetSvVal(
			uint  svid,
			byte[]	val,
			int	arraysize);
			
		/// <summary>
		/// IntPtr setter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetSvVal(
			uint  svid,
			IntPtr	val,
			int	arraysize);
		
		/// <summary>
		/// Getter writing into the pinned array with a by-reference size.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvVal(
			uint  svid,
			byte[]	val,
			ref int	arraysize);
		
		/// <summary>
		/// Sized name query.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvName@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetSvName(
			uint    svid,
			byte[]	 val,
			ref int		 arraysize);
		
		/// <summary>
		/// Unsized export _EngGetSvNameA@8; val alone must hold the result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvNameA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvName(
			uint    svid,
			byte[]   val);
			
		/// <summary>
		/// Sized units query.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvUnits@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvUnits(
			uint    svid,
			byte[]   val,
			ref int   arraysize);
		
		/// <summary>
		/// Unsized units export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvUnitsA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvUnits(
			uint    svid,
			byte[]   val);
			
		/// <summary>
		/// Format code through fmt.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvFormat@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvFormat(
			uint  svid,
			ref int	fmt);

		/// <summary>
		/// Array size through val.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvArraySize@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvArraySize(
			uint  svid,
			ref int	val);

		/// <summary>
		/// Separate min and max variables are required, one pointer each.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvSizeMinMax@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvSizeMinMax(
			uint  svid,
			ref int	min,
			ref int	max);

		/// <summary>
		/// Min value into a pinned buffer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvMin@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvMin(
			uint  svid,
			byte[]	 val,
			ref int	  arraysize);
		
		/// <summary>
		/// Max value into a pinned buffer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvMax@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetSvMax(
			uint  svid,
			byte[]	 val,
			ref int	  arraysize);

		/// <summary>
		/// Nominal value into a pinned buffer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvNominal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvNominal(
			uint  svid,
			byte[]		val,
			ref int		 arraysize);
			
		/// <summary>
		/// Check with a byte[] candidate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckSvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckSvVal(
			uint  svid,
			byte[]		val,
			int		 arraysize);
		
		/// <summary>
		/// Check with an IntPtr candidate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckSvVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckSvVal(
			uint  svid,
			IntPtr   val,
			int	arraysize);

		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvList(
			ref IntPtr list);
		
		/// <summary>
		/// Reserved svid stored at index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetReservedSvid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetReservedSvid(
			int    index,
			uint  svid);
		
		/// <summary>
		/// Reserved svid read back at index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetReservedSvid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetReservedSvid(
			int	index,
			ref uint    svid);
			
		/// <summary>
		/// Reads into TV_INFO like the other getters.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSvInfo(
			uint  svid,
			ref TV_INFO  info);
			
		/// <summary>
		/// Setter takes TSV_INFO, a different type from the TV_INFO the getter fills, so updating a
		/// record needs a TSV_INFO built by the caller.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSvInfo@4", CharSet = CharSet.Ansi)]	
		public extern static int EngSetSvInfo(
			ref TSV_INFO   info);
			
		/// <summary>
		/// Time stamp copied into SYSTEMTIME.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvTimeStamp@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetSvTimeStamp(
			uint  svid,
			ref SYSTEMTIME t);
			
		/// <summary>
		/// Fills list_buff; max_buff bounds the write.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSvListVid@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetSvListVid(
			uint  svid,
			UInt32[] list_buff,
			int  max_buff);
		
		/// <summary>
		/// The plain V group covers the same operations keyed by vid, plus the limit calls that
		/// follow it.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetVCount();
		
		/// <summary>
		/// byte[] setter; arraysize by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetVVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetVVal(
			uint  vid,
			byte[]	val,
			int	arraysize);
			
		/// <summary>
		/// IntPtr setter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetVVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetVVal(
			uint  vid,
			IntPtr	val,
			int	arraysize);
		
		/// <summary>
		/// Getter with a by-reference size.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetVVal(
			uint  vid,
			byte[]	val,
			ref int	arraysize);
		
		/// <summary>
		/// Sized name query.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVName@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVName(
			uint    vid,
			byte[]   val,
			ref int   arraysize);
		
		/// <summary>
		/// Unsized export _EngGetVNameA@8 with a byte[] buffer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVNameA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVName(
			uint    vid,
			byte[]   val);

		/// <summary>
		/// Same unsized export, but the caller passes an address of unmanaged memory instead of an
		/// array, for example from Marshal.AllocHGlobal, and reads the text back with
		/// Marshal.PtrToStringAnsi. The block must be large enough for whatever the engine writes,
		/// since no size is passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVNameA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVName(
			uint    vid,
			IntPtr  val);
			
		/// <summary>
		/// Sized units query.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVUnits@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetVUnits(
			uint    vid,
			byte[]   val,
			ref int   arraysize);
		
		/// <summary>
		/// Unsized units export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVUnitsA@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVUnits(
			uint    vid,
			byte[]   val);
			
		/// <summary>
		/// Format code through fmt.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVFormat@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVFormat(
			uint  vid,
			ref int	fmt);

		/// <summary>
		/// Array size through val.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVArraySize@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVArraySize(
			uint  vid,
			ref int	val);

		/// <summary>
		/// Two separate ref ints for min and max.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVSizeMinMax@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetVSizeMinMax(
			uint  vid,
			ref int	min,
			ref int	max);

		/// <summary>
		/// Min value getter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVMin@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetVMin(
			uint  vid,
			byte[]	 val,
			ref int	  arraysize);
		
		/// <summary>
		/// Max value getter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVMax@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVMax(
			uint  vid,
			byte[]	 val,
			ref int	  arraysize);

		/// <summary>
		/// Nominal value getter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVNominal@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetVNominal(
			uint  vid,
			byte[]		val,
			ref int		  arraysize);	
			
		/// <summary>
		/// Check with a byte[] candidate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckVVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckVVal(
			uint  vid,
			byte[]		val,
			int		  arraysize);

		/// <summary>
		/// Check with an IntPtr candidate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckVVal@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckVVal(
			uint  vid,
			IntPtr   val,
			int	arraysize);

		/// <summary>
		/// Native list address written into plist.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetVList(
			ref IntPtr plist);
		
		/// <summary>
		/// Setter taking the same TV_INFO type as its getter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetVInfo@4", CharSet = CharSet.Ansi)]	
		public extern static int EngSetVInfo(
			ref TV_INFO   info);

		/// <summary>
		/// Getter filling TV_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVInfo@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVInfo(
			uint  vid,
			ref TV_INFO  info);
			
		/// <summary>
		/// Time stamp into SYSTEMTIME.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVTimeStamp@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVTimeStamp(
			uint  vid,
			ref SYSTEMTIME t);
			
		/// <summary>
		/// Fills list_buff; max_buff bounds the write.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVListVid@12", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVListVid(
			uint  vid,
			UInt32[] list_buff,
			int  max_buff);
			
		/// <summary>
		/// Two overloads of _EngSetupVLimitEventList@4 put a 4-byte value in the evt slot, one as a
		/// uint and one as an IntPtr; on x86 both reach the engine as the same 32 bits.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetupVLimitEventList@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetupVLimitEventList(
			uint  evt);
			
		/// <summary>
		/// IntPtr form, for passing a pointer-size handle value without casting it to uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetupVLimitEventList@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetupVLimitEventList(
			IntPtr  evt);
			
		/// <summary>
		/// Returns void with no arguments, so nothing reports whether it did anything.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngTerminateVLimitEventList@0", CharSet = CharSet.Ansi)]
		public extern static void EngTerminateVLimitEventList();		
						
		/// <summary>
		/// Put and get both pass TVLIMIT_EVENT_INFO by reference; the struct is copied in before
		/// the call and back out after it if it is not blittable.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngPutVLimitEventList@4", CharSet = CharSet.Ansi)]
		public extern static int EngPutVLimitEventList(
			ref TVLIMIT_EVENT_INFO	info);		
									
		/// <summary>
		/// Getter that writes into the caller's TVLIMIT_EVENT_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVLimitEventList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetVLimitEventList(
			ref TVLIMIT_EVENT_INFO	info);		
		
		/// <summary>
		/// Takes a whole TLIMIT_LIST by reference, so several limits travel in one call instead of
		/// one EngSetVLimit per vid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetMultiVLimit@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetMultiVLimit(
			ref TLIMIT_LIST	lmtlist);
			
		/// <summary>
		/// Single-vid setter with a TLIMIT_INFO by reference, 4 + 4 = 8 bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetVLimit@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetVLimit(
			uint  vid,
			ref TLIMIT_INFO	lminfo);
			
		/// <summary>
		/// Getter filling the caller's TLIMIT_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVLimit@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVLimit(
			uint  vid,
			ref TLIMIT_INFO	lminfo);
			
		/// <summary>
		/// Only the vid is passed, so the call addresses every limit held for that vid in one go.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelVLimit@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelVLimit(
			uint  vid);
			
		/// <summary>
		/// value is a pinned byte[] with no size argument, so its length must already match the
		/// format and array size reported by EngGetVLimitFormat and EngGetVLimitArraySize.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckVLimit@12", CharSet = CharSet.Ansi)]
		public extern static int EngCheckVLimit(
			uint  vid,
			uint  limitid,
			byte[]	value);
			
		/// <summary>
		/// Format code of the limit values through fmt.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVLimitFormat@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetVLimitFormat(
			uint  vid,
			ref int	fmt);	
		
		/// <summary>
		/// Limit array size through asize.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetVLimitArraySize@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetVLimitArraySize(
			uint  vid,
			ref int	asize);

		/// <summary>
		/// Trace records come in three addressing forms: byte[] id, string id and int index. This
		/// byte[] overload passes raw bytes with no terminator added, so if the engine reads the id
		/// as a C string the array must end with a zero byte. index is written back by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocTrInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocTrInfo(
			byte[]	   trid,
			ref int	    index);
		
		/// <summary>
		/// string overload of the same export; the marshaler makes an ANSI copy with a terminating
		/// null, so no manual padding is needed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocTrInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocTrInfo(
			string    trid,
			ref int	  index);

		/// <summary>
		/// The struct is the only argument, so any identification the engine needs travels inside
		/// TTRACE_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetTrInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetTrInfo(
		    ref TTRACE_INFO	trinfo);
			
		/// <summary>
		/// X methods take an int index in place of an id; the index comes from EngAllocTrInfo or
		/// EngGetTrIdIndex.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetTrInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetTrInfoX(
			int   index,
			ref TTRACE_INFO	trinfo);
			
		/// <summary>
		/// Getter by byte[] id filling TTRACE_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrInfo(
			byte[]	trid,
			ref TTRACE_INFO	trinfo);
			
		/// <summary>
		/// Getter by string id; the id is copied, only trinfo can change.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrInfo(
			string  trid,
			ref TTRACE_INFO	trinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrInfoX(
			int  index,
			ref TTRACE_INFO	trinfo);
		
		/// <summary>
		/// Delete by byte[] id; same terminator rule as the alloc call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelTrInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelTrInfo(
			byte[]	trid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelTrInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelTrInfo(
			string  trid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelTrInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelTrInfoX(
			int  index);

		/// <summary>
		/// No arguments: removes all trace records at once, with only the int status to report the
		/// outcome.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelAllTrInfo@0", CharSet = CharSet.Ansi)]
		public extern static int EngDelAllTrInfo();
			
		/// <summary>
		/// Enable by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngEnableTrace@4", CharSet = CharSet.Ansi)]
		public extern static int EngEnableTrace(
			byte[]	trid);
			
		/// <summary>
		/// Enable by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngEnableTrace@4", CharSet = CharSet.Ansi)]
		public extern static int EngEnableTrace(
			string  trid);
			
		/// <summary>
		/// Enable by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngEnableTraceX@4", CharSet = CharSet.Ansi)]
		public extern static int EngEnableTraceX(
			int  index);
			
		/// <summary>
		/// Writes the id at index into the caller's array; no size is passed, so the array must be
		/// long enough for the longest id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrId(
			int    index,
			byte[]	   trid);

		/// <summary>
		/// Converts an id to its index through a ref int, giving the value the X methods expect.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrIdIndex(
			byte[]	 trid,
			ref int     index);
		
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTrList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetTrList(
			ref IntPtr list);
		
		/// <summary>
		/// Count of traces with no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetTraceCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetTraceCount();

		/// <summary>
		/// Report count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpCount();
			
		/// <summary>
		/// Name written into the caller's pinned array, with no size argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpName@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpName(
			uint  rpid,
			byte[]	  name);
			
		/// <summary>
		/// Number of variables linked to rpid, returned as the int result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpVCount@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpVCount(
			uint  rpid);
			
		/// <summary>
		/// order selects one linked variable; the vid comes back through a single ref uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpVid@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpVid(
			uint  rpid,
			int  order,
			ref uint    vid);
			
		/// <summary>
		/// ref uint is a pointer to one uint. If more than one vid is to be received, the caller
		/// can pass ref to the first element of a UInt32 array, which is contiguous, and that array
		/// must hold every value the engine writes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpAllVid@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpAllVid(
			uint  rpid,
			ref uint    vid);
			
		/// <summary>
		/// Variable name at position order, written into vname with no size argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpVName@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpVName(
			uint    rpid,
			int	order,
			byte[]	 vname);	
			
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpList(
			ref IntPtr list);	
			
		/// <summary>
		/// Links are set from a whole TRP_LIST passed by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRpVLink@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetRpVLink(
			ref TRP_LIST  list);
			
		/// <summary>
		/// Getter filling TRP_INFO for rpid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRpInfo(
			uint  rpid,
			ref TRP_INFO  info);

		/// <summary>
		/// Setter taking TRP_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetRpInfo(
			ref TRP_INFO  info);
		
		/// <summary>
		/// Event count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeCount();
			
		/// <summary>
		/// Event name into a pinned array with no size argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeName@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeName(
			uint  ceid,
			byte[]	  name);
			
		/// <summary>
		/// The enabled state comes back as the int result rather than through a reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeEnabled@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeEnabled(
			uint  ceid);
			
		/// <summary>
		/// on_off is a plain int by value, so any int reaches the engine unchecked.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCeEnabled@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCeEnabled(
			uint  ceid,
			int	  on_off);			
		
		/// <summary>
		/// Number of reports linked to ceid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeRpCount@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeRpCount(
			uint  ceid);
			
		/// <summary>
		/// One rpid at position order through a ref uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeRpid@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeRpid(
			uint  ceid,
			int  order,
			ref uint    rpid);
			
		/// <summary>
		/// Same single-uint pointer rule as EngGetRpAllVid: pass ref to the first element of a
		/// large enough UInt32 array to receive several values.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeAllRpid@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeAllRpid(
			uint  ceid,
			ref uint    rpid);
			
		/// <summary>
		/// Report name at position order into rpname.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeRpName@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeRpName(
			uint    ceid,
			int	order,
			byte[]	 rpname);	
			
		/// <summary>
		/// Links are set from a whole TCE_LIST by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCeRpLink@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetCeRpLink(
			ref TCE_LIST  list);
			
		
		/// <summary>
		/// Reserved ceid stored at index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetReservedCeid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetReservedCeid(
			int    index,
			uint  ceid);
		
		/// <summary>
		/// Reserved ceid read back at index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetReservedCeid@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetReservedCeid(
			int	index,
			ref uint    ceid);
			
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeList(
			ref IntPtr list);	
			
		/// <summary>
		/// Getter filling TCE_INFO for ceid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCeInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCeInfo(
			uint  ceid,
			ref TCE_INFO  info);
			
		/// <summary>
		/// Setter taking the same TCE_INFO type.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCeInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetCeInfo(
			ref TCE_INFO  info);
					
		/// <summary>
		/// Alarm count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetAlCount();
			
		/// <summary>
		/// Alarm name into a pinned array with no size argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlName@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetAlName(
			uint  alid,
			byte[]	  name);
			
		/// <summary>
		/// Enabled state returned as the int result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlEnabled@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetAlEnabled(
			uint  alid);
			
		/// <summary>
		/// on_off passed unchecked as an int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetAlEnabled@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetAlEnabled(
			uint  alid,
			int	  on_off);
			
		/// <summary>
		/// Returns a Byte, so the marshaler takes only the low 8 bits of the native return value;
		/// there is no separate status code for this call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlcd@4", CharSet = CharSet.Ansi)]
		public extern static Byte EngGetAlcd(
			uint  alid);
			
		/// <summary>
		/// Alarm text into a pinned array with no size argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAltx@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetAltx(
			uint	alid,
			byte[]	altx);
		
		/// <summary>
		/// Returns a uint, the event id linked to the alarm's on transition; no separate status is
		/// returned.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlCeOn@4", CharSet = CharSet.Ansi)]	
		public extern static uint EngGetAlCeOn(
			uint  alid);	
			
		/// <summary>
		/// Off-transition counterpart, also returned as a uint.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlCeOff@4", CharSet = CharSet.Ansi)]	
		public extern static uint EngGetAlCeOff(
			uint  alid);
		
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetAlList(
			ref IntPtr list);	
			
		/// <summary>
		/// Setter taking TAL_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetAlInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetAlInfo(
			ref TAL_INFO   info);
			
		/// <summary>
		/// Getter filling TAL_INFO for alid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAlInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetAlInfo(
			uint  alid,
			ref TAL_INFO  info);
		

	
		/// <summary>
		/// Process program records use the same three addressing forms as traces: byte[] id, string
		/// id and int index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpCount();
			
		/// <summary>
		/// byte[] id with no terminator added; index written back by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocPpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocPpInfo(
			byte[]   ppid,
			ref int    index);
			
		/// <summary>
		/// string id marshaled as an ANSI copy with a terminating null.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocPpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocPpInfo(
			string  ppid,
			ref int index);
			
		/// <summary>
		/// Whole record in TPP_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetPpInfo(
			ref TPP_INFO   pinfo);
			
		/// <summary>
		/// Same record addressed by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPpInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPpInfoX(
			int  index,
			ref TPP_INFO   pinfo);
			
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpInfo(
			byte[]	 ppid,
			ref TPP_INFO  pinfo);

		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetPpInfo(
			string  ppid,
			ref TPP_INFO  pinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpInfoX(
			int  index,
			ref TPP_INFO  pinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPpInfo(
			byte[]   pppid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPpInfo(
			string  pppid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPpInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPpInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into the caller's array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpId(
			int    index,
			byte[]   ppid);

		/// <summary>
		/// Id to index through a ref int; only a byte[] form exists for this lookup.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpIdIndex(
			byte[]	 ppid,
			ref int     index);
			
		/// <summary>
		/// state passed by value; the engine defines valid values.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPpState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPpState(
			byte[]  ppid,
			int	   state);
			
		/// <summary>
		/// Same state setter keyed by a string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPpState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPpState(
			string  ppid,
			int	    state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPpStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPpStateX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// State written back through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpState(
			byte[]	ppid,
		  ref int     state);

		/// <summary>
		/// State getter keyed by a string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetPpState(
			string	 ppid,
		  ref int     state);

		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpStateX(
			int    index,
		  ref int     state);
			
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPpList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetPpList(
			ref IntPtr list);

		/// <summary>
		/// The Fpp group mirrors the Pp group with TFPP_INFO, and its string overloads come first
		/// in each pair.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppCount();
			
		/// <summary>
		/// string id copied as ANSI with a terminator; index written back.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocFppInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocFppInfo(
			string	ppid,
			ref int	index);
			
		/// <summary>
		/// byte[] id passed as raw bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocFppInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocFppInfo(
			byte[]	ppid,
			ref int index);
			
		/// <summary>
		/// Whole record in TFPP_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetFppInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetFppInfo(
			ref TFPP_INFO   pinfo);
			
		/// <summary>
		/// Record addressed by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetFppInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetFppInfoX(
			int  index,
			ref TFPP_INFO   pinfo);
			
		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppInfo(
			string	  ppid,
			ref TFPP_INFO  pinfo);

		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetFppInfo(
			byte[]	   ppid,
			ref TFPP_INFO  pinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppInfoX(
			int	       index,
			ref TFPP_INFO  pinfo);

		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelFppInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelFppInfo(
			string   ppid);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelFppInfo@4", CharSet = CharSet.Ansi)]		
		public extern static int EngDelFppInfo(
			byte[]   ppid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelFppInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelFppInfoX(
			int   index);
			
		/// <summary>
		/// Id at index into the caller's array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppId(
			int     index,
			byte[]    ppid);

		/// <summary>
		/// Unlike the Pp group, the index lookup here also has a string form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppIdIndex(
			string   ppid,
			ref int      index);
		
		/// <summary>
		/// Index lookup by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppIdIndex(
			byte[]    ppid,
			ref int      index);
			
		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetFppState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetFppState(
			string   ppid,
			int      state);

		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetFppState@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetFppState(
			byte[]   ppid,
			int      state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetFppStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetFppStateX(
			int      index,
			int      state);
			
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppState@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetFppState(
			string   ppid,
			ref int   state);
		
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppState@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetFppState(
			byte[]   ppid,
			ref int   state);

		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppStateX(
			int	        index,
		    ref int         state);

		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetFppList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetFppList(
			ref IntPtr list);

		/// <summary>
		/// Recipe count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpCount();
			
		/// <summary>
		/// byte[] id, no terminator added; index written back.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocRcpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocRcpInfo(
			byte[]   rcpid,
			ref int    index);
			
		/// <summary>
		/// string id overload of the same export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocRcpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocRcpInfo(
			string   rcpid,
			ref int    index);
			

		/// <summary>
		/// Whole record in TRCP_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRcpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetRcpInfo(
			ref TRCP_INFO  pinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRcpInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRcpInfoX(
			int  index,
			ref TRCP_INFO  pinfo);
			

		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpInfo(
			byte[]	 rcpid,
			ref TRCP_INFO  pinfo);

		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetRcpInfo(
			string  rcpid,
			ref TRCP_INFO  pinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpInfoX(
			int  index,
			ref TRCP_INFO  pinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelRcpInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelRcpInfo(
			byte[]   rcpid);

		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelRcpInfo@4", CharSet = CharSet.Ansi)]		
		public extern static int EngDelRcpInfo(
			string   rcpid);

		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelRcpInfoX@4", CharSet = CharSet.Ansi)]		
		public extern static int EngDelRcpInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into the caller's array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpId(
			int    index,
			byte[]   rcpid);

		/// <summary>
		/// Id to index through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpIdIndex(
			byte[]	 rcpid,
			ref int    index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRcpState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRcpState(
			byte[]   rcpid,
			int	   state);
			
		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRcpState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetRcpState(
			string   rcpid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRcpStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRcpStateX(
			int    index,
			int    state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpState(
			byte[]	 rcpid,
			ref int  state);
		
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetRcpState(
			string   rcpid,
			ref int  state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpStateX(
			int    index,
		    ref int  state);
			
		/// <summary>
		/// Both ids are byte[] passed without terminators; 4 + 4 = 8 bytes of pointers.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngRenameRcpId@8", CharSet = CharSet.Ansi)]
		public extern static int EngRenameRcpId(
			byte[]	 rcpid,
			byte[]	 new_rcpid);	
			
		/// <summary>
		/// Both ids are string copies with terminators added; neither string is changed by the
		/// call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngRenameRcpId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngRenameRcpId(
			string   rcpid,
			string	 new_rcpid);
	
	
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRcpList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetRcpList(
			ref IntPtr list);

		/// <summary>
		/// func_list is a pinned int array and f_count the only length the engine gets, so f_count
		/// must not exceed func_list.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSpoolInfo@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetSpoolInfo(
			int	 stream,
			int	 f_count,
			/*const int*/ int[] func_list);
		
		/// <summary>
		/// func_list is filled in place with no size argument, so the array must already be as long
		/// as the existing comment's bound.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSpoolInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSpoolInfo(
			int      stream,
			int[] func_list /*[SPOOL.MAX_FUNCTION]*/);
			
		/// <summary>
		/// All streams at once through one TSPOOL_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetAllSpoolInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetAllSpoolInfo(
			ref TSPOOL_INFO  ppinfo);
		
		/// <summary>
		/// Getter for the same TSPOOL_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetAllSpoolInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetAllSpoolInfo(
			ref TSPOOL_INFO  ppinfo);
		
		/// <summary>
		/// Reset for a single stream number.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngResetSpoolInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngResetSpoolInfo(
			int  stream);
			
		/// <summary>
		/// Reset for all streams, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngResetAllSpoolInfo@0", CharSet = CharSet.Ansi)]
		public extern static int EngResetAllSpoolInfo();

		/// <summary>
		/// Carrier count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarCount();
			
		/// <summary>
		/// Carrier records follow the same id, string and index forms; this byte[] id carries no
		/// added terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocCarInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocCarInfo(
			byte[]   carid,
			ref int    index);
			
		/// <summary>
		/// string id overload with an ANSI copy.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocCarInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocCarInfo(
			string    carid,
			ref int      index);
			
		/// <summary>
		/// Whole record in TCAR_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarInfo(
			ref TCAR_INFO   cinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarInfoX(
			int  index,
			ref TCAR_INFO   cinfo);
			
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarInfo(
			byte[]	 carid,
			ref TCAR_INFO  cinfo);

		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarInfo(
			string  carid,
			ref TCAR_INFO  cinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarInfoX(
			int  index,
			ref TCAR_INFO  cinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCarInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCarInfo(
			byte[]   carid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCarInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCarInfo(
			string   carid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCarInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCarInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into the caller's array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarId(
			int    index,
			byte[]   carid);

		/// <summary>
		/// Id to index through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarIdIndex(
			byte[]	 carid,
			ref int    index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarState(
			byte[]  carid,
			int	   state);
			
		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarState(
			string  carid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarStateX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarState(
			byte[]	carid,
		  ref int     state);
		
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarState(
			string	 carid,
		   ref int     state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarStateX(
			int    index,
		   ref int     state);

		/// <summary>
		/// Id status is a separate int from state, with its own setter export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarIdStatus(
			byte[]  carid,
			int	   state);
						
		/// <summary>
		/// Id status setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarIdStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarIdStatus(
			string  carid,
			int	   state);
			
		/// <summary>
		/// Id status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarIdStatusX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarIdStatusX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// Id status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarIdStatus(
			byte[]	carid,
		  ref int     state);
		
		/// <summary>
		/// Id status getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarIdStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarIdStatus(
			string	 carid,
		  ref int     state);

		/// <summary>
		/// Id status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarIdStatusX(
			int    index,
		    ref int    state);
		
		/// <summary>
		/// Map status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarMapStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarMapStatus(
			byte[]  carid,
			int	   map_status);
			
		/// <summary>
		/// Map status setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarMapStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarMapStatus(
			string  carid,
			int	    map_status);
			
		/// <summary>
		/// Map status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarMapStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarMapStatusX(
			int	    index,
			int	    map_status);
			
		/// <summary>
		/// Map status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarMapStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarMapStatus(
			byte[]	carid,
		  ref int     map_status);
			
		/// <summary>
		/// Map status getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarMapStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarMapStatus(
			string	 carid,
		   ref int     map_status);
			
		/// <summary>
		/// Map status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarMapStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarMapStatusX(
			int    index,
		    ref int     map_status);		

		/// <summary>
		/// Both arguments are raw byte arrays with no terminators added.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarLocation(
			byte[]  carid,
			byte[]  location);
			
		/// <summary>
		/// Both strings are ANSI copies with terminators, for the same export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLocation@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarLocation(
			string  carid,
			string  location);
			
		/// <summary>
		/// Location setter by index takes a byte[], so the string form has no index counterpart.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLocationX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCarLocationX(
			int	    index,
			byte[]   location);
			
		/// <summary>
		/// location is a pinned array the engine writes in place; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarLocation(
			byte[]	carid,
			byte[]  location);
		
		/// <summary>
		/// carid is a string copy while location is a raw address: the caller must supply writable
		/// unmanaged memory large enough for the result and read it back with
		/// Marshal.PtrToStringAnsi. A string cannot serve as an output here because the marshaler
		/// does not copy it back.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLocation@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarLocation(
			string	 carid,
			IntPtr   location);
			
		/// <summary>
		/// Location getter by index into a byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLocationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarLocationX(
			int		 index,
			byte[]   location);
		
		/// <summary>
		/// Access status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarAccessStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarAccessStatus(
			byte[]  carid,
			int	   acc_status);
						
		/// <summary>
		/// Access status setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarAccessStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarAccessStatus(
			string  carid,
			int	    acc_status);

		/// <summary>
		/// Access status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarAccessStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarAccessStatusX(
			int		index,
			int	    acc_status);

		/// <summary>
		/// Access status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarAccessStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarAccessStatus(
			byte[]	carid,
			ref int     acc_status);
		
		/// <summary>
		/// Access status getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarAccessStatus@8", CharSet = CharSet.Ansi)]			
		public extern static int EngGetCarAccessStatus(
			string	 carid,
			ref int     acc_status);

		/// <summary>
		/// Access status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarAccessStatusX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarAccessStatusX(
			int      index,
		    ref int      acc_status);

		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarList(
			ref IntPtr list);


		/// <summary>
		/// Content setter passes TCACT_CONTENT by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarContent@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarContent(
			byte[]	 carid,
			ref TCACT_CONTENT   pinfo);
		
		/// <summary>
		/// Same content setter keyed by a string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarContent@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarContent(
			string	carid,
			ref TCACT_CONTENT   pinfo);
			
		/// <summary>
		/// Content setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarContentX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarContentX(
			int  index,
			ref TCACT_CONTENT   pinfo);
			
		/// <summary>
		/// Content getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarContent@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarContent(
			byte[]	 carid,
			ref TCACT_CONTENT  pinfo);
		
		/// <summary>
		/// Content getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarContent@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarContent(
			string	 carid,
			ref TCACT_CONTENT  pinfo);
			
		/// <summary>
		/// Content getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarContentX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarContentX(
			int  index,
			ref TCACT_CONTENT  pinfo);

		/// <summary>
		/// Usage setter with raw byte arrays for both values.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarUsage@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarUsage(
			byte[]  carid,
			byte[]  usage);
			
		/// <summary>
		/// Usage setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarUsage@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarUsage(
			string  carid,
			string  usage);
			
		/// <summary>
		/// Usage setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarUsageX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCarUsageX(
			int		index,
			byte[]   usage);
			
		/// <summary>
		/// Usage getter into a pinned byte[]; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarUsage@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarUsage(
			byte[]	carid,
			byte[]  usage);
			
		/// <summary>
		/// Usage getter writing into caller-owned unmanaged memory at usage, read back with
		/// Marshal.PtrToStringAnsi.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarUsage@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarUsage(
			string	carid,
			IntPtr  usage);
			
		/// <summary>
		/// Usage getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarUsageX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarUsageX(
			int		index,
			byte[]   usage);
		
		
		/// <summary>
		/// order selects the lot position; 3 × 4 = 12 bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLotid@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarLotid(
			byte[]  carid,
			int	   order,
			byte[]	lotid);
			
		/// <summary>
		/// String form; both ids are copied with terminators.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLotid@12", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarLotid(
			string  carid,
			int	   order,
			string	lotid);
			
		/// <summary>
		/// Lot id setter by index and order.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarLotidX@12", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarLotidX(
			int	   index,
			int	   order,
			byte[]  lotid);
			
		/// <summary>
		/// Lot id getter into a pinned array, no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLotid@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarLotid(
			byte[]	carid,
			int		order,
			byte[]  lotid);
			
		/// <summary>
		/// Lot id getter writing to caller-owned unmanaged memory.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLotid@12", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarLotid(
			string	carid,
			int		order,
			IntPtr  lotid);
			
		/// <summary>
		/// Lot id getter by index and order.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarLotidX@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarLotidX(
			int		index,
			int		order,
			byte[]   lotid);
		
		
		/// <summary>
		/// Substrate id at slot order, byte[] form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSubstid@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarSubstid(
			byte[]  carid,
			int	   order,
			byte[]   substid);
			
		/// <summary>
		/// Substrate id at order, string form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSubstid@12", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarSubstid(
			string  carid,
			int	   order,
			string  substid);
			
		/// <summary>
		/// Substrate id setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSubstidX@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCarSubstidX(
			int		index,
			int		order,
			byte[]   substid);
			
		/// <summary>
		/// Substrate id getter into a pinned array, no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSubstid@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSubstid(
			byte[]	carid,
			int		order,
			byte[]   substid);
			
		
		/// <summary>
		/// Substrate id getter writing to caller-owned unmanaged memory.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSubstid@12", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarSubstid(
			string	carid,
			int		order,
			IntPtr  substid);
			
		/// <summary>
		/// Substrate id getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSubstidX@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSubstidX(
			int     index,
			int		order,
			byte[]  substid);

		/// <summary>
		/// slotmap is one int by value per order position.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotmap@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarSlotmap(
			byte[]  carid,
			int	   order,
			int	   slotmap);
			
		/// <summary>
		/// Slot map setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotmap@12", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCarSlotmap(
			string  carid,
			int	   order,
			int	   slotmap);
			
		/// <summary>
		/// Slot map setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotmapX@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCarSlotmapX(
			int	   index,
			int	   order,
			int		slotmap);
			
		/// <summary>
		/// Slot map read back through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotmap@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSlotmap(
			byte[]	carid,
			int		order,
			ref int	  slotmap);
			
		/// <summary>
		/// Slot map getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotmap@12", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarSlotmap(
			string	carid,
			int		order,
			ref int		  slotmap);
			
		/// <summary>
		/// Slot map getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotmapX@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSlotmapX(
			int		index,
			int		order,
			ref int	  slotmap);
			
		/// <summary>
		/// Slot count setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotCount@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarSlotCount(
			byte[]  carid,
			int	   count);
			
		/// <summary>
		/// Slot count setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotCount@8", CharSet = CharSet.Ansi)]			
		public extern static int EngSetCarSlotCount(
			string  carid,
			int	   count);
			
		/// <summary>
		/// Slot count setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarSlotCountX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCarSlotCountX(
			int	   index,
			int	   count);	
			
		/// <summary>
		/// Slot count through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotCount@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSlotCount(
			byte[]	carid,
			ref int	   count);
		
		/// <summary>
		/// Slot count getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotCount@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCarSlotCount(
			string	carid,
			ref int	   count);
		
		/// <summary>
		/// Slot count getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarSlotCountX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarSlotCountX(
			int	   index,
			ref int	   count);	
		
		/// <summary>
		/// Capacity has byte[] and string forms only; there is no index variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarCapacity@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCarCapacity(
			byte[]  carid,
			int	   count);
		
		/// <summary>
		/// Capacity setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCarCapacity@8", CharSet = CharSet.Ansi)]			
		public extern static int EngSetCarCapacity(
			string  carid,
			int	   count);

		/// <summary>
		/// Capacity through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarCapacity@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCarCapacity(
			byte[]	carid,
			ref int	count);
		
		/// <summary>
		/// Capacity getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCarCapacity@8", CharSet = CharSet.Ansi)]			
		public extern static int EngGetCarCapacity(
			string	carid,
			ref int	count);
		
		/// <summary>
		/// No arguments; returns the default capacity as the int result rather than through a
		/// reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetDefaultCarCapacity@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetDefaultCarCapacity();
			
		
	
		/// <summary>
		/// Substrate count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstCount();
			
		/// <summary>
		/// Substrate records use byte[], string and index forms; the byte[] id has no added
		/// terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocSubstInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocSubstInfo(
			byte[]   substid,
			ref int    index);
			
		/// <summary>
		/// string id overload with an ANSI copy.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocSubstInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocSubstInfo(
			string    substid,
			ref int      index);
			
		/// <summary>
		/// Whole record in TSUBST_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstInfo(
			ref TSUBST_INFO   pinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstInfoX(
			int  index,
			ref TSUBST_INFO   pinfo);
			
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstInfo(
			byte[]	 substid,
			ref TSUBST_INFO  pinfo);

		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstInfo(
			string  substid,
			ref TSUBST_INFO  pinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstInfoX(
			int  index,
			ref TSUBST_INFO  pinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelSubstInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelSubstInfo(
			byte[]   substid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelSubstInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelSubstInfo(
			string   substid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelSubstInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelSubstInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into a pinned byte[]; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstId(
			int    index,
			byte[]   substid);
			
		/// <summary>
		/// StringBuilder overload of the same export: the marshaler hands the engine an ANSI buffer
		/// of Capacity characters plus one for the terminator and copies the text back up to the
		/// first null. A StringBuilder made with capacity 64 therefore allows up to 64 characters;
		/// set Capacity before the call because the engine gets no size.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstId(
			int    index,
			StringBuilder   substid);

		/// <summary>
		/// Index lookup by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstIdIndex(
			byte[]	 substid,
			ref int    index);

		/// <summary>
		/// Index lookup by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstIdIndex@8", CharSet = CharSet.Ansi)] 
		public extern static int EngGetSubstIdIndex(
			string    substid,
			ref int      index);
			
		/// <summary>
		/// Info state setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstInfoState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstInfoState(
			byte[]  substid,
			int	   state);
			
		/// <summary>
		/// Info state setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstInfoState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstInfoState(
			string  substid,
			int	   state);
			
		/// <summary>
		/// Info state setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstInfoStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstInfoStateX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// Info state getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfoState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstInfoState(
			byte[]	substid,
		  ref int     state);
			
		/// <summary>
		/// Info state getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfoState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstInfoState(
			string	substid,
		  ref int     state);
			
		/// <summary>
		/// Info state getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstInfoStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstInfoStateX(
			int    index,
		    ref int     state);
		
		/// <summary>
		/// Acquired id setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstAcquiredId@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstAcquiredId(
			byte[]  substid,
			byte[]  acqid);
			
		/// <summary>
		/// Mixed form: substid is a string copy while acqid stays a raw byte[] with no terminator
		/// added.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstAcquiredId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstAcquiredId(
			string  substid,
			byte[]  acqid);
			
		/// <summary>
		/// Acquired id setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstAcquiredIdX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetSubstAcquiredIdX(
			int	    index,
			byte[]   acqid);

		
		/// <summary>
		/// Acquired id getter into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstAcquiredId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstAcquiredId(
			byte[]	substid,
			byte[]   acqid);
			
		/// <summary>
		/// Acquired id getter with a string key.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstAcquiredId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstAcquiredId(
			string	 substid,
			byte[]   acqid);
			
		/// <summary>
		/// Acquired id getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstAcquiredIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstAcquiredIdX(
			int		index,
			byte[]   acqid);

		
		/// <summary>
		/// Lot id setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLotId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstLotId(
			byte[]	 substid,
			byte[]   lotid);
			
		/// <summary>
		/// Lot id setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLotId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstLotId(
			string  substid,
			string  lotid);
			
		/// <summary>
		/// Lot id setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLotIdX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstLotIdX(
			int	   index,
			byte[]   lotid);
			
		/// <summary>
		/// Lot id getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLotId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLotId(
			byte[]	substid,
			byte[]   lotid);
			
		/// <summary>
		/// Lot id getter into a StringBuilder; its Capacity bounds what the engine may write.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLotId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstLotId(
			string	 substid,
			StringBuilder   lotid);
			
		/// <summary>
		/// Lot id getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLotIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLotIdX(
			int	   index,
			byte[]   lotid);

		/// <summary>
		/// Location id setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocId@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocId(
			byte[]  substid,
			byte[]  location);
			
		/// <summary>
		/// Location id setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstLocId(
			string  substid,
			string  location);
			
		/// <summary>
		/// Location id setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocIdX(
			int	   index,
			byte[]   location);
		
		/// <summary>
		/// Location id getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocId(
			byte[]	substid,
			byte[]   location);
		
		/// <summary>
		/// Location id getter into a StringBuilder sized by its Capacity.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstLocId(
			string	substid,
			StringBuilder   location);
			
		/// <summary>
		/// Location id getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocIdX(
			int	    index,
			byte[]   location);
			
		/// <summary>
		/// Source setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstSource@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstSource(
			byte[]  substid,
			byte[]  source);
			
		/// <summary>
		/// Source setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstSource@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstSource(
			string  substid,
			string  source);
			
		/// <summary>
		/// Source setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstSourceX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetSubstSourceX(
			int	   index,
			byte[]   source);
			
		/// <summary>
		/// Source getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstSource@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstSource(
			byte[]	substid,
			byte[]   source);
			
		/// <summary>
		/// Source getter into a StringBuilder.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstSource@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstSource(
			string	substid,
			StringBuilder   source);
			
		/// <summary>
		/// Source getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstSourceX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstSourceX(
			int	   index,
			byte[]   source);

		/// <summary>
		/// Destination setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstDestination@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstDestination(
			byte[]  substid,
			byte[]  dest);
			
		/// <summary>
		/// Destination setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstDestination@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstDestination(
			string  substid,
			string  dest);
			
		/// <summary>
		/// Destination setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstDestinationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstDestinationX(
			int	   index,
			byte[]   dest);
		
		/// <summary>
		/// Destination getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstDestination@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstDestination(
			byte[]	substid,
			byte[]   dest);
		
		/// <summary>
		/// Destination getter into a StringBuilder.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstDestination@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstDestination(
			string	substid,
			StringBuilder   dest);
			
		/// <summary>
		/// Destination getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstDestinationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstDestinationX(
			int	   index,
			byte[]  dest);
			
		/// <summary>
		/// Batch location setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstBatchLocId@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstBatchLocId(
			byte[]  substid,
			byte[]  blocid);
			
		/// <summary>
		/// Batch location setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstBatchLocId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstBatchLocId(
			string  substid,
			string  blocid);
			
		/// <summary>
		/// Batch location setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstBatchLocIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstBatchLocIdX(
			int	   index,
			byte[]  blocid);
			
		/// <summary>
		/// Batch location getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstBatchLocId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstBatchLocId(
			byte[]	substid,
			byte[]  blocid);
			
		/// <summary>
		/// Batch location getter into a StringBuilder.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstBatchLocId@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstBatchLocId(
			string	substid,
			StringBuilder  blocid);
			
		/// <summary>
		/// Batch location getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstBatchLocIdX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstBatchLocIdX(
			int	   index,
			byte[]  blocid);

		/// <summary>
		/// Position-in-batch setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstPosInBatch@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstPosInBatch(
			byte[]  substid,
			byte[]  posid);
			
		/// <summary>
		/// Position-in-batch setter with string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstPosInBatch@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstPosInBatch(
			string  substid,
			string  posid);
			
		/// <summary>
		/// Position-in-batch setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstPosInBatchX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstPosInBatchX(
			int	   index,
			byte[]  posid);
			
		/// <summary>
		/// Position-in-batch getter into a pinned byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstPosInBatch@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstPosInBatch(
			byte[]	substid,
			byte[]  posid);
			
		/// <summary>
		/// Position-in-batch getter into a StringBuilder.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstPosInBatch@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstPosInBatch(
			string	substid,
			StringBuilder  posid);
			
		/// <summary>
		/// Position-in-batch getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstPosInBatchX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstPosInBatchX(
			int	   index,
			byte[]  posid);

		/// <summary>
		/// This state is set through a different export from EngSetSubstInfoState, so the two are
		/// separate values on the native side.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstState(
			byte[]   substid,
			int	   state);
			
		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstState(
			string   substid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstStateX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstState(
			byte[]	substid,
		  ref int     state);
		
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstState(
			string	substid,
		  ref int     state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstStateX(
			int	   index,
		    ref int     state);
		
		/// <summary>
		/// Material status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstMaterialStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstMaterialStatus(
			byte[]   substid,
			int	   state);
			
		/// <summary>
		/// Material status setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstMaterialStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstMaterialStatus(
			string   substid,
			int	   state);
			
		/// <summary>
		/// Material status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstMaterialStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstMaterialStatusX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// Material status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstMaterialStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstMaterialStatus(
			byte[]	substid,
		  ref int     state);
			
		/// <summary>
		/// Material status getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstMaterialStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstMaterialStatus(
			string	substid,
		  ref int     state);
			
		/// <summary>
		/// Material status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstMaterialStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstMaterialStatusX(
			int	   index,
		    ref int     state);

		/// <summary>
		/// Processing state setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstProcState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstProcState(
			byte[]   substid,
			int	   state);
			
		/// <summary>
		/// Processing state setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstProcState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstProcState(
			string   substid,
			int	   state);
			
		/// <summary>
		/// Processing state setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstProcStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstProcStateX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// Processing state getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstProcState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstProcState(
			byte[]	substid,
		  ref int     state);
			
		/// <summary>
		/// Processing state getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstProcState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstProcState(
			string	substid,
		  ref int     state);
			
		/// <summary>
		/// Processing state getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstProcStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstProcStateX(
			int	   index,
		    ref int     state);
		
		/// <summary>
		/// Location state setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocState(
			byte[]  substid,
			int	  state);
			
		/// <summary>
		/// Location state setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocState(
			string  substid,
			int	  state);

		/// <summary>
		/// Location state setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocStateX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstLocStateX(
			int	  index,
			int	  state);	
		
		/// <summary>
		/// Location state getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocState(
			byte[]	substid,
		  ref int   state);

		/// <summary>
		/// Location state getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstLocState(
			string	substid,
		  ref int   state);
			
		/// <summary>
		/// Location state getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocStateX(
			int	     index,
		    ref int  state);
		

		/// <summary>
		/// Id status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstIdStatus(
			byte[]   substid,
			int	   status);
			
		/// <summary>
		/// Id status setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstIdStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstIdStatus(
			string   substid,
			int	   status);
			
		/// <summary>
		/// Id status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstIdStatusX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstIdStatusX(
			int	   index,
			int	   status);
			
		/// <summary>
		/// Id status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstIdStatus(
			byte[]	substid,
			ref int status);
		
		/// <summary>
		/// Id status getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstIdStatus@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstIdStatus(
			string	substid,
			ref int status);
			
		/// <summary>
		/// Id status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstIdStatusX(
			int	   index,
		    ref int status);
		

		/// <summary>
		/// Usage for substrates is an int by value, unlike the carrier usage calls, which pass
		/// text.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstUsage@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstUsage(
			byte[]   substid,
			int	   usage);
			
		/// <summary>
		/// Usage setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstUsage@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstUsage(
			string  substid,
			int	   usage);
			
		/// <summary>
		/// Usage setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstUsageX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstUsageX(
			int	   index,
			int	   usage);
			
		/// <summary>
		/// Usage getter through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstUsage@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstUsage(
			byte[]	substid,
			ref int usage);
			
		
		/// <summary>
		/// Usage getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstUsage@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstUsage(
			string	substid,
			ref int usage);
			
		/// <summary>
		/// Usage getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstUsageX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstUsageX(
			int	   index,
		    ref int usage);
			

		/// <summary>
		/// Type setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstType@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstType(
			byte[]   substid,
			int	   stype);
			
		/// <summary>
		/// Type setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstType@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstType(
			string   substid,
			int	   stype);
			
		/// <summary>
		/// Type setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstTypeX@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetSubstTypeX(
			int	     index,
			int	     stype);
			
		/// <summary>
		/// Type getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstType@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstType(
			byte[]	substid,
			ref int stype);
			
		/// <summary>
		/// Type getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstType@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstType(
			string	substid,
			ref int stype);
		
		/// <summary>
		/// Type getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstTypeX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstTypeX(
			int	   index,
		    ref int stype);

		/// <summary>
		/// Whole location history in TSUBST_LOC_HIST by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocHistory@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocHistory(
			byte[]	         substid,
			ref TSUBST_LOC_HIST  hinfo);
			
		/// <summary>
		/// History setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocHistory@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetSubstLocHistory(
			string	       substid,
		   ref TSUBST_LOC_HIST hinfo);
			
		/// <summary>
		/// History setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetSubstLocHistoryX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetSubstLocHistoryX(
			int	   index,
		    ref TSUBST_LOC_HIST hinfo);
		
		/// <summary>
		/// History getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocHistory@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocHistory(
			byte[]	substid,
		  ref TSUBST_LOC_HIST hinfo);
			
		/// <summary>
		/// History getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocHistory@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetSubstLocHistory(
			string	substid,
		  ref TSUBST_LOC_HIST hinfo);
			
		/// <summary>
		/// History getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstLocHistoryX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstLocHistoryX(
			int	   index,
		   ref TSUBST_LOC_HIST hinfo);
			

		/// <summary>
		/// Adds one history entry from four raw byte arrays, 4 × 4 = 16 bytes; each array reaches
		/// the engine without an added terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAddSubstLocHistory@16", CharSet = CharSet.Ansi)]
		public extern static int EngAddSubstLocHistory(
			byte[]	substid,
			byte[]	loc,
			byte[]	time_in,
			byte[]	time_out);
		
		/// <summary>
		/// String form; each of the four strings is copied as ANSI with a terminator, and a null
		/// string passes a null pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAddSubstLocHistory@16", CharSet = CharSet.Ansi)]	
		public extern static int EngAddSubstLocHistory(
			string	substid,
			string	loc,
			string	time_in,
			string	time_out);
			
		/// <summary>
		/// Index form of the add call, with the location and times still as byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAddSubstLocHistoryX@16", CharSet = CharSet.Ansi)]
		public extern static int EngAddSubstLocHistoryX(
			int	index,
			byte[]	loc,
			byte[]	time_in,
			byte[]	time_out);
			
		
		/// <summary>
		/// Entry count written through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstHistCount@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstHistCount(
			byte[]	substid,
		  ref int	 count);
			
		/// <summary>
		/// Entry count by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstHistCount@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetSubstHistCount(
			string	substid,
		  ref int	 count);

		/// <summary>
		/// Entry count by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstHistCountX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstHistCountX(
			int	    index,
		   ref int	count);
					
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSubstList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetSubstList(
			ref IntPtr list);	
		

		/// <summary>
		/// Control job count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjCount();
			
		/// <summary>
		/// Control job records use TOBJ_INFO; this byte[] id has no added terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocCjInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocCjInfo(
			byte[]	cjid,
			ref int	index);

		/// <summary>
		/// string id overload.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocCjInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocCjInfo(
			string	cjid,
			ref int	index);
			
		/// <summary>
		/// Whole record in TOBJ_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetCjInfo(
			ref TOBJ_INFO  pinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCjInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCjInfoX(
			int     index,
			ref TOBJ_INFO  pinfo);
		
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjInfo(
			byte[]	cjid,
			ref TOBJ_INFO pinfo);

		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCjInfo(
			string       cjid,
			ref TOBJ_INFO  pinfo);			
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjInfoX(
			int    index,
			ref TOBJ_INFO  pinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCjInfo(
			byte[]   cjid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCjInfo(
			string   cjid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelCjInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelCjInfoX(
			int    index);
			
		/// <summary>
		/// Id at index into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjId(
			int    index,
			byte[]   cjid);

		/// <summary>
		/// Index lookup by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjIdIndex(
			byte[]	 cjid,
			ref int    index);
			
		/// <summary>
		/// Index lookup by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjIdIndex@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCjIdIndex(
			string    cjid,
			ref int      index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCjState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetCjState(
			byte[]   cjid,
			int	   state);
			
		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCjState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngSetCjState(
			string   cjid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetCjStateX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngSetCjStateX(
			int    index,
			int	   state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjState(
			byte[]	cjid,
		  ref int     state);
			
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetCjState(
			string	cjid,
		  ref int     state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjStateX@8", CharSet = CharSet.Ansi)]	
		public extern static int EngGetCjStateX(
			int	   index,
		    ref int     state);

		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCjList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCjList(
			ref IntPtr list);	
		

		/// <summary>
		/// Process job count, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjCount@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjCount();
			
		/// <summary>
		/// Process job records use TPRJ_INFO; byte[] id without terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocPrjInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocPrjInfo(
			byte[]	prjid,
			ref int	index);
		
		/// <summary>
		/// string id overload.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocPrjInfo@8", CharSet = CharSet.Ansi)]	
		public extern static int EngAllocPrjInfo(
			string	prjid,
			ref int	index);
			
		/// <summary>
		/// Whole record in TPRJ_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPrjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetPrjInfo(
			ref TPRJ_INFO pinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPrjInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPrjInfoX(
			int     index,
			ref TPRJ_INFO  pinfo);

		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjInfo(
			byte[]	prjid,
			ref TPRJ_INFO pinfo);
		
		/// <summary>
		/// Getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjInfo@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetPrjInfo(
			string   prjid,
			ref TPRJ_INFO  pinfo);			
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjInfoX(
			int    index,
			ref TPRJ_INFO  pinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPrjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPrjInfo(
			byte[]   prjid);
			
		/// <summary>
		/// Delete by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPrjInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPrjInfo(
			string   prjid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPrjInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPrjInfoX(
			int     index);
					
		/// <summary>
		/// Id at index into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjId(
			int   index,
			byte[]  prjid);

		/// <summary>
		/// Index lookup by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjIdIndex(
			byte[]	 prjid,
			ref int    index);

		/// <summary>
		/// Index lookup by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjIdIndex@8", CharSet = CharSet.Ansi)]			
		public extern static int EngGetPrjIdIndex(
			string	 prjid,
			ref int    index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPrjState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPrjState(
			byte[]   prjid,
			int	   state);

		/// <summary>
		/// State setter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPrjState@8", CharSet = CharSet.Ansi)]			
		public extern static int EngSetPrjState(
			string   prjid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPrjStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPrjStateX(
			int     index,
			int	   state);
		
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjState@8", CharSet = CharSet.Ansi)]			
		public extern static int EngGetPrjState(
			byte[]	prjid,
		  ref int     state);

		
		/// <summary>
		/// State getter by string id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjState@8", CharSet = CharSet.Ansi)]		
		public extern static int EngGetPrjState(
			string	prjid,
		  ref int     state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjStateX(
			int	     index,
		    ref int     state);
			
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPrjList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetPrjList(
			ref IntPtr list);	
			
		//S1F81
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCommDeviceStatus@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCommDeviceStatus(
			int	   device);	
			
		/// <summary>
		/// No arguments; the device value is the int result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEqCommDevice@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetEqCommDevice();	
			
		/// <summary>
		/// Port number by value; status as the int result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetCommPortStatus@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetCommPortStatus(
			int	   port);	
			
		/// <summary>
		/// Communication state as the int result, no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetEqCommState@0", CharSet = CharSet.Ansi)]
		public extern static int EngGetEqCommState();		

		/// <summary>
		/// The engine receives a function pointer built from the CallbackDefault delegate. If it
		/// calls back after EngEnable returns, the caller must keep the delegate reachable, since
		/// the garbage collector may otherwise reclaim it and leave the engine with a dangling
		/// pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngEnable@8", CharSet = CharSet.Ansi)]
		public extern static int EngEnable(
			CallbackDefault callback,
			UInt32  upara);
		
		/// <summary>
		/// Pointer-size upara variant, which can carry a GCHandle address so the callback can
		/// recover a managed object.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngEnable@8", CharSet = CharSet.Ansi)]
		public extern static int EngEnable(
			CallbackDefaultPtr callback,
			IntPtr	upara);
			
		/// <summary>
		/// No arguments, 0 bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCancelEnable@0", CharSet = CharSet.Ansi)]
		public extern static int EngCancelEnable();
			
		/// <summary>
		/// ceid, callback and upara, 3 × 4 = 12 bytes; same delegate lifetime rule as EngEnable.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDisable@12", CharSet = CharSet.Ansi)]
		public extern static int EngDisable(
			uint  ceid,
			CallbackDefault DisableCallback,
			UInt32  upara);
		
		/// <summary>
		/// IntPtr upara variant of the disable call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDisable@12", CharSet = CharSet.Ansi)]
		public extern static int EngDisable(
			uint  ceid,
			CallbackDefaultPtr DisableCallback,
			IntPtr  upara);
			
		/// <summary>
		/// Four slots, 16 bytes; on_off is an int passed unchecked, and the delegate must outlive
		/// any later callback.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngNotifyAlarm@16", CharSet = CharSet.Ansi)]
		public extern static int EngNotifyAlarm(
			uint  alid,
			int	  on_off,
			CallbackNotifyAlarm AlarmCallback,
			UInt32  upara);
			
		/// <summary>
		/// IntPtr upara variant of the alarm notice.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngNotifyAlarm@16", CharSet = CharSet.Ansi)]
		public extern static int EngNotifyAlarm(
			uint  alid,
			int	  on_off,
			CallbackNotifyAlarmPtr AlarmCallback,
			IntPtr  upara);
			
		/// <summary>
		/// Event notice with a uint upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngNotifyEvent@12", CharSet = CharSet.Ansi)]
		public extern static int EngNotifyEvent(
			uint  ceid,
			CallbackNotifyEvent NEventCallback,
			UInt32 upara);
			
		/// <summary>
		/// Event notice with an IntPtr upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngNotifyEvent@12", CharSet = CharSet.Ansi)]
		public extern static int EngNotifyEvent(
			uint  ceid,
			CallbackNotifyEventPtr NEventCallback,
			IntPtr upara);
			
		/// <summary>
		/// Separate export that takes the same CallbackNotifyEvent delegate type as EngNotifyEvent;
		/// only a uint upara form exists.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngNotifyAnEvent@12", CharSet = CharSet.Ansi)]
		public extern static int EngNotifyAnEvent(
			uint  ceid,
			CallbackNotifyEvent DshEndNotifyEvent,
			UInt32 upara);

		/// <summary>
		/// Registers a delegate for a stream and function pair; the delegate must stay reachable
		/// for as long as the engine may call it.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngRegSecsMsg@16", CharSet = CharSet.Ansi)]
		public extern static int EngRegSecsMsg(
			int	   stream,
			int	   function,
			int	   queue_flag,
			CallbackDefault Callback);
			
		/// <summary>
		/// Same export with an int in the callback slot, so the caller can pass a plain value such
		/// as 0, which the engine receives as a null function pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngRegSecsMsg@16", CharSet = CharSet.Ansi)]
		public extern static int EngRegSecsMsg(
			int	   stream,
			int	   function,
			int	   queue_flag,
			int    Callback);
			
		/// <summary>
		/// buffer is a pinned int array the engine fills; max_buff is its only bound and must not
		/// exceed buffer.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRegSecsMsg@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRegSecsMsg(
			int [] buffer,
			int max_buff);
			
		/// <summary>
		/// No arguments; queue status as the int result.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngCheckMsgQueueList@0", CharSet = CharSet.Ansi)]
		public extern static int EngCheckMsgQueueList();

		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F3(
			ref UInt32	svid_list,   //[SVID_MAX]
			int	count,
			ref TV_VALUE_LIST	val_list, //[SVID_MAX]
			CallbackS1F3 callback,
			UInt32 upara);
		
		/// <summary>
		/// The UInt32[] form pins the array and passes its address directly; count must not exceed
		/// svid_list.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F3(
			UInt32[]	svid_list,
			int	count,
			ref TV_VALUE_LIST	val_list, //[SVID_MAX]
			CallbackS1F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Name request with the id list passed as ref to a single UInt32; count sets how many
		/// entries are read.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F11@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F11(
			/*const TSVID*/ ref UInt32	svid_list,   //[SVID_MAX]
			int	count,
			ref TSV_NAME_LIST	name_list, //[SVID_MAX]
			CallbackS1F11 callback,
			UInt32 upara);
		
		/// <summary>
		/// Array form of the name request.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F11@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F11(
			UInt32[]	svid_list,
			int	count,
			ref TSV_NAME_LIST	name_list, //[SVID_MAX]
			CallbackS1F11Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// Value request with ids passed as ref UInt32.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F13@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F13(
			/*const TECID*/ ref UInt32	ecid_list,   //[ECID_MAX]
			int	count,
			ref TV_VALUE_LIST	val_list, //[ECID_MAX]
			CallbackS2F13 callback,
			UInt32 upara);
		
		/// <summary>
		/// Array form of the value request.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F13@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F13(
			UInt32[]	ecid_list,
			int	count,
			ref TV_VALUE_LIST	val_list, //[ECID_MAX]
			CallbackS2F13Ptr callback,
			IntPtr upara);

		/// <summary>
		/// ecid_list carries the values to send; eac is a pointer the engine can write an
		/// acknowledge code into.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F15@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F15(
			/*const*/ ref TV_VALUE_LIST	ecid_list,
			ref int eac,   //[ECID_MAX]
			CallbackS2F15 callback,
			UInt32 upara);
			
		/// <summary>
		/// Same call with a CallbackS2F15Ptr delegate and a pointer-size upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F15@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F15(
			/*const*/ ref TV_VALUE_LIST	ecid_list,
			ref int eac,   //[ECID_MAX]
			CallbackS2F15Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// eac as an IntPtr lets the caller pass IntPtr.Zero for a null pointer or an address in
		/// unmanaged memory instead of a managed int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F15@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F15(
			/*const*/ ref TV_VALUE_LIST	ecid_list,
			IntPtr eac,   //[ECID_MAX]
			CallbackS2F15Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Name request with a ref UInt32 id list and TEC_NAME_LIST filled by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F29@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F29(
			/*const TECID*/ ref UInt32	ecid_list, //[TECID]
			int count,
			/*const*/ ref TEC_NAME_LIST	name_list,
			CallbackS2F29 callback,
			UInt32 upara);
		
		/// <summary>
		/// Array form of the same request.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F29@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F29(
			UInt32[]	ecid_list,
			int count,
			/*const*/ ref TEC_NAME_LIST	name_list,
			CallbackS2F29Ptr callback,
			IntPtr upara);

			
		//S1
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F15@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F15(
			ref int oflack,
			CallbackS1F15 callback,
			UInt32 upara);
			
		/// <summary>
		/// oflack is written through a pointer; this variant pairs a Ptr delegate with an IntPtr
		/// upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F15@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F15(
			ref int oflack,
			CallbackS1F15Ptr callback,
			IntPtr upara);			
			
		/// <summary>
		/// onlack through a pointer with a uint upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F17@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS1F17(
			ref int onlack,
			CallbackS1F17 callback,
			UInt32 upara);
		
		/// <summary>
		/// Ptr-delegate variant for onlack.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS1F17@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS1F17(
			ref int onlack,
			CallbackS1F17Ptr callback,
			IntPtr upara);
			
			
			
		//S2	
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F17@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F17(
			byte[] time_buff,
			CallbackDefault callback,
			UInt32 upara);
		
		/// <summary>
		/// time_buff as a raw address; the caller keeps that memory valid for the call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F17@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F17(
			IntPtr time_buff,
			CallbackS2F17Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// info goes in by reference; tiaack comes back through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F23@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F23(
			/*const*/ ref TTRACE_INFO	info,
			ref int		tiaack,
			CallbackS2F23 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the trace request.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F23(
			/*const*/ ref TTRACE_INFO	info,
			ref int		tiaack,
			CallbackS2F23Ptr callback,
			IntPtr upara);

		/// <summary>
		/// datime is a byte[] passed without an added terminator; tiack is written through a
		/// pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F31@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F31(
			byte[]	datime,
			ref int		tiack,
			CallbackS2F31 callback,
			UInt32 upara);
			
		/// <summary>
		/// string datime is copied as ANSI with a terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F31@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F31(
			string	datime,
			ref int		tiack,
			CallbackS2F31Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Report definitions travel in TRP_LIST; drack returns through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F33@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F33(
			/*const*/ ref TRP_LIST	list,
			ref int		drack,
			CallbackS2F33 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the report define call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F33@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F33(
			/*const*/ ref TRP_LIST	list,
			ref int		drack,
			CallbackS2F33Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Link list in TCE_LIST; lrack returns through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F35@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F35(
			/*const*/ ref TCE_LIST	list,
			ref int		lrack,
			CallbackS2F35 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the link call.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F35@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F35(
			/*const*/ ref TCE_LIST	list,
			ref int		lrack,
			CallbackS2F35Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Six slots, 6 × 4 = 24 bytes; ceed is an int by value and erack a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F37@24", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F37(
			/*const TCEID*/ ref UInt32 list,   //[TCEID_MAX]
			int count,
			int		ceed,
			ref int		erack,
			CallbackS2F37 callback,
			UInt32 upara);
			
		/// <summary>
		/// Array form: list is pinned and count must not exceed list.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F37@24", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F37(
			UInt32[] list,
			int count,
			int		ceed,
			ref int		erack,
			CallbackS2F37Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Command in TRCMD_INFO; error details return in TRCMD_HERR_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F41@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F41(
			/*const*/ ref TRCMD_INFO	info,
			ref TRCMD_HERR_INFO   erinfo,
			CallbackS2F41 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the command send.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F41@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F41(
			/*const*/ ref TRCMD_INFO	info,
			ref TRCMD_HERR_INFO   erinfo,
			CallbackS2F41Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Spool settings in TSPOOL_INFO with errors in TSPOOL_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F43@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F43(
			/*const*/ ref TSPOOL_INFO   info,
			ref TSPOOL_ERR_INFO   erinfo,
			CallbackS2F43 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the spool send.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F43@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F43(
			/*const*/ ref TSPOOL_INFO   info,
			ref TSPOOL_ERR_INFO   erinfo,
			CallbackS2F43Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Limits in TLIMIT_LIST with errors in TLIMIT_ERR_LIST.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F45@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F45(
			/*const*/ ref TLIMIT_LIST	info,
			ref TLIMIT_ERR_LIST	erlist,
			CallbackS2F45 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the limit send.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F45@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F45(
			/*const*/ ref TLIMIT_LIST	info,
			ref TLIMIT_ERR_LIST	erlist,
			CallbackS2F45Ptr callback,
			IntPtr upara);

		/// <summary>
		/// vid list as ref UInt32 with count; results in TLIMIT_RSP_LIST.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F47@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F47(
			/*const TVID*/ ref UInt32 vid_list,   //[VID]
			int count,
			ref TLIMIT_RSP_LIST	list,
			CallbackS2F47 callback,
			UInt32 upara);
			
		/// <summary>
		/// Array form of the limit request.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F47@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F47(
			UInt32[] vid_list,
			int count,
			ref TLIMIT_RSP_LIST	list,
			CallbackS2F47Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Command in TERCMD_INFO with errors in TERCMD_HERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F49@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS2F49(
			/*const*/ ref TERCMD_INFO	info,
			ref TERCMD_HERR_INFO   erinfo,
			CallbackS2F49 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS2F49@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS2F49(
			/*const*/ ref TERCMD_INFO	info,
			ref TERCMD_HERR_INFO   erinfo,
			CallbackS2F49Ptr callback,
			IntPtr upara);

		//S3	
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F17@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS3F17(
			/*const*/ ref TCACT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F17 callback,
			UInt32 upara);
		
		/// <summary>
		/// Ptr-delegate variant of the carrier action.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F17@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F17(
			/*const*/ ref TCACT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F17Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Separate export _EngSendS3F17Pod@16 that takes TPACT_INFO but reports errors in the same
		/// TCACT_ERR_INFO type as the carrier form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F17Pod@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS3F17Pod(
			/*const*/ ref TPACT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F17 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant of the pod action.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F17Pod@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F17Pod(
			/*const*/ ref TPACT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F17Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Port group data in TPORTG_INFO, errors in TCACT_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F23@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS3F23(
			/*const*/ ref TPORTG_INFO   info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F23 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F23(
			/*const*/ ref TPORTG_INFO   info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F23Ptr callback,
			IntPtr upara);			

		/// <summary>
		/// Port data in TPORT_INFO, errors in TCACT_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F25@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS3F25(
			/*const*/ ref TPORT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F25 callback,
			UInt32 upara);
		
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F25(
			/*const*/ ref TPORT_INFO    info,
			ref TCACT_ERR_INFO    erinfo,
			CallbackS3F25Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Access data in TACCESS_INFO with errors in TACCESS_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F27@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS3F27(
			/*const*/ ref TACCESS_INFO  info,
			ref TACCESS_ERR_INFO	erinfo,
			CallbackS3F27 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F27@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F27(
			/*const*/ ref TACCESS_INFO  info,
			ref TACCESS_ERR_INFO	erinfo,
			CallbackS3F27Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Only a uint upara form exists for this export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS3F35@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS3F35(
			/*const*/ ref TS3F35_INFO    info,
			ref TS3F36_ERR_INFO	erinfo,
			CallbackS3F35 callback,
			UInt32 upara);	
		
		/// <summary>
		/// Six slots, 24 bytes: alid, aled and all_flag by value, ackc5 through a pointer, then
		/// callback and upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS5F3@24", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS5F3(
			/*const ALID */ UInt32 alid,   //[ALID]
			int aled,
			int	all_flag,
			ref int	ackc5,
			CallbackS5F3 callback,
			UInt32 upara);
		
		/// <summary>
		/// Ptr-delegate variant with the same six slots.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS5F3@24", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS5F3(
			/*const ALID */ UInt32 alid,   //[ALID]
			int aled,
			int	all_flag,
			ref int	ackc5,
			CallbackS5F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Alarm ids as ref UInt32 with count; results in TAL_S5F6_LIST.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS5F5@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS5F5(
			/*const TALID*/ ref UInt32 al_list, //[TALID_MAX]
			int count,
			ref TAL_S5F6_LIST list,
			CallbackS5F5 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant still taking the ids as ref UInt32.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS5F5@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS5F5(
			/*const TALID*/ ref UInt32 al_list, //[TALID_MAX]
			int count,
			ref TAL_S5F6_LIST list,
			CallbackS5F5Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Array form: al_list is pinned; count must not exceed al_list.Length.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS5F5@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS5F5(
			UInt32[] al_list,
			int count,
			ref TAL_S5F6_LIST list,
			CallbackS5F5Ptr callback,
			IntPtr upara);	


		//S6
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F15@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F15(
			UInt32	ceid,
			/*const*/ ref TCE_CONTENT	info,
			CallbackS6F15 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant; TCE_CONTENT by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F15@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F15(
			UInt32	ceid,
			/*const*/ ref TCE_CONTENT	info,
			CallbackS6F15Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Report content in TRP_CONTENT for rpid.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F19@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F19(
			UInt32	rpid,
			/*const*/ ref TRP_CONTENT	info,
			CallbackS6F19 callback,
			UInt32 upara);

		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F19@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F19(
			UInt32	rpid,
			/*const*/ ref TRP_CONTENT	info,
			CallbackS6F19Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// rsdc by value; rsda written through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F23(
			int	rsdc,
			ref int rsda,
			CallbackS6F23 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS6F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS6F23(
			int	rsdc,
			ref int rsda,
			CallbackS6F23Ptr callback,
			IntPtr upara);

		//S7
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F17@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS7F17(
			byte [] /*bit48*/ ppid,
			int	   count,
			ref int	ackc7,
			CallbackS7F17 callback,
			UInt32 upara);

		/// <summary>
		/// IntPtr[] is a blittable array, so it is pinned and passed as one pointer to count
		/// consecutive addresses. Each element must point at memory the caller allocated, for
		/// example with Marshal.StringToHGlobalAnsi, kept valid for the call and freed afterwards.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F17@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS7F17(
			IntPtr [] /*bit48*/ ppid,
			int	   count,
			ref int	ackc7,
			CallbackS7F17Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Program list in TPPID_LIST by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F19@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F19(
			/*const user_recipe_parameters*/ ref TPPID_LIST   list,
			CallbackS7F19 callback,
			UInt32 upara);

		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F19@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F19(
			/*const user_recipe_parameters*/ ref TPPID_LIST   list,
			CallbackS7F19Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// This overload binds to a different export, _EngSendS7F23Ext@16, although its C# name
		/// matches the others; the TFPP_INFO argument type is what selects it.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23Ext@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ ref TFPP_INFO  info,
			ref int	ackc7,
			CallbackS7F23 callback,
			UInt32 upara);
			
		/// <summary>
		/// string ppid binds to _EngSendS7F23@16 and is copied as ANSI with a terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ string  ppid,
			ref int	ackc7,
			CallbackS7F23 callback,
			UInt32 upara);

		/// <summary>
		/// IntPtr ppid passes a caller-owned address to the same export.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ IntPtr   ppid,
			ref int	   ackc7,
			CallbackS7F23 callback,
			UInt32 upara);

		/// <summary>
		/// byte[] ppid passes raw bytes with no added terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			byte/*const bit48*/ [] ppid,
			ref int	ackc7,
			CallbackS7F23 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ext export again, paired with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23Ext@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ ref TFPP_INFO  info,
			ref int	ackc7,
			CallbackS7F23Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// String id with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ string  ppid,
			ref int	ackc7,
			CallbackS7F23Ptr callback,
			IntPtr upara);

		/// <summary>
		/// IntPtr id with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			/*const*/ IntPtr   ppid,
			ref int	   ackc7,
			CallbackS7F23Ptr callback,
			IntPtr upara);

		/// <summary>
		/// byte[] id with a Ptr delegate; eight overloads now cover two exports.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F23@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F23(
			byte/*const bit48*/ [] ppid,
			ref int	ackc7,
			CallbackS7F23Ptr callback,
			IntPtr upara);			

		/// <summary>
		/// string ppid copied as ANSI; ppinfo by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F25(
			/*const bit48*/ string   ppid,
			/*const*/ ref TFPP_INFO	  ppinfo,
			CallbackS7F25 callback,
			UInt32 upara);
			
		/// <summary>
		/// byte[] ppid with a uint upara.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F25(
			/*const bit48*/ byte [] ppid,
			/*const*/ ref TFPP_INFO  ppinfo,
			CallbackS7F25 callback,
			UInt32 upara);			
			
		/// <summary>
		/// ppinfo as an IntPtr lets the caller pass IntPtr.Zero or unmanaged memory in place of a
		/// TFPP_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F25(
			/*const bit48*/ string   ppid,
			/*const*/ IntPtr	  ppinfo,
			CallbackS7F25Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// String id with ref TFPP_INFO and a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F25(
			/*const bit48*/ string   ppid,
			/*const*/ ref TFPP_INFO	  ppinfo,
			CallbackS7F25Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// byte[] id with ref TFPP_INFO and a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F25@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F25(
			/*const bit48*/ byte [] ppid,
			/*const*/ ref TFPP_INFO  ppinfo,
			CallbackS7F25Ptr callback,
			IntPtr upara);			

		/// <summary>
		/// length is a separate UInt32, so the engine does not take the size from the byte[]
		/// itself.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F1@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS7F1(
			byte /*bit48*/[]	ppid,
			UInt32	length,
			ref int		ackc7,
			CallbackS7F1 callback,
			UInt32 upara);

		/// <summary>
		/// string form with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F1@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F1(
			string	ppid,
			UInt32	length,
			ref int		ackc7,
			CallbackS7F1Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// byte[] id; ackc7 through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F3@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F3(
			byte[] /*bit48*/ ppid,
			ref int		ackc7,
			CallbackS7F3 callback,
			UInt32 upara);

		/// <summary>
		/// string id with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F3@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F3(
			string	ppid,
			ref int	ackc7,
			CallbackS7F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Binds to _EngSendS7F3Ext@16 and takes TPP_INFO, though it shares the C# name.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F3Ext@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F3(
			/*const*/ ref TPP_INFO  info,
			ref int	ackc7,
			CallbackS7F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// byte[] id with ref TPP_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F5@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F5(
			byte[] /*bit48*/ ppid,
			/*const*/ ref TPP_INFO  ppinfo,
			CallbackS7F5 callback,
			UInt32 upara);
			
		/// <summary>
		/// string id with ref TPP_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F5@16", CharSet = CharSet.Ansi)]		
		public extern static int EngSendS7F5(
			/*const bit48*/ string	ppid,
			/*const*/ ref TPP_INFO	ppinfo,
			CallbackS7F5Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// IntPtr ppinfo for unmanaged memory or IntPtr.Zero.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F5@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS7F5(
			/*const bit48*/ string	ppid,
			/*const*/ IntPtr	ppinfo,
			CallbackS7F5Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Program list in TPP_PVS_LIST.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F27@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F27(
			/*const*/ ref TPP_PVS_LIST	list,
			CallbackS7F27 callback,
			UInt32 upara);

		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F27@12", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F27(
			/*const*/ ref TPP_PVS_LIST	list,
			CallbackS7F27Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// length by value; ppgnt written through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F29@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F29(
			UInt32	length,
			ref int	ppgnt,
			CallbackS7F29 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS7F29@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS7F29(
			UInt32	length,
			ref int	ppgnt,
			CallbackS7F29Ptr callback,
			IntPtr upara);

		//S10F1
		[DllImport("MonEngDll.dll", EntryPoint = "_EngTerminalText@16", CharSet = CharSet.Ansi)]
		public extern static int EngTerminalText(
			int	tid,
			byte[] /* bit480*/	text,
			CallbackDefault TerminalCallback,
			UInt32 upara);
			
		/// <summary>
		/// Still uses CallbackDefault, but upara is pointer-size; on x86 it occupies the same
		/// 4-byte slot as the uint form.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngTerminalText@16", CharSet = CharSet.Ansi)]	
		public extern static int EngTerminalText(
			int tid,
			byte[] /*bit480*/	text,
			CallbackDefault TerminalCallback,
			IntPtr upara);

		/// <summary>
		/// text is a byte[] passed without an added terminator; ackc10 written through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F1@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS10F1(
			int	tid,
			byte[] /*bit480*/ text,
			ref int		ackc10,
			CallbackS10F1 TerminalCallback,
			UInt32 upara);
			
		/// <summary>
		/// string text is copied as ANSI with a terminator.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F1@20", CharSet = CharSet.Ansi)]		
		public extern static int EngSendS10F1(
			int	tid,
			string	text,
			ref int		ackc10,
			CallbackS10F1Ptr TerminalCallback,
			IntPtr upara);
			
		/// <summary>
		/// byte[] text; ackc10 through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS10F3(
			int tid,
			byte[] /*bit480*/ text,
			ref int ackc10,
			CallbackS10F3 callback,
			UInt32 upara);
		
		/// <summary>
		/// string text with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F3@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS10F3(
			int tid,
			string text,
			ref int ackc10,
			CallbackS10F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Text data in TTERMTEXT_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F5@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS10F5(
			/*const*/ ref TTERMTEXT_INFO	info,
			ref int	ackc10,
			CallbackS10F5 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS10F5@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS10F5(
			/*const*/ ref TTERMTEXT_INFO	info,
			ref int	ackc10,
			CallbackS10F5Ptr callback,
			IntPtr upara);

		//S14
		
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F9@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F9(
			/*const*/ ref TOBJ_INFO	info,
		   ref TOBJ_S14_ERR_INFO	erinfo,
			CallbackS14F9 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant with TOBJ_S14_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F9@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F9(
			/*const*/ ref TOBJ_INFO	info,
		   ref TOBJ_S14_ERR_INFO	erinfo,
			CallbackS14F9Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// erinfo as an IntPtr and a CallbackIntPtrPtr delegate let the caller pass IntPtr.Zero or
		/// unmanaged memory for the error details.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F9@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS14F9(
			/*const*/ ref TOBJ_INFO	info,
		   IntPtr	erinfo,
			CallbackIntPtrPtr callback,
			IntPtr upara);
			
		/// <summary>
		/// Object data in TOBJ_INFO; errors in TOBJ_S14_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F11@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F11(
			/*const*/ ref TOBJ_INFO	info,
		   ref TOBJ_S14_ERR_INFO	erinfo,
			CallbackS14F11 callback,
			UInt32 upara);

		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F11@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F11(
			/*const*/ ref TOBJ_INFO	info,
		   ref TOBJ_S14_ERR_INFO	erinfo,
			CallbackS14F11Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Request in TS14F19_INFO, errors in TS14F20_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F19@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F19(
			/*const*/ ref TS14F19_INFO		info,
			ref TS14F20_ERR_INFO   		erinfo,
			CallbackS14F19 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F19@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS14F19(
			/*const*/ ref TS14F19_INFO		info,
			ref TS14F20_ERR_INFO   		erinfo,
			CallbackS14F19Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Separate export _EngSendS14F19_Rtc@16 taking TRACT_INFO and TRACT_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F19_Rtc@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS14F19_Rtc(
			/*const*/ ref TRACT_INFO		info,
			ref TRACT_ERR_INFO   		erinfo,
			CallbackS14F19_Rtc callback,
			UInt32 upara);
		
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F19_Rtc@16", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS14F19_Rtc(
			/*const*/ ref TRACT_INFO		info,
			ref TRACT_ERR_INFO   		erinfo,
			CallbackS14F19_RtcPtr callback,
			IntPtr upara);
			
		/// <summary>
		/// Request in TS14F21_INFO; dataack through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F21@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS14F21(
			/*const*/ ref TS14F21_INFO		info,
			ref int   			dataack,
			CallbackS14F21 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS14F21@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS14F21(
			/*const*/ ref TS14F21_INFO		info,
			ref int   			dataack,
			CallbackS14F21Ptr callback,
			IntPtr upara);

		//S15
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F13@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS15F13(
			/*const*/ ref TRCP_INFO		info,
			int updt_flag,
			ref TRCP_ERR_INFO   erinfo,
			CallbackS15F13 callback,
			UInt32 upara);
			
		/// <summary>
		/// Five slots, 20 bytes; updt_flag is an int by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F13@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F13(
			/*const*/ ref TRCP_INFO		info,
			int updt_flag,
			ref TRCP_ERR_INFO   erinfo,
			CallbackS15F13Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// erinfo as an IntPtr for IntPtr.Zero or unmanaged memory.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F13@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F13(
			/*const*/ ref TRCP_INFO		info,
			int updt_flag,
			IntPtr   erinfo,
			CallbackS15F13Ptr callback,
			IntPtr upara);

		/// <summary>
		/// rmnsspec is a byte[] without an added terminator; erinfo goes by reference despite the
		/// const note.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F3@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS15F3(
			/*const mn*/ byte[]   rmnsspec,
			int rmnscmd,
			/*const*/ ref TRCP_ERR_INFO	  erinfo,
			CallbackS15F3 callback,
			UInt32 upara);
			
		/// <summary>
		/// string rmnsspec copied as ANSI.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F3(
			/*const mn*/ string	rmnsspec,
			int rmnscmd,
			/*const*/ ref TRCP_ERR_INFO	  erinfo,
			CallbackS15F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// String spec with IntPtr erinfo.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F3(
			/*const mn*/ string	rmnsspec,
			int rmnscmd,
			/*const*/ IntPtr	erinfo,
			CallbackS15F3Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// byte[] spec with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F3@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F3(
			/*const mn*/ byte[] rmnsspec,
			int rmnscmd,
			/*const*/ ref TRCP_ERR_INFO	  erinfo,
			CallbackS15F3Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Both names as raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F5@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F5(
			/*const mn*/ byte[]	rmnsspec,
			byte[]	rmnewns,
			/*const*/ ref TRCP_ERR_INFO	erinfo,
			CallbackS15F5 callback,
			UInt32 upara);

		/// <summary>
		/// Both names as string copies.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F5@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F5(
			/*const mn*/ string	rmnsspec,
			string	rmnewns,
			/*const*/ ref TRCP_ERR_INFO	erinfo,
			CallbackS15F5Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// String names with IntPtr erinfo.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F5@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F5(
			/*const mn*/ string	rmnsspec,
			string	rmnewns,
			/*const*/ IntPtr erinfo,
			CallbackS15F5Ptr callback,
			IntPtr upara);

		/// <summary>
		/// objspec as a byte[]; results in TRCP_S15F8_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F7@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F7(
			byte[]	objspec,
			ref TRCP_S15F8_INFO	erinfo,
			CallbackS15F7 callback,
			UInt32 upara);
			
		/// <summary>
		/// string objspec with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F7@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F7(
			string	objspec,
			ref TRCP_S15F8_INFO	erinfo,
			CallbackS15F7Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// IntPtr erinfo variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F7@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F7(
			string	objspec,
			IntPtr	erinfo,
			CallbackS15F7Ptr callback,
			IntPtr upara);

		/// <summary>
		/// rcpspec as a byte[]; results in TRCP_S15F10_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F9@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F9(
			byte[]	rcpspec,
			ref TRCP_S15F10_INFO	erinfo,
			CallbackS15F9 callback,
			UInt32 upara);
		
		/// <summary>
		/// string rcpspec with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F9@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F9(
			string	rcpspec,
			ref TRCP_S15F10_INFO	erinfo,
			CallbackS15F9Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// IntPtr erinfo variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F9@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F9(
			string	rcpspec,
			IntPtr	erinfo,
			CallbackS15F9Ptr callback,
			IntPtr upara);

		/// <summary>
		/// rcpseccode by value; results in TRCP_S15F18_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F17@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F17(
			byte[] rcpspec,
			int rcpseccode,
			ref TRCP_S15F18_INFO erinfo,
			CallbackS15F17 callback,
			UInt32 upara);
			
		/// <summary>
		/// string rcpspec with a Ptr delegate.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F17@20", CharSet = CharSet.Ansi)]
		public extern static int EngSendS15F17(
			string	rcpspec,
			int rcpseccode,
			ref TRCP_S15F18_INFO erinfo,
			CallbackS15F17Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// IntPtr erinfo variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS15F17@20", CharSet = CharSet.Ansi)]	
		public extern static int EngSendS15F17(
			string	rcpspec,
			int rcpseccode,
			/*const*/ IntPtr   erinfo,
			CallbackS15F17Ptr callback,
			IntPtr upara);
				
		/// <summary>
		/// Command in TPRJ_CMD_INFO with errors in TPRJ_CMD_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F5@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F5(
			/*const*/ ref TPRJ_CMD_INFO	info,
			ref TPRJ_CMD_ERR_INFO   erinfo,
			CallbackS16F5 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F5@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F5(
			/*const*/ ref TPRJ_CMD_INFO	info,
			ref TPRJ_CMD_ERR_INFO   erinfo,
			CallbackS16F5Ptr callback,
			IntPtr upara);
			
		/// <summary>
		/// Job data in TPRJ_INFO with errors in TPRJ_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F11@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F11(
			/*const*/ ref TPRJ_INFO		info,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F11 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F11@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F11(
			/*const*/ ref TPRJ_INFO		info,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F11Ptr callback,
			IntPtr upara);
			
			
		/// <summary>
		/// List in TPRJ_LIST, errors in TPRJ_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F15@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F15(
			/*const*/ ref TPRJ_LIST		list,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F15 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F15@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F15(
			/*const*/ ref TPRJ_LIST		list,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F15Ptr callback,
			IntPtr upara);
					
		/// <summary>
		/// Data in TPRJ_DEQ_INFO, errors in TPRJ_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F17@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F17(
			/*const*/ ref TPRJ_DEQ_INFO	info,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F17 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F17@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F17(
			/*const*/ ref TPRJ_DEQ_INFO	info,
			ref TPRJ_ERR_INFO    erinfo,
			CallbackS16F17Ptr callback,
			IntPtr upara);
			
			
		/// <summary>
		/// State list in TPRJ_STATE_LIST; three slots, 12 bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F19@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F19(
			/*const*/ ref TPRJ_STATE_LIST	list,
			CallbackS16F19 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F19@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F19(
			/*const*/ ref TPRJ_STATE_LIST	list,
			CallbackS16F19Ptr callback,
			IntPtr upara);
		
		/// <summary>
		/// prjobspace written through a pointer.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F21@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F21(
			ref int		prjobspace,
			CallbackS16F21 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F21@12", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F21(
			ref int		prjobspace,
			CallbackS16F21Ptr callback,
			IntPtr upara);

		/// <summary>
		/// Command in TCJ_CMD_INFO with errors in TCJ_CMD_ERR_INFO.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F27@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F27(
			/*const*/ ref TCJ_CMD_INFO	info,
			ref TCJ_CMD_ERR_INFO   erinfo,
			CallbackS16F27 callback,
			UInt32 upara);
			
		/// <summary>
		/// Ptr-delegate variant.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSendS16F27@16", CharSet = CharSet.Ansi)]
		public extern static int EngSendS16F27(
			/*const*/ ref TCJ_CMD_INFO	info,
			ref TCJ_CMD_ERR_INFO   erinfo,
			CallbackS16F27Ptr callback,
			IntPtr upara);

		//non secs msg 
		[DllImport("MonEngDll.dll", EntryPoint = "_EngRegMsgFunc@8", CharSet = CharSet.Ansi)]	
		public extern static int EngRegMsgFunc(
			int stream,
			int function);
			
		/// <summary>
		/// Fills the caller's TMSG_QUEUE_INFO by reference; the int result carries the status.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSecsMsgReq@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetSecsMsgReq(
			ref TMSG_QUEUE_INFO msg);
			
		
		/// <summary>
		/// Returns void, so no status comes back; count and evt go by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngInitSecsMsgReq@8", CharSet = CharSet.Ansi)]	
		public extern static void EngInitSecsMsgReq(
			int count,
			UInt32 evt);
			
		/// <summary>
		/// IntPtr evt occupies the same 4-byte slot as the uint form on x86.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngInitSecsMsgReq@8", CharSet = CharSet.Ansi)]	
		public extern static void EngInitSecsMsgReq(
			int count,
			IntPtr evt);

		/// <summary>
		/// Rtc records have only byte[] and index forms; there are no string overloads, so ids must
		/// be built as byte arrays, with a zero byte at the end if the engine expects one.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocRtcInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocRtcInfo(
			byte[]	rtcid,
			ref int	index);
		
		/// <summary>
		/// Whole record in TRTC_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcInfo(
			ref TRTC_INFO   cinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcInfoX(
			int  index,
			ref TRTC_INFO   cinfo);
			
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcInfo(
			byte[]	 rtcid,
			ref TRTC_INFO  cinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcInfoX(
			int  index,
			ref TRTC_INFO  cinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelRtcInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelRtcInfo(
			byte[]   rtcid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelRtcInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelRtcInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcId(
			int    index,
			byte[]   rtcid);

		/// <summary>
		/// Id to index through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcIdIndex(
			byte[]	 rtcid,
			ref int    index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcState(
			byte[]   rtcid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcStateX(
			int    index,
			int    state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcState(
			byte[]	 rtcid,
			ref int  state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcStateX(
			int    index,
		    ref int  state);

		/// <summary>
		/// expo_count is an int by value.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcExpoCount@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcExpoCount(
			byte[]   rtcid,
			int	   expo_count);
			
		/// <summary>
		/// Count setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcExpoCountX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcExpoCountX(
			int    index,
			int    expo_count);
			
		/// <summary>
		/// Count getter through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcExpoCount@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcExpoCount(
			byte[]	 rtcid,
			ref int  expo_count);
			
		/// <summary>
		/// Count getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcExpoCountX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcExpoCountX(
			int    index,
		    ref int  expo_count);

		/// <summary>
		/// q_time is an int by value; its unit is set by the engine.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcQualifyTime@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcQualifyTime(
			byte[]   rtcid,
			int	   q_time);
			
		/// <summary>
		/// Setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcQualifyTimeX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcQualifyTimeX(
			int    index,
			int    q_time);
			
		/// <summary>
		/// Getter through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcQualifyTime@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcQualifyTime(
			byte[]	 rtcid,
			ref int  q_time);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcQualifyTimeX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcQualifyTimeX(
			int    index,
		    ref int  q_time);

		/// <summary>
		/// Id status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcIdStatus(
			byte[]   rtcid,
			int	   state);
			
		/// <summary>
		/// Id status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcIdStatusX(
			int	   index,
			int	   state);
			
		/// <summary>
		/// Id status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcIdStatus(
			byte[]	rtcid,
		  ref int     state);
		
		/// <summary>
		/// Id status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcIdStatusX(
			int    index,
		    ref int    state);
		
		/// <summary>
		/// Alloc status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcAllocStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcAllocStatus(
			byte[]  rtcid,
			int	   alloc_status);
						
		/// <summary>
		/// Alloc status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcAllocStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcAllocStatusX(
			int		index,
			int	    alloc_status);
			
		/// <summary>
		/// Alloc status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcAllocStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcAllocStatus(
			byte[]	rtcid,
			ref int     alloc_status);
		
		/// <summary>
		/// Alloc status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcAllocStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcAllocStatusX(
			int      index,
		    ref int      alloc_status);

		/// <summary>
		/// Location setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcLocation(
			byte[]  rtcid,
			byte[]  location);
			
		/// <summary>
		/// Location setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcLocationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcLocationX(
			int	    index,
			byte[]   location);
			
		/// <summary>
		/// Location getter into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcLocation(
			byte[]	rtcid,
			byte[]  location);
			
		/// <summary>
		/// Location getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcLocationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcLocationX(
			int		index,
			byte[]  location);
		
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcList(
			ref IntPtr list);
		

		/// <summary>
		/// Type setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcType@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcType(
			byte[]  rtcid,
			byte[]  type);
			

		/// <summary>
		/// Type setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetRtcTypeX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetRtcTypeX(
			int      index,
			byte[]   type);
		
		/// <summary>
		/// Type getter into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcType@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcType(
			byte[]	rtcid,
			byte[]  type);

		/// <summary>
		/// Type getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRtcTypeX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetRtcTypeX(
			int		index,
			byte[]  type);

		/// <summary>
		/// Pod records also have only byte[] and index forms.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAllocPodInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngAllocPodInfo(
			byte[]	podid,
			ref int	index);
		
		/// <summary>
		/// Whole record in TPOD_INFO by reference.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodInfo(
			ref TPOD_INFO   cinfo);
			
		/// <summary>
		/// Record by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodInfoX(
			int  index,
			ref TPOD_INFO   cinfo);
			
		/// <summary>
		/// Getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodInfo@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodInfo(
			byte[]	 podid,
			ref TPOD_INFO  cinfo);
			
		/// <summary>
		/// Getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodInfoX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodInfoX(
			int  index,
			ref TPOD_INFO  cinfo);

		/// <summary>
		/// Delete by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPodInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPodInfo(
			byte[]   podid);
			
		/// <summary>
		/// Delete by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngDelPodInfoX@4", CharSet = CharSet.Ansi)]
		public extern static int EngDelPodInfoX(
			int  index);
			
		/// <summary>
		/// Id at index into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodId@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodId(
			int    index,
			byte[]   podid);

		/// <summary>
		/// Id to index through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodIdIndex@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodIdIndex(
			byte[]	 podid,
			ref int    index);
			
		/// <summary>
		/// State setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodState@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodState(
			byte[]   podid,
			int	   state);
			
		/// <summary>
		/// State setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodStateX(
			int    index,
			int    state);
			
		/// <summary>
		/// State getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodState@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodState(
			byte[]	 podid,
			ref int  state);
			
		/// <summary>
		/// State getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodStateX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodStateX(
			int    index,
		    ref int  state);
		
		/// <summary>
		/// Capacity setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodCapacity@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodCapacity(
			byte[]  podid,
			int	   capacity);
						
		/// <summary>
		/// Capacity setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodCapacityX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodCapacityX(
			int		index,
			int	    capacity);
			
		/// <summary>
		/// Capacity getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodCapacity@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodCapacity(
			byte[]	podid,
			ref int     capacity);
		
		/// <summary>
		/// Capacity getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodCapacityX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodCapacityX(
			int      index,
		    ref int      capacity);

		/// <summary>
		/// Id status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodIdStatus(
			byte[]  podid,
			int	   id_status);

		/// <summary>
		/// Id status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodIdStatusX(
			int		index,
			int	    id_status);
			
		/// <summary>
		/// Id status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodIdStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodIdStatus(
			byte[]	podid,
			ref int     id_status);
		
		/// <summary>
		/// Id status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodIdStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodIdStatusX(
			int      index,
		    ref int      id_status);

		/// <summary>
		/// Access status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodAccessStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodAccessStatus(
			byte[]  podid,
			int	   acc_status);

		/// <summary>
		/// Access status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodAccessStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodAccessStatusX(
			int		index,
			int	    acc_status);
			
		/// <summary>
		/// Access status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodAccessStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodAccessStatus(
			byte[]	podid,
			ref int     acc_status);
		
		/// <summary>
		/// Access status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodAccessStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodAccessStatusX(
			int      index,
		    ref int      acc_status);
			
		/// <summary>
		/// Slot id at position order, as a raw byte[].
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotid@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotid(
			byte[]  podid,
			int	   order,
			byte[]   slotid);
			
		/// <summary>
		/// Slot id setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotidX@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotidX(
			int		index,
			int	   order,
			byte[]   slotid);
			
		/// <summary>
		/// Slot id getter into a pinned array; no size passed.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotid@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotid(
			byte[]	podid,
			int		order,
			byte[]   slotid);
			
		/// <summary>
		/// Slot id getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotidX@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotidX(
			int      index,
			int		order,
			byte[]   slotid);

		/// <summary>
		/// Location setter with raw byte arrays.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodLocation(
			byte[]  podid,
			byte[]  location);
			
		/// <summary>
		/// Location setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodLocationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodLocationX(
			int	   index,
			byte[]  location);
			
		/// <summary>
		/// Location getter into a pinned array.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodLocation@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodLocation(
			byte[]	podid,
			byte[]  location);
			
		/// <summary>
		/// Location getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodLocationX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodLocationX(
			int      index,
			byte[]  location);

		/// <summary>
		/// Lock status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodLockStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodLockStatus(
			byte[]  podid,
			int	   lock_status);
			
		/// <summary>
		/// Lock status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodLockStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodLockStatusX(
			int	   index,
			int	   lock_status);
			
		/// <summary>
		/// Lock status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodLockStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodLockStatus(
			byte[]	podid,
		  ref int     lock_status);
		
		/// <summary>
		/// Lock status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodLockStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodLockStatusX(
			int	     index,
		    ref int     lock_status);

		/// <summary>
		/// ref int is a pointer to one int. If the whole map spans several ints, pass ref to the
		/// first element of an int array long enough for every slot the engine reads.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodAllSlotmap@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodAllSlotmap(
			byte[]  podid,
			ref int	   slotmap);
			
		/// <summary>
		/// Index form with the same single-int pointer rule.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodAllSlotmapX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodAllSlotmapX(
			int	    index,
			ref int	   slotmap);
			
		/// <summary>
		/// Getter with the same rule: a lone int receives only the first value, so use ref to the
		/// first element of a large enough array for more.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodAllSlotmap@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodAllSlotmap(
			byte[]	podid,
		  ref int     slotmap);
		
		/// <summary>
		/// Index form of the whole-map getter.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodAllSlotmapX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodAllSlotmapX(
			int	     index,
		    ref int     slotmap);
			
		/// <summary>
		/// Native list address written into list.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodList@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodList(
			ref IntPtr list);

		/// <summary>
		/// Per-position setter: slotmap is one int by value at position order.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotmap@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotmap(
			byte[]  podid,
			int	   order,
			int	   slotmap);
			
		/// <summary>
		/// Per-position setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotmapX@12", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotmapX(
			int	   index,
			int	   order,
			int		slotmap);
			
		/// <summary>
		/// Per-position getter through a ref int.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotmap@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotmap(
			byte[]	podid,
			int		order,
			ref int	  slotmap);
			
		/// <summary>
		/// Per-position getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotmapX@12", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotmapX(
			int		index,
			int		order,
			ref int	  slotmap);

		/// <summary>
		/// Slot map status setter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotmapStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotmapStatus(
			byte[]  podid,
			int	   status);
			
		/// <summary>
		/// Slot map status setter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetPodSlotmapStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngSetPodSlotmapStatusX(
			int	   index,
			int	   status);
			
		/// <summary>
		/// Slot map status getter by byte[] id.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotmapStatus@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotmapStatus(
			byte[]	podid,
		    ref int     status);
		
		/// <summary>
		/// Slot map status getter by index.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetPodSlotmapStatusX@8", CharSet = CharSet.Ansi)]
		public extern static int EngGetPodSlotmapStatusX(
			int	    index,
		    ref int     status);
			
		/// <summary>
		/// f is passed as an int by value; 4 bytes.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngSetMdlnLenFree@4", CharSet = CharSet.Ansi)]
		public extern static int EngSetMdlnLenFree(
			int f);

		/// <summary>
		/// The four transaction queries take no arguments and return an int, so they can be polled
		/// repeatedly.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAnySendReqTransaction@0", CharSet = CharSet.Ansi)]
		public extern static int EngAnySendReqTransaction();
			
		/// <summary>
		/// Received-response counterpart, also with no arguments.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAnyRecvRspTransaction@0", CharSet = CharSet.Ansi)]
		public extern static int EngAnyRecvRspTransaction();
			
		/// <summary>
		/// Received-request counterpart.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAnyRecvReqTransaction@0", CharSet = CharSet.Ansi)]
		public extern static int EngAnyRecvReqTransaction();
			
		/// <summary>
		/// Sent-response counterpart.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngAnySendRspTransaction@0", CharSet = CharSet.Ansi)]
		public extern static int EngAnySendRspTransaction();
			
		/// <summary>
		/// buff is a raw address: the caller supplies unmanaged memory large enough for whatever
		/// table data the engine writes, since no size is passed, and reads it back with Marshal
		/// methods.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetSendReqMgrTabInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetSendReqMgrTabInfo(
			IntPtr buff);
			
		/// <summary>
		/// Same rule as the send-side table query: caller-owned unmanaged memory with no size
		/// argument.
		/// </summary>
		[DllImport("MonEngDll.dll", EntryPoint = "_EngGetRecvReqMgrTabInfo@4", CharSet = CharSet.Ansi)]
		public extern static int EngGetRecvReqMgrTabInfo(
			IntPtr buff);
	}
}
