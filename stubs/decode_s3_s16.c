/*
 * decode_s3_s16.c - STAND-IN for the engine maker's MonEngDll.dll: the Dsh* helpers that decode
 * the host's carrier, port, control job and process job messages (streams 3, 14 and 16) into
 * the structures of eng_cpp.cs, and free them. NOT the real DSH engine.
 *
 * Each decoder reads the message's own body with the item reader of secs2.c and fills the
 * structure the caller passes (64-bit Mono: Int32 = 4 bytes, IntPtr = 8, C alignment); texts,
 * values and arrays are malloc'd and freed by the matching DshFreeT*. A body that is not the
 * message's form returns EI_MSG_FORMAT_ERR (< 0, what the callers test) and leaves nothing to
 * free. Integers may be of any integer format, texts A or J, values any item but a list.
 *
 *     S3F25  port action      L,3 <PORTACTION A> <PTN> L,n { L,2 <PARAMNAME A> <PARAMVAL> }
 *     S3F27  port access      L,2 <ACCESSMODE> L,n { <PTN> }
 *     S16F5  PRJob command    L,4 <DATAID> <PRJOBID A> <PRCMDNAME A> L,n { L,2 <CPNAME A> <CPVAL> }
 *     S16F15 PRJob create     L,2 <DATAID> L,n { L,6 <PRJOBID A> <MF> ... } : each PRJob is read
 *            (multi)          by DshDecodeS16F11 (objects.c) as the body of an S16F11 with its items
 *     S16F17 PRJob dequeue    L,n { <PRJOBID A> }
 *
 * DshGetCaAttrIdIndex / DshGetCjObjAttrIdIndex give the index of a carrier attribute (E87,
 * the CA_* numbers of dsh_const.cs) / control job attribute (E94, DshCj.ATTR_*), -1 when the
 * name is none of them; DshGetCjObjAttrIdByIndex the name of a control job attribute's index.
 */
#include <stdlib.h>
#include <string.h>
#include "engstub.h"

#define BAD	EI_MSG_FORMAT_ERR

static const char *const ca_attr[] = {		/* dsh_const.CA_ObjType .. CA_Usage */
	"ObjType", "ObjID", "Capacity", "CarrierAccessingStatus", "CarrierIDStatus", "ContentMap",
	"LocationID", "SlotMap", "SlotMapStatus", "SubstrateCount", "Usage", NULL
};
static const char *const cj_attr[] = {		/* DshCj.ATTR_ObjID .. ATTR_State */
	"ObjID", "CarrierInputSpec", "CurrentPRJob", "DataCollectionPlan", "MtrlOutByStatus",
	"MtrlOutSpec", "PauseEvent", "ProcessingCtrlSpec", "ProcessingOrderMgmt", "PRJobStatusList",
	"StartMethod", "State", NULL
};

static int name_index(const char *const *tab, const char *name)
{
	int i;

	for (i = 0; name != NULL && tab[i] != NULL; i++)
		if (strcmp(tab[i], name) == 0)
			return i;
	return -1;
}

int DshGetCaAttrIdIndex(const char *attrid)
{
	return name_index(ca_attr, attrid);
}

int DshGetCjObjAttrIdIndex(const char *attrid)
{
	return name_index(cj_attr, attrid);
}

const char *DshGetCjObjAttrIdByIndex(int32_t index)
{
	return index >= 0 && index < (int)(sizeof cj_attr / sizeof *cj_attr) - 1 ? cj_attr[index] : NULL;
}

/* ---- reading the body ---- */

/* L,n: n, or BAD when the next item is not a list (or, want >= 0, not of want elements) */
static int get_list(DSHMSG *m, int want)
{
	int n = m->next == ICODE_L ? D_GetItem(m, ICODE_L, NULL, 0) : BAD;

	return (n < 0 || (want >= 0 && n != want)) ? BAD : n;
}

/* any item but a list: format, element count, data (malloc'd, a '\0' after it) */
static int get_value(DSHMSG *m, int32_t *fmt, int32_t *size, void **data)
{
	int ic, hdr, len;
	char *p;

	if (m->next == ICODE_L || secs2_peek(m, m->txtp, &ic, &hdr, &len) < 0)
		return BAD;
	if ((p = calloc(1, (size_t)len + 1)) == NULL)
		return BAD;
	*size = D_GetItem(m, ic, p, len + 1);
	*fmt = ic;
	*data = p;
	return 0;
}

/* an item not kept (DATAID: any format) */
static int skip_value(DSHMSG *m)
{
	int32_t fmt, size;
	void *d;

	if (get_value(m, &fmt, &size, &d) < 0)
		return BAD;
	free(d);
	return 0;
}

/* a text (A or J) to *(char **)s */
static int get_text(DSHMSG *m, void *s)
{
	int32_t fmt, size;

	if (m->next != ICODE_A && m->next != ICODE_J)
		return BAD;
	return get_value(m, &fmt, &size, s);
}

