/*
 * Maps SECS-II format names onto HSMS item codes, so engine format values and HSMS item codes can
 * be compared directly. It also names the trace kinds and class numbers that are passed to
 * DshDebug.OutLogN.
 */
using System;

namespace ZalvaLin
{

// SECS-II フォーマットコード (エンジンの format 値 = HSMS の ICODE)
public class DshEng
{
	public const int S2FMT_NONE		= -1;
	public const int S2FMT_LIST		= HSMS.ICODE_L;
	public const int S2FMT_B		= HSMS.ICODE_B;
	public const int S2FMT_BOOL		= HSMS.ICODE_BOOLEAN;
	/// <summary>
	/// S2FMT_A and S2FMT_ASCII share one value, as do S2FMT_J and S2FMT_JIS8, so a switch on a
	/// format can use only one name of each pair as a case label.
	/// </summary>
	public const int S2FMT_A		= HSMS.ICODE_A;
	public const int S2FMT_ASCII	= HSMS.ICODE_A;
	public const int S2FMT_J		= HSMS.ICODE_J;
	public const int S2FMT_JIS8		= HSMS.ICODE_J;
	public const int S2FMT_I1		= HSMS.ICODE_I1;
	public const int S2FMT_I2		= HSMS.ICODE_I2;
	public const int S2FMT_I4		= HSMS.ICODE_I4;
	public const int S2FMT_I8		= HSMS.ICODE_I8;
	public const int S2FMT_U1		= HSMS.ICODE_U1;
	public const int S2FMT_U2		= HSMS.ICODE_U2;
	public const int S2FMT_U4		= HSMS.ICODE_U4;
	public const int S2FMT_U8		= HSMS.ICODE_U8;
	public const int S2FMT_F4		= HSMS.ICODE_F4;
	public const int S2FMT_F8		= HSMS.ICODE_F8;
}

public enum eRETCODE
{
	OK	= 0,
	NG	= -1
}

public enum eFORMAT
{
	L		= HSMS.ICODE_L,
	B		= HSMS.ICODE_B,
	BOOLEAN	= HSMS.ICODE_BOOLEAN,
	A		= HSMS.ICODE_A,
	J		= HSMS.ICODE_J,
	/// <summary>
	/// I0 and U0 stand for the one-byte codes ICODE_I1 and ICODE_U1, and F and D for ICODE_F4 and
	/// ICODE_F8.
	/// </summary>
	I0		= HSMS.ICODE_I1,
	I2		= HSMS.ICODE_I2,
	I4		= HSMS.ICODE_I4,
	I8		= HSMS.ICODE_I8,
	U0		= HSMS.ICODE_U1,
	U2		= HSMS.ICODE_U2,
	U4		= HSMS.ICODE_U4,
	U8		= HSMS.ICODE_U8,
	F		= HSMS.ICODE_F4,
	D		= HSMS.ICODE_F8
}

public enum VFORMAT
{
	L	= HSMS.ICODE_L
}

public enum TYPE_CODE
{
	FMT_ASCII	= HSMS.ICODE_A
}

// DshDebug.OutLogN のトレース種別
public class DSH_TRC
{
	/// <summary>
	/// These match the second argument passed by the classes in this program: new_up passes 1,
	/// Dispose passes 0 and each finalizer passes -1.
	/// </summary>
	public const int TRC_NEWUP		= 1;
	public const int TRC_ENTRY		= 0;
	public const int TRC_DISPOSE	= -1;
}

// DshDebug.OutLogN のクラス番号
public class DSH_TRACE
{
	/// <summary>
	/// Each constant is a DshDebug class number, the first argument of OutLogN.
	/// </summary>
	public const int TRC_STATUS_PARA_LIST	= DshDebug.DBG_DshStatusParaList;
	public const int TRC_SUBSTID			= DshDebug.DBG_DshSubst;
	public const int TRC_LOC_HIST			= DshDebug.DBG_DshLocHist;
	public const int TRC_S3F24RESPONSE		= DshDebug.DBG_DshS3F24Response;
	public const int TRC_S2F46RESPONSE		= DshDebug.DBG_DshS2F46Response;
	public const int TRC_S2F24RESPONSE		= DshDebug.DBG_DshS2F24Response;
	public const int TRC_S16F16RESPONSE		= DshDebug.DBG_DshS16F16Response;
}

}
