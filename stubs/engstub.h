/*
 * engstub.h - STAND-IN for the engine maker's Windows DLLs (MonEngDll.dll, dshdr2.dll,
 * DSH_DshEngDll.dll) and for the few kernel32/user32 calls of Eng4Monitor.
 * This is NOT the real DSH engine: it is a small Linux library (libengstub.so) that does the
 * work of the entry points the program and its library call, bound in by Mono dllmap/dllentry
 * (ZalvaLin.dll.config, Eng4Monitor.exe.config). See the top of engine.c for comm_mon.def.
 *
 * Layouts follow the C# declarations as Mono marshals them on 64-bit Linux (IntPtr = 8 bytes).
 */
#ifndef ENGSTUB_H
#define ENGSTUB_H

#include <stdint.h>

/* DSHMSG (001_samplecode/src/DSHMSG.cs): 48 bytes */
typedef struct {
	int32_t stream;
	int32_t function;
	int32_t wbit;
	int32_t length;		/* bytes of SECS-II text in buffer (before D_InitItemPut: size of buffer) */
	uint8_t *buffer;	/* the SECS-II text, as on the wire */
	int32_t error;
	int32_t next;		/* icode of the next item, ICODE_END at the end */
	int32_t txtp;		/* read/write position in buffer */
	int32_t txtc;		/* while putting: size of buffer */
	int32_t work1;
	int32_t work2;
} DSHMSG;

/* icodes (class HSMS in HSMS.cs) = SECS-II format codes */
#define ICODE_L		0
#define ICODE_B		8
#define ICODE_BOOLEAN	9
#define ICODE_A		16
#define ICODE_J		17
#define ICODE_I8	24
#define ICODE_I1	25
#define ICODE_I2	26
#define ICODE_I4	28
#define ICODE_F8	32
#define ICODE_F4	36
#define ICODE_U8	40
#define ICODE_U1	41
#define ICODE_U2	42
#define ICODE_U4	44
#define ICODE_END	61

/* return codes (class HSMS) */
#define EI_NORMAL		0
#define EI_NOT_READY		1
#define EI_ERROR		-1
#define EI_DEVICE_NOT_OPENED	-4
#define EI_DEVICE_UNDEFINED	-6
#define EI_POLL_FALSE		-10
#define EI_SEND_FAIL		-11
#define EI_TRID_BUSY		-12
#define EI_TRID_NOT_FOUND	-13
#define EI_DATA_ITEM_ERR	-16
#define EI_TYPE_ERR		-17
#define EI_ITEM_POS_ERR		-18
#define EI_MSG_FORMAT_ERR	-20
#define EI_MSG_SIZE_ERR		-21

#define INTERNAL __attribute__((visibility("hidden")))

/* secs2.c */
int D_InitItemGet(DSHMSG *m);
INTERNAL int secs2_elem_size(int icode);		/* bytes of one element, 0 for a list, <0 unknown */
INTERNAL int secs2_peek(const DSHMSG *m, int pos, int *icode, int *hdr, int *len);	/* item at pos */
INTERNAL void secs2_set_next(DSHMSG *m);

/* engine.c */
INTERNAL uint32_t eng_rp_vid(uint32_t rpid, int index);	/* a report's index-th VID, 0 if unknown */

/* winapi.c */
int SetEvent(void *h);
INTERNAL void *winapi_current_domain(void);	/* Mono domain of the calling managed thread */
INTERNAL intptr_t winapi_send_message(void *domain, void *hwnd, int32_t msg, intptr_t wp, intptr_t lp);

/* secs2.c's item reader, used by the decoders (decode_*.c, objects.c) */
int D_GetItem(DSHMSG *m, int icode, void *data, int size);

/* decode_s3_s16.c: the name of control job attribute index (DshCj.ATTR_*), NULL if none */
const char *DshGetCjObjAttrIdByIndex(int32_t index);

#endif