/* an integer of one element to *(int32_t *)p */
static int get_int(DSHMSG *m, void *p)
{
	int32_t fmt, size, *v = p;
	void *d;
	int r = 0;

	if (get_value(m, &fmt, &size, &d) < 0)
		return BAD;
	switch (size == 1 ? fmt : -1) {
	case ICODE_B: case ICODE_BOOLEAN: case ICODE_U1: *v = *(uint8_t *)d; break;
	case ICODE_I1: *v = *(int8_t *)d; break;
	case ICODE_U2: *v = *(uint16_t *)d; break;
	case ICODE_I2: *v = *(int16_t *)d; break;
	case ICODE_U4: case ICODE_I4: *v = *(int32_t *)d; break;
	case ICODE_U8: case ICODE_I8: *v = (int32_t)*(int64_t *)d; break;
	default: r = BAD;
	}
	free(d);
	return r;
}

/* L,n { item }: *arr = n elements of es bytes, each read by get; *count = those read */
static int get_each(DSHMSG *m, int32_t *count, void *arr, size_t es, int (*get)(DSHMSG *, void *))
{
	int n = get_list(m, -1), i;
	char **a = arr;

	*count = 0;
	if (n < 0 || (*a = calloc((size_t)n + 1, es)) == NULL)
		return BAD;
	for (i = 0; i < n; i++, (*count)++)
		if (get(m, *a + i * es) < 0)
			return BAD;
	return 0;
}

/* an array of malloc'd pointers ending in NULL (get_each leaves one more, zeroed) */
static void free_list(void **l)
{
	int i;

	for (i = 0; l != NULL && l[i] != NULL; i++)
		free(l[i]);
	free(l);
}

/* ---- name / value pairs (TPORT_PARA, TCMD_PARA: name, Int32 fmt, Int32 size, value) ---- */

typedef struct {
	char *name;
	int32_t fmt, size;
	void *value;
} NAME_VAL;

/* L,2 <name A> <value> to a new NAME_VAL at *(NAME_VAL **)slot */
static int get_pair(DSHMSG *m, void *slot)
{
	NAME_VAL *p;

	if (get_list(m, 2) < 0 || (p = *(NAME_VAL **)slot = calloc(1, sizeof(*p))) == NULL)
		return BAD;
	return (get_text(m, &p->name) < 0 || get_value(m, &p->fmt, &p->size, &p->value) < 0) ? BAD : 0;
}

static void free_pairs(int32_t *count, void ***list)
{
	int i;

	for (i = 0; *list != NULL && (*list)[i] != NULL; i++) {
		NAME_VAL *p = (*list)[i];
		free(p->name);
		free(p->value);
	}
	free_list(*list);
	*count = 0;
	*list = NULL;
}

/* ---- S3F25 ---- */

typedef struct {		/* TPORT_INFO */
	char *portaction;
	int32_t ptn;
	int32_t pn_count;
	void **pn_list;		/* TPORT_PARA * */
} TPORT_INFO;

void DshFreeTPORT_INFO(TPORT_INFO *info)
{
	free(info->portaction);
	free_pairs(&info->pn_count, &info->pn_list);
	memset(info, 0, sizeof(*info));
}

int DshDecodeS3F25(DSHMSG *m, TPORT_INFO *info)
{
	memset(info, 0, sizeof(*info));
	if (D_InitItemGet(m) < 0 || get_list(m, 3) < 0 || get_text(m, &info->portaction) < 0 ||
	    get_int(m, &info->ptn) < 0 || get_each(m, &info->pn_count, &info->pn_list, sizeof(void *), get_pair) < 0) {
		DshFreeTPORT_INFO(info);
		return BAD;
	}
	return EI_NORMAL;
}

/* ---- S3F27 ---- */

typedef struct {		/* TACCESS_INFO */
	int32_t accessmode;
	int32_t port_count;
	int32_t *port_list;
} TACCESS_INFO;

void DshFreeTACCESS_INFO(TACCESS_INFO *info)
{
	free(info->port_list);
	memset(info, 0, sizeof(*info));
}

int DshDecodeS3F27(DSHMSG *m, TACCESS_INFO *info)
{
	memset(info, 0, sizeof(*info));
	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || get_int(m, &info->accessmode) < 0 ||
	    get_each(m, &info->port_count, &info->port_list, sizeof(int32_t), get_int) < 0) {
		DshFreeTACCESS_INFO(info);
		return BAD;
	}
	return EI_NORMAL;
}

/* ---- S16F5 ---- */

typedef struct {		/* TPRJ_CMD_INFO */
	char *prjobid;
	char *cmd;
	int32_t cmd_index;	/* -1: the stand-in keeps no table of PRJob commands */
	int32_t cp_count;
	void **cp_list;		/* TCMD_PARA * */
} TPRJ_CMD_INFO;

void DshFreeTPRJ_CMD_INFO(TPRJ_CMD_INFO *info)
{
	free(info->prjobid);
	free(info->cmd);
	free_pairs(&info->cp_count, &info->cp_list);
	memset(info, 0, sizeof(*info));
}

int DshDecodeS16F5(DSHMSG *m, TPRJ_CMD_INFO *info)
{
	memset(info, 0, sizeof(*info));
	info->cmd_index = -1;
	if (D_InitItemGet(m) < 0 || get_list(m, 4) < 0 || skip_value(m) < 0 ||
	    get_text(m, &info->prjobid) < 0 || get_text(m, &info->cmd) < 0 ||
	    get_each(m, &info->cp_count, &info->cp_list, sizeof(void *), get_pair) < 0) {
		DshFreeTPRJ_CMD_INFO(info);
		return BAD;
	}
	return EI_NORMAL;
}

/* ---- S16F17 ---- */

typedef struct {		/* TPRJ_DEQ_INFO */
	int32_t prj_count;
	char **prj_list;
} TPRJ_DEQ_INFO;

void DshFreeTPRJ_DEQ_INFO(TPRJ_DEQ_INFO *info)
{
	free_list((void **)info->prj_list);
	memset(info, 0, sizeof(*info));
}

int DshDecodeS16F17(DSHMSG *m, TPRJ_DEQ_INFO *info)
{
	memset(info, 0, sizeof(*info));
	if (D_InitItemGet(m) < 0 || get_each(m, &info->prj_count, &info->prj_list, sizeof(char *), get_text) < 0) {
		DshFreeTPRJ_DEQ_INFO(info);
		return BAD;
	}
	return EI_NORMAL;
}

/* ---- S16F15 ---- */

typedef struct {		/* TPRJ_LIST */
	int32_t prj_count;
	void **prj_list;	/* TPRJ_INFO * */
	int32_t err_count;
	void **err_list;
} TPRJ_LIST;

#define TPRJ_INFO_SIZE	88	/* eng_cpp.cs TPRJ_INFO, pause_ceid_list at 80 */
int DshDecodeS16F11(DSHMSG *m, void *prj);	/* objects.c */
void DshFreeTPRJ_INFO(void *prj);

/* position after the item at pos (a list with all its items) */
static int item_end(const DSHMSG *m, int pos)
{
	int ic, hdr, len, n;

	if (secs2_peek(m, pos, &ic, &hdr, &len) < 0)
		return BAD;
	pos += hdr;
	if (ic != ICODE_L)
		return pos + len;
	for (n = 0; n < len && pos >= 0; n++)
		pos = item_end(m, pos);
	return pos;
}

void DshFreeTPRJ_LIST(TPRJ_LIST *list)
{
	int i;

	for (i = 0; list->prj_list != NULL && list->prj_list[i] != NULL; i++)
		DshFreeTPRJ_INFO(list->prj_list[i]);
	free_list(list->prj_list);
	free_list(list->err_list);
	memset(list, 0, sizeof(*list));
}

/* L,6 { PRJOBID .. } at m's position -> S16F11 body L,7 { U1 0, PRJOBID .. } -> *slot */
static int get_prj(DSHMSG *m, void *slot)
{
	static const uint8_t head[] = { ICODE_L << 2 | 1, 7, ICODE_U1 << 2 | 1, 1, 0 };
	int ic, hdr, len, end = item_end(m, m->txtp), r = BAD;
	DSHMSG sub = { 16, 11, 0, 0, NULL, 0, 0, 0, 0, 0, 0 };

	if (end < 0 || secs2_peek(m, m->txtp, &ic, &hdr, &len) < 0 || ic != ICODE_L || len != 6 ||
	    (sub.buffer = malloc(sizeof(head) + (size_t)(end - m->txtp - hdr))) == NULL)
		return BAD;
	memcpy(sub.buffer, head, sizeof(head));
	memcpy(sub.buffer + sizeof(head), m->buffer + m->txtp + hdr, (size_t)(end - m->txtp - hdr));
	sub.length = (int32_t)sizeof(head) + end - m->txtp - hdr;
	if ((*(void **)slot = calloc(1, TPRJ_INFO_SIZE)) != NULL)
		r = DshDecodeS16F11(&sub, *(void **)slot);
	free(sub.buffer);
	m->txtp = end;
	secs2_set_next(m);
	return r < 0 ? BAD : 0;
}

int DshDecodeS16F15(DSHMSG *m, TPRJ_LIST *list)
{
	memset(list, 0, sizeof(*list));
	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || skip_value(m) < 0 ||
	    get_each(m, &list->prj_count, &list->prj_list, sizeof(void *), get_prj) < 0) {
		DshFreeTPRJ_LIST(list);
		return BAD;
	}
	return EI_NORMAL;
}
