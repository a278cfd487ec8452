/*
 * objects.c - STAND-IN for the engine maker's MonEngDll.dll: its store of equipment objects
 * (process programs, formatted PPs, recipes, process jobs, carriers, substrates, control jobs)
 * and the Dsh* helpers that build, decode and free their info structures. NOT the real DSH engine.
 *
 * Eng{Alloc,Set,Get,Del}<Kind>Info, Eng<Kind>Count, Eng<Kind>List keep what the program set
 * (a deep copy of the structure it passed), in the order first set; Eng*Info of an id the
 * store does not hold returns -1. Eng*List gives a TTEXT_DLIST of ids and names.
 * The structures follow eng_cpp.cs on 64-bit Mono (Int32 = 4 bytes, IntPtr = 8, C alignment);
 * each is described below by one character per field:
 *     i  Int32        s  char * (text)        x  Int32 that is not a format or size (e.g. status)
 *     d  data of the format and element count held by the first two Int32 of the run of
 *        Int32 just before it (e.g. ppid_fmt, ppid_size, max_ppid_size, ppid)
 *     Pk array of pointers to structures k, S array of texts, U array of UInt32: their count
 *        is the Int32 nearest before the field
 *     Ok pointer to one structure k
 *     V  CJ attribute data (TOBJ_ATTR_INFO.attrdata): by the Int32 before it (the attribute index),
 *        a text, the value itself, or a pointer to the structure of CJ_ATTR (DshCj.setup_cj)
 * The strings and arrays are malloc'd; DshFreeT*_INFO frees them (DshFreeMem frees one).
 * A control job (TOBJ_INFO, kept under its objid) is built by DshInitCjInfo and DshPutCj*
 * from what DshCj.decode read of the notice or S14F9; EngSetCjInfo replaces the whole CJ.
 *
 * Change notices decoded here (the body of the notice, ints in any integer format):
 *     S3F101 carrier     L,10 <CARRIERID A> <STATE> <CAPACITY> <USAGE A> <MAPSTATUS> <IDSTATUS>
 *                        <ACCESSSTATUS> <LOCATION A> <SLOTCOUNT> L,n { L,4 <SLOTID> <MID A>
 *                        <SUBSTID A> <SUBSTLOC A> }
 *     S3F199 substrate   L,16 <SUBSTID> <ACQUIREDID> <LOTID> <LOC> <SOURCE> <DEST> <BATCHLOC>
 *                        <POSINBATCH> (A) <IDSTATUS> <MTRLSTATUS> <PROCSTATE> <STATE>
 *                        <LOCSTATE> <USAGE> <TYPE> L,n { L,3 <LOC A> <TIMEIN A> <TIMEOUT A> }
 *     S7F23 FPP          L,4 <PPID> <MDLN A> <SOFTREV A> L,n { L,2 <CCODE> L,m { <PPARM> } }
 *     S16F11 PRJob       L,7 <DATAID> <PRJOBID A> <MF> L,n { L,2 <CARRIERID A> L,j { <SLOTID> } }
 *                        L,3 <PRRECIPEMETHOD> <RCPSPEC A> L,m { L,2 <RCPPARNM A> <RCPPARVAL> }
 *                        <PRPROCESSSTART BOOLEAN> L,k { <PRPAUSEEVENT CEID> }
 *                        (MF 13, carriers: L,2 <CARRIERID> L,j <SLOTID>; MF 14, substrates:
 *                        the list holds <MID A> items)
 * A body that does not match returns EI_MSG_FORMAT_ERR (-20); the structure is left empty.
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include "engstub.h"

/* ---- structure layouts (eng_cpp.cs) ---- */
static const char *const DESC[128] = {
	['0'] = "iisss",		/* TSLOT_INFO: status slotid mid substid substloc */
	['1'] = "iiissiiisiP0",		/* TCAR_INFO: index state capacity usage carid map id acc location slots */
	['2'] = "iisiiidiiid",		/* TPP_INFO: index state name ppid(fmt size max) ppbody(fmt size max) */
	['3'] = "iissssssssiiiiiiiO4",	/* TSUBST_INFO */
	['4'] = "iSSS",			/* TSUBST_LOC_HIST: hist_count locID TimeIn TimeOut */
	['5'] = "siid",			/* TRCP_PARA: rcpparnm par_fmt par_size rcpparval */
	['6'] = "iissiP5s",		/* TRCP_INFO: index state name rcpspec paras rcpbody */
	['7'] = "iiid",			/* TFPP_PARA */
	['8'] = "iiidiP7",		/* TFPP_CCODE: ccode(fmt size max) paras */
	['9'] = "iisiiidssiP8",		/* TFPP_INFO: index state name ppid mdln softrev ccodes */
	['A'] = "iisiiiP1iSiO6iiU",	/* TPRJ_INFO */
	['B'] = "iiisissiPC",		/* TOBJ_INFO (CJ): index state objspec(flag) objtype(flag) objid attrs */
	['C'] = "siV",			/* TOBJ_ATTR_INFO: attrid attrid_index attrdata */
	['D'] = "iS",			/* TCJ_TEXT_INFO */
	['E'] = "isiU",			/* TMTRL_OUT_STAT: mtrl_status carid slots */
	['F'] = "siUsiU",		/* TMTRL_OUT_SPEC: src carid slots, dst carid slots */
	['G'] = "iU",			/* TPAUSE_EVENT */
	['H'] = "siid",			/* TCTRL_RULE: name fmt asize value */
	['I'] = "xiid",			/* TOUT_RULE: status fmt asize value */
	['J'] = "siPHiPI",		/* TCTRL_SPEC: prjobid ctrl rules, out rules */
	['K'] = "iSU",			/* TPRJ_STATE_LIST: prj_count prj_list state_list */
	['L'] = "iPE", ['M'] = "iPF", ['N'] = "iPJ",	/* TVOID_LIST of TMTRL_OUT_STAT, _SPEC, TCTRL_SPEC */
};

/* attrdata of CJ attribute 0..11 (DshCj.ATTR_*): s text, i the value itself, else a structure */
static const char CJ_ATTR[] = "sDDsLMGNiKii";

static char vkind(int index)
{
	return index >= 0 && index < (int)sizeof CJ_ATTR - 1 ? CJ_ATTR[index] : 'i';
}

typedef struct { char t, k; int off; } FLD;

static int layout(const char *d, FLD *f, int *size)
{
	int n = 0, off = 0, al = 4;

	for (; *d; d++, n++) {
		int sz = (*d == 'i' || *d == 'x') ? 4 : 8;
		if (sz > al)
			al = sz;
		off = (off + sz - 1) / sz * sz;
		f[n].t = *d;
		f[n].k = (*d == 'P' || *d == 'O') ? *++d : 0;
		f[n].off = off;
		off += sz;
	}
	*size = (off + al - 1) / al * al;
	return n;
}

static int desc_size(char k)
{
	FLD f[32];
	int size;

	layout(DESC[(int)k], f, &size);
	return size;
}

#define I32(p, o)	(*(int32_t *)((char *)(p) + (o)))
#define PTR(p, o)	(*(void **)((char *)(p) + (o)))

static char *dupstr(const char *s)
{
	return s == NULL ? NULL : strdup(s);
}

static void *dupmem(const void *s, int bytes)
{
	char *p;

	if (s == NULL || bytes < 0 || (p = malloc((size_t)bytes + 1)) == NULL)
		return NULL;
	memcpy(p, s, (size_t)bytes);
	p[bytes] = 0;
	return p;
}

static int data_bytes(int fmt, int size)
{
	int es = secs2_elem_size(fmt);

	return (es > 0 ? es : 1) * size;
}

/* the count and data-size Int32 that field i refers to */
static void refs(const FLD *f, int i, const void *p, int *count, int *fmt, int *size)
{
	int j = i - 1, run;

	while (j >= 0 && f[j].t != 'i')
		j--;
	*count = j >= 0 ? I32(p, f[j].off) : 0;
	for (run = i - 1; run > 0 && f[run - 1].t == 'i'; run--)
		;
	*fmt = run >= 0 && f[run].t == 'i' ? I32(p, f[run].off) : 0;
	*size = run + 1 < i && f[run + 1].t == 'i' ? I32(p, f[run + 1].off) : 0;
}

static void obj_clear(char k, void *p);

/* dst = a deep copy of src (structure k) */
static void obj_copy(char k, void *dst, const void *src)
{
	FLD f[32];
	int size, n = layout(DESC[(int)k], f, &size), i, j, count, fmt, dsize;
	char sk;

	memcpy(dst, src, (size_t)size);
	for (i = 0; i < n; i++) {
		void *s = PTR(src, f[i].off), **a;
		if (f[i].t == 'i' || f[i].t == 'x')
			continue;
		refs(f, i, src, &count, &fmt, &dsize);
		PTR(dst, f[i].off) = NULL;
		if (s == NULL)
			continue;
		switch (f[i].t) {
		case 's':
			PTR(dst, f[i].off) = dupstr(s);
			break;
		case 'd':
			PTR(dst, f[i].off) = dupmem(s, data_bytes(fmt, dsize));
			break;
		case 'U':
			PTR(dst, f[i].off) = dupmem(s, count * 4);
			break;
		case 'O': case 'V':
			sk = f[i].t == 'V' ? vkind(count) : f[i].k;
			if (sk == 'i' || sk == 's') {
				PTR(dst, f[i].off) = sk == 'i' ? s : dupstr(s);
				break;
			}
			a = calloc(1, (size_t)desc_size(sk));
			obj_copy(sk, a, s);
			PTR(dst, f[i].off) = a;
			break;
		case 'S': case 'P':
			a = calloc((size_t)count + 1, sizeof *a);
			for (j = 0; a != NULL && j < count; j++) {
				void *e = ((void **)s)[j];
				if (f[i].t == 'S')
					a[j] = dupstr(e);
				else if (e != NULL && (a[j] = calloc(1, (size_t)desc_size(f[i].k))) != NULL)
					obj_copy(f[i].k, a[j], e);
			}
			PTR(dst, f[i].off) = a;
			break;
		}
	}
}

/* frees what structure k points to and zeroes it */
static void obj_clear(char k, void *p)
{
	FLD f[32];
	int size, n, i, j, count, fmt, dsize;
	char sk;

	if (p == NULL)
		return;
	n = layout(DESC[(int)k], f, &size);
	for (i = 0; i < n; i++) {
		void **a = PTR(p, f[i].off);
		if (f[i].t == 'i' || f[i].t == 'x' || a == NULL)
			continue;
		refs(f, i, p, &count, &fmt, &dsize);
		sk = f[i].t == 'V' ? vkind(count) : f[i].k;
		if (f[i].t == 'V' && sk == 'i')
			continue;
		if ((f[i].t == 'O' || f[i].t == 'V') && sk != 's')
			obj_clear(sk, a);
		for (j = 0; j < count && (f[i].t == 'S' || f[i].t == 'P'); j++) {
			if (f[i].t == 'P')
				obj_clear(f[i].k, a[j]);
			free(a[j]);
		}
		free(a);
	}
	memset(p, 0, (size_t)size);
}

/* appends a pointer to array field off of p (its count at cnt_off) */
static int append(void *p, int cnt_off, int off, void *e)
{
	int n = I32(p, cnt_off);
	void **a = realloc(PTR(p, off), ((size_t)n + 2) * sizeof *a);

	if (a == NULL)
		return -1;
	a[n] = e;
	a[n + 1] = NULL;
	PTR(p, off) = a;
	I32(p, cnt_off) = n + 1;
	return 0;
}

/* appends v to UInt32 array field off of p (its count at cnt_off) */
static int append_u32(void *p, int cnt_off, int off, uint32_t v)
{
	int n = I32(p, cnt_off);
	uint32_t *a = realloc(PTR(p, off), ((size_t)n + 1) * sizeof *a);

	if (a == NULL)
		return -1;
	a[n] = v;
	PTR(p, off) = a;
	I32(p, cnt_off) = n + 1;
	return 0;
}

static void *copy_new(char k, const void *src)
{
	void *p = calloc(1, (size_t)desc_size(k));

	if (p != NULL)
		obj_copy(k, p, src);
	return p;
}

/* ---- the store ---- */
typedef struct OBJ { struct OBJ *next; char *id; void *info; } OBJ;
typedef struct { char k; int id_field; int name_off; OBJ *list; } KIND;	/* name_off < 0: none */

enum { K_PP, K_FPP, K_RCP, K_PRJ, K_CAR, K_SUBST, K_CJ, K_N };
static KIND kinds[K_N] = {
	[K_PP] = { '2', 6, 8, NULL }, [K_FPP] = { '9', 6, 8, NULL }, [K_RCP] = { '6', 3, 8, NULL },
	[K_PRJ] = { 'A', 2, -1, NULL }, [K_CAR] = { '1', 4, -1, NULL }, [K_SUBST] = { '3', 2, -1, NULL },
	[K_CJ] = { 'B', 6, -1, NULL },
};
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static OBJ *find(int kind, const char *id, OBJ ***link)
{
	OBJ **l = &kinds[kind].list;

	for (; *l != NULL; l = &(*l)->next)
		if (id != NULL && strcmp((*l)->id, id) == 0)
			break;
	if (link != NULL)
		*link = l;
	return *l;
}

static OBJ *add(int kind, const char *id)
{
	OBJ **l, *o = find(kind, id, &l);

	if (o == NULL && (o = calloc(1, sizeof *o)) != NULL) {
		o->id = strdup(id);
		o->info = calloc(1, (size_t)desc_size(kinds[kind].k));
		*l = o;
	}
	return o;
}

static int alloc_info(int kind, const char *id, int32_t *index)
{
	OBJ *o, *x;
	int i = 0;

	if (id == NULL || *id == 0)
		return -1;
	pthread_mutex_lock(&lock);
	o = add(kind, id);
	for (x = kinds[kind].list; x != NULL && x != o; x = x->next)
		i++;
	pthread_mutex_unlock(&lock);
	if (index != NULL)
		*index = i;
	return o == NULL ? -1 : 0;
}

static int set_info(int kind, const void *info)
{
	FLD f[32];
	int size, rc = -1;
	const char *id;
	OBJ *o;

	layout(DESC[(int)kinds[kind].k], f, &size);
	id = PTR(info, f[kinds[kind].id_field].off);
	if (id == NULL || *id == 0)
		return -1;
	pthread_mutex_lock(&lock);
	if ((o = add(kind, id)) != NULL) {
		obj_clear(kinds[kind].k, o->info);
		obj_copy(kinds[kind].k, o->info, info);
		rc = 0;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

static int get_info(int kind, const char *id, void *info)
{
	OBJ *o;
	FLD f[32];
	int size, off, i = 0, rc = -1;

	pthread_mutex_lock(&lock);
	if ((o = find(kind, id, NULL)) != NULL) {
		obj_copy(kinds[kind].k, info, o->info);
		layout(DESC[(int)kinds[kind].k], f, &size);
		off = f[kinds[kind].id_field].off;
		if (PTR(info, off) == NULL) {		/* allocated, never set */
			PTR(info, off) = strdup(id);
			if (f[kinds[kind].id_field].t == 'd') {
				I32(info, f[kinds[kind].id_field - 3].off) = ICODE_A;
				I32(info, f[kinds[kind].id_field - 2].off) = (int32_t)strlen(id);
			}
		}
		for (OBJ *x = kinds[kind].list; x != o; x = x->next)
			i++;
		I32(info, 0) = i;			/* index */
		rc = 0;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

static int del_info(int kind, const char *id)
{
	OBJ **l, *o;

	pthread_mutex_lock(&lock);
	if ((o = find(kind, id, &l)) != NULL) {
		*l = o->next;
		obj_clear(kinds[kind].k, o->info);
		free(o->info);
		free(o->id);
		free(o);
	}
	pthread_mutex_unlock(&lock);
	return o == NULL ? -1 : 0;
}

static int count_info(int kind)
{
	int n = 0;

	pthread_mutex_lock(&lock);
	for (OBJ *o = kinds[kind].list; o != NULL; o = o->next)
		n++;
	pthread_mutex_unlock(&lock);
	return n;
}

/* TTEXT_DLIST (eng_cpp.cs): count, id_list (char *[]), name_list (char *[]) */
typedef struct { int32_t count; char **id_list; char **name_list; } TTEXT_DLIST;

static int list_info(int kind, TTEXT_DLIST **list)
{
	TTEXT_DLIST *l;
	int n = count_info(kind);

	if (list == NULL || (l = calloc(1, sizeof *l)) == NULL)
		return -1;
	pthread_mutex_lock(&lock);
	l->id_list = calloc((size_t)n + 1, sizeof(char *));
	l->name_list = calloc((size_t)n + 1, sizeof(char *));
	for (OBJ *o = kinds[kind].list; o != NULL && l->id_list && l->name_list && l->count < n; o = o->next) {
		const char *name = kinds[kind].name_off >= 0 ? PTR(o->info, kinds[kind].name_off) : NULL;
		l->id_list[l->count] = strdup(o->id);
		l->name_list[l->count++] = strdup(name != NULL ? name : o->id);
	}
	pthread_mutex_unlock(&lock);
	*list = l;
	return 0;
}

void DshFreeTTEXT_DLIST(TTEXT_DLIST *l)
{
	if (l == NULL)
		return;
	for (int i = 0; i < l->count; i++) {
		free(l->id_list[i]);
		free(l->name_list[i]);
	}
	free(l->id_list);
	free(l->name_list);
	free(l);
}

#define KIND_API(Name, K) \
	int EngAlloc##Name##Info(const char *id, int32_t *index) { return alloc_info(K, id, index); } \
	int EngSet##Name##Info(const void *info) { return set_info(K, info); } \
	int EngGet##Name##Info(const char *id, void *info) { return get_info(K, id, info); } \
	int EngDel##Name##Info(const char *id) { return del_info(K, id); } \
	int EngGet##Name##Count(void) { return count_info(K); } \
	int EngGet##Name##List(TTEXT_DLIST **l) { return list_info(K, l); }

KIND_API(Pp, K_PP)
KIND_API(Fpp, K_FPP)
KIND_API(Rcp, K_RCP)
KIND_API(Prj, K_PRJ)
KIND_API(Car, K_CAR)
KIND_API(Subst, K_SUBST)
KIND_API(Cj, K_CJ)

void DshFreeTPP_INFO(void *p) { obj_clear('2', p); }
void DshFreeTFPP_INFO(void *p) { obj_clear('9', p); }
void DshFreeTRCP_INFO(void *p) { obj_clear('6', p); }
void DshFreeTPRJ_INFO(void *p) { obj_clear('A', p); }
void DshFreeTCAR_INFO(void *p) { obj_clear('1', p); }
void DshFreeTSLOT_INFO(void *p) { obj_clear('0', p); }
void DshFreeTSUBST_INFO(void *p) { obj_clear('3', p); }
void DshFreeTOBJ_INFO(void *p) { obj_clear('B', p); }
void DshFreeTCJ_TEXT_INFO(void *p) { obj_clear('D', p); }
void DshFreeTMTRL_OUT_STAT(void *p) { obj_clear('E', p); }
void DshFreeTMTRL_OUT_SPEC(void *p) { obj_clear('F', p); }
void DshFreeTPAUSE_EVENT(void *p) { obj_clear('G', p); }
void DshFreeTCTRL_SPEC(void *p) { obj_clear('J', p); }
void DshFreeTPRJ_STATE_LIST(void *p) { obj_clear('K', p); }
void DshFreeMtrlOutByStatus(void *p) { obj_clear('L', p); }
void DshFreeMtrlOutSpec(void *p) { obj_clear('M', p); }
void DshFreeProcessingCtrlSpec(void *p) { obj_clear('N', p); }

/* ---- building the structures ---- */
static void put_text(void *p, int fmt_off, const char *s)	/* fmt, size, max, data */
{
	int n = s != NULL ? (int)strlen(s) : 0;

	I32(p, fmt_off) = ICODE_A;
	I32(p, fmt_off + 4) = n;
	I32(p, fmt_off + 8) = n;
	PTR(p, fmt_off + 16) = dupmem(s != NULL ? s : "", n);
}

void DshInitPpInfoExt(void *p, const char *ppid, const char *ppbody)
{
	memset(p, 0, (size_t)desc_size('2'));
	put_text(p, 16, ppid);		/* ppid_fmt at 16, ppid at 32 */
	put_text(p, 40, ppbody);	/* ppbody_fmt at 40, ppbody at 56 */
}

/* TCAR_INFO offsets: 0 index 4 state 8 capacity 16 usage 24 carid 32 map 36 id 40 acc
 * 48 location 56 slot_count 64 slot_list */
int EngGetDefaultCarCapacity(void)
{
	return 25;
}

void DshInitCarInfo(void *p, const char *carid, const char *usage, int32_t map, int32_t id,
		    int32_t acc, const char *location, int32_t slot_count)
{
	(void)slot_count;			/* slots are added by DshPutCarSlotInfo */
	memset(p, 0, (size_t)desc_size('1'));
	PTR(p, 24) = dupstr(carid);
	PTR(p, 16) = dupstr(usage);
	I32(p, 32) = map;
	I32(p, 36) = id;
	I32(p, 40) = acc;
	PTR(p, 48) = dupstr(location);
}

void DshInitCarSlotInfo(void *p, int32_t slotid, const char *mid, const char *substid, const char *loc)
{
	memset(p, 0, (size_t)desc_size('0'));
	I32(p, 4) = slotid;
	PTR(p, 8) = dupstr(mid);
	PTR(p, 16) = dupstr(substid);
	PTR(p, 24) = dupstr(loc);
}

int DshPutCarSlotInfo(void *car, const void *slot)
{
	return append(car, 56, 64, copy_new('0', slot));
}

int EngSetCarCapacity(const char *carid, int32_t n)
{
	OBJ *o;

	pthread_mutex_lock(&lock);
	if ((o = find(K_CAR, carid, NULL)) != NULL)
		I32(o->info, 8) = n;
	pthread_mutex_unlock(&lock);
	return o == NULL ? -1 : 0;
}

/* TSUBST_INFO offsets: 8..64 the eight texts, 72..96 the seven Int32, 104 hist */
void DshInitSubstInfo(void *p, const char *id, const char *acq, const char *lot, const char *loc,
		      const char *src, const char *dst, const char *bloc, const char *pos,
		      int32_t ids, int32_t mst, int32_t pst, int32_t st, int32_t lst, int32_t use, int32_t type)
{
	const char *s[8] = { id, acq, lot, loc, src, dst, bloc, pos };
	int32_t v[7] = { ids, mst, pst, st, lst, use, type };

	memset(p, 0, (size_t)desc_size('3'));
	for (int i = 0; i < 8; i++)
		PTR(p, 8 + 8 * i) = dupstr(s[i]);
	memcpy((char *)p + 72, v, sizeof v);
}

/* TSUBST_LOC_HIST offsets: 0 hist_count 8 subst_locID 16 TimeIn 24 TimeOut */
void DshInitSubstLocHist(void *h, int32_t count)
{
	(void)count;				/* entries are added by DshAddSubstLocHist */
	memset(h, 0, (size_t)desc_size('4'));
}

int DshAddSubstLocHist(void *h, const char *loc, const char *tin, const char *tout)
{
	const char *s[3] = { loc, tin, tout };
	int n = I32(h, 0);

	for (int i = 0; i < 3; i++) {
		I32(h, 0) = n;
		if (append(h, 0, 8 + 8 * i, dupstr(s[i])) < 0)
			return -1;
	}
	return 0;
}

/* info.hist = the history h (h's arrays now belong to info) */
int DshSetSubstLocHist(void *info, int32_t count, void *h)
{
	void *x = NULL;

	if (count > 0 && (x = malloc((size_t)desc_size('4'))) != NULL)
		memcpy(x, h, (size_t)desc_size('4'));
	else
		obj_clear('4', h);
	PTR(info, 104) = x;
	return 0;
}

/* TRCP_INFO offsets: 8 name 16 rcpspec 24 para_count 32 para_list 40 rcpbody */
void DshInitRcpInfo(void *p, const char *rcpspec, const char *rcpbody, int32_t para_count)
{
	(void)para_count;			/* parameters are added by DshPutRcpPara */
	memset(p, 0, (size_t)desc_size('6'));
	PTR(p, 16) = dupstr(rcpspec);
	PTR(p, 40) = dupstr(rcpbody);
}

int DshPutRcpPara(void *p, const char *name, int32_t fmt, int32_t size, const void *val)
{
	void *a = calloc(1, (size_t)desc_size('5'));

	if (a == NULL)
		return -1;
	PTR(a, 0) = dupstr(name);
	I32(a, 8) = fmt;
	I32(a, 12) = size;
	PTR(a, 16) = dupmem(val, data_bytes(fmt, size));
	return append(p, 24, 32, a);
}

/* TFPP_INFO offsets: 8 name 16 ppid_fmt 20 size 24 max 32 ppid 40 mdln 48 softrev
 * 56 ccode_count 64 ccode_list; TFPP_CCODE: 0 fmt 4 size 8 max 16 ccode 24 ppara_count 32 list */
void DshInitFppInfo(void *p, const char *ppid, const char *mdln, const char *softrev, int32_t count)
{
	(void)count;				/* command codes are added by DshPutFppCCode */
	memset(p, 0, (size_t)desc_size('9'));
	put_text(p, 16, ppid);
	PTR(p, 40) = dupstr(mdln);
	PTR(p, 48) = dupstr(softrev);
}

int DshPutFppCCode(void *p, int32_t fmt, int32_t size, int32_t max, const void *ccode, int32_t ppara_count)
{
	void *c = calloc(1, (size_t)desc_size('8'));

	(void)ppara_count;			/* parameters are added by DshPutFppPParaInfo */
	if (c == NULL)
		return -1;
	I32(c, 0) = fmt;
	I32(c, 4) = size;
	I32(c, 8) = max;
	PTR(c, 16) = dupmem(ccode, data_bytes(fmt, size));
	return append(p, 56, 64, c);
}

int DshPutFppPParaInfo(void *p, int32_t index, int32_t fmt, int32_t size, int32_t max, const void *val)
{
	void *c, *a;

	if (index < 0 || index >= I32(p, 56) || (a = calloc(1, (size_t)desc_size('7'))) == NULL)
		return -1;
	c = ((void **)PTR(p, 64))[index];
	I32(a, 0) = fmt;
	I32(a, 4) = size;
	I32(a, 8) = max;
	PTR(a, 16) = dupmem(val, data_bytes(fmt, size));
	return append(c, 24, 32, a);
}

/* TPRJ_INFO offsets: 8 prjobid 16 mf 20 cj_index 24 car_count 32 car_list 40 mid_count
 * 48 mid_list 56 prrecipemethod 64 rcp_info 72 prprocessstart 76 ceid_count 80 ceid_list */
void DshInitPrjInfo(void *p, const char *prjobid, int32_t mf, int32_t cj_index, int32_t m_count,
		    int32_t method, int32_t start, int32_t ceid_count)
{
	(void)m_count; (void)ceid_count;	/* added by DshPutPrj* */
	memset(p, 0, (size_t)desc_size('A'));
	PTR(p, 8) = dupstr(prjobid);
	I32(p, 16) = mf;
	I32(p, 20) = cj_index;
	I32(p, 56) = method;
	I32(p, 72) = start;
}

int DshPutPrjCarInfo(void *p, const void *car)
{
	return append(p, 24, 32, copy_new('1', car));
}

int DshPutPrjMid(void *p, const char *mid)
{
	return append(p, 40, 48, dupstr(mid));
}

int DshPutPrjPauseCeid(void *p, int32_t ceid)
{
	return append_u32(p, 76, 80, (uint32_t)ceid);
}

void DshPutPrjRcpInfo(void *p, const void *rcp)
{
	if (PTR(p, 64) != NULL) {
		obj_clear('6', PTR(p, 64));
		free(PTR(p, 64));
	}
	PTR(p, 64) = copy_new('6', rcp);
}

/* TOBJ_INFO offsets: 8 objspec_flag 16 objspec 24 objtype_flag 32 objtype 40 objid 48 attr_count
 * 56 attr_list (TOBJ_ATTR_INFO: 0 attrid 8 attrid_index 16 attrdata) */
void DshInitCjInfo(void *p, const char *objid, const char *objspec, const char *objtype, int32_t attr_count)
{
	(void)attr_count;			/* attributes are added by DshPutCjAttrInfo */
	memset(p, 0, (size_t)desc_size('B'));
	I32(p, 8) = objspec != NULL && *objspec;
	PTR(p, 16) = dupstr(objspec);
	I32(p, 24) = objtype != NULL && *objtype;
	PTR(p, 32) = dupstr(objtype);
	PTR(p, 40) = dupstr(objid);
}

/* attr: a text, the value itself (an Int32) or the structure, by the attribute (CJ_ATTR) */
int DshPutCjAttrInfo(void *p, int32_t index, const void *attr)
{
	const char *id = DshGetCjObjAttrIdByIndex(index);
	char k = vkind(index);
	void *a;

	if (id == NULL || (a = calloc(1, (size_t)desc_size('C'))) == NULL)
		return -1;
	PTR(a, 0) = dupstr(id);
	I32(a, 8) = index;
	PTR(a, 16) = k == 'i' ? (void *)(intptr_t)(int32_t)(intptr_t)attr
		   : k == 's' ? dupstr(attr) : attr != NULL ? copy_new(k, attr) : NULL;
	return append(p, 48, 56, a);
}

/* TCJ_TEXT_INFO, TPAUSE_EVENT, TVOID_LIST: 0 count 8 list */
void DshInitCjTextInfo(void *p, int32_t count) { (void)count; memset(p, 0, (size_t)desc_size('D')); }
int DshPutCjTextInfo(void *p, const char *text) { return append(p, 0, 8, dupstr(text)); }
void DshInitCjPauseEvent(void *p, int32_t count) { (void)count; memset(p, 0, (size_t)desc_size('G')); }
int DshPutCjPauseEvent(void *p, int32_t ceid) { return append_u32(p, 0, 8, (uint32_t)ceid); }
void DshInitCjVoidList(void *p, int32_t count) { (void)count; memset(p, 0, (size_t)desc_size('L')); }
int DshPutCjVoidList_TMTRL_OUT_STAT(void *p, const void *e) { return append(p, 0, 8, copy_new('E', e)); }
int DshPutCjVoidList_TMTRL_OUT_SPEC(void *p, const void *e) { return append(p, 0, 8, copy_new('F', e)); }
int DshPutCjVoidList_TCTRL_SPEC(void *p, const void *e) { return append(p, 0, 8, copy_new('J', e)); }

/* TMTRL_OUT_STAT offsets: 0 mtrl_status 8 carid 16 slot_count 24 slotid_list */
void DshInitCjMtrlOutByStatus(void *p, int32_t status, const char *carid, int32_t slot_count)
{
	(void)slot_count;			/* slots are added by DshPutCjMtrlOutByStatus */
	memset(p, 0, (size_t)desc_size('E'));
	I32(p, 0) = status;
	PTR(p, 8) = dupstr(carid);
}

int DshPutCjMtrlOutByStatus(void *p, int32_t slotid) { return append_u32(p, 16, 24, (uint32_t)slotid); }

/* TMTRL_OUT_SPEC offsets: 0 src_carid 8 src_slot_count 16 src_slotid_list 24 dst_carid 32, 40 */
void DshInitCjMtrlOutSpec(void *p, const char *src, int32_t src_count, const char *dst, int32_t dst_count)
{
	(void)src_count; (void)dst_count;	/* slots are added by DshPutCjMtrlOutSpecSrc/Dst */
	memset(p, 0, (size_t)desc_size('F'));
	PTR(p, 0) = dupstr(src);
	PTR(p, 24) = dupstr(dst);
}

int DshPutCjMtrlOutSpecSrc(void *p, int32_t slotid) { return append_u32(p, 8, 16, (uint32_t)slotid); }
int DshPutCjMtrlOutSpecDst(void *p, int32_t slotid) { return append_u32(p, 32, 40, (uint32_t)slotid); }

/* TCTRL_SPEC offsets: 0 prjobid 8 ctrl_rule_count 16 ctrl_rule_list 24 out_rule_count 32 out_rule_list;
 * TCTRL_RULE: 0 name 8 fmt 12 asize 16 value; TOUT_RULE: 0 status 4 fmt 8 asize 16 value */
void DshInitCjProcessCtrlSpec(void *p, const char *prjobid, int32_t ctrl_count, int32_t out_count)
{
	(void)ctrl_count; (void)out_count;	/* rules are added by DshPutCj{Ctrl,Out}RuleInfo */
	memset(p, 0, (size_t)desc_size('J'));
	PTR(p, 0) = dupstr(prjobid);
}

static int put_rule(void *p, int cnt_off, char k, int32_t v, const char *name, int32_t fmt, int32_t size, const void *val)
{
	void *r = calloc(1, (size_t)desc_size(k));

	if (r == NULL)
		return -1;
	if (k == 'H')
		PTR(r, 0) = dupstr(name);
	else
		I32(r, 0) = v;
	I32(r, 8 - 4 * (k == 'I')) = fmt;
	I32(r, 12 - 4 * (k == 'I')) = size;
	PTR(r, 16) = dupmem(val, data_bytes(fmt, size));
	return append(p, cnt_off, cnt_off + 8, r);
}

int DshPutCjCtrlRuleInfo(void *p, const char *name, int32_t fmt, int32_t size, const void *val)
{
	return put_rule(p, 8, 'H', 0, name, fmt, size, val);
}

int DshPutCjOutRuleInfo(void *p, int32_t status, int32_t fmt, int32_t size, const void *val)
{
	return put_rule(p, 24, 'I', status, NULL, fmt, size, val);
}

/* TPRJ_STATE_LIST offsets: 0 prj_count 8 prj_list 16 state_list */
void DshInitCjPRJobStatusList(void *p, int32_t count) { (void)count; memset(p, 0, (size_t)desc_size('K')); }

int DshPutCjPRJobStatus(void *p, const char *prjid, int32_t state)
{
	int n = I32(p, 0);

	if (append(p, 0, 8, dupstr(prjid)) < 0)
		return -1;
	I32(p, 0) = n;
	return append_u32(p, 0, 16, (uint32_t)state);
}

/* ---- decoding the notices ---- */
#define BAD	EI_MSG_FORMAT_ERR

static int rd_list(DSHMSG *m)
{
	return m->next == ICODE_L ? D_GetItem(m, ICODE_L, NULL, 0) : BAD;
}

/* any item but a list: its format, element count, data (malloc'd, NUL after it) */
static int rd_data(DSHMSG *m, int32_t *fmt, int32_t *size, void **data)
{
	int ic = m->next, hdr, len;
	char *p;

	if (ic == ICODE_L || secs2_peek(m, m->txtp, &ic, &hdr, &len) < 0)
		return BAD;
	if ((p = malloc((size_t)len + 1)) == NULL)
		return BAD;
	*size = D_GetItem(m, ic, p, len + 1);
	p[data_bytes(ic, *size)] = 0;
	*fmt = ic;
	*data = p;
	return 0;
}

static int rd_text(DSHMSG *m, char **s)
{
	int32_t fmt, size;
	void *d;

	if ((m->next != ICODE_A && m->next != ICODE_J) || rd_data(m, &fmt, &size, &d) < 0)
		return BAD;
	*s = d;
	return 0;
}

static int rd_int(DSHMSG *m, int32_t *v)
{
	int32_t fmt, size;
	void *d;
	int64_t x = 0;

	if (rd_data(m, &fmt, &size, &d) < 0)
		return BAD;
	switch (size == 1 ? fmt : -1) {
	case ICODE_B: case ICODE_BOOLEAN: case ICODE_U1: x = *(uint8_t *)d; break;
	case ICODE_I1: x = *(int8_t *)d; break;
	case ICODE_U2: x = *(uint16_t *)d; break;
	case ICODE_I2: x = *(int16_t *)d; break;
	case ICODE_U4: x = *(uint32_t *)d; break;
	case ICODE_I4: x = *(int32_t *)d; break;
	case ICODE_U8: case ICODE_I8: x = *(int64_t *)d; break;
	default: free(d); return BAD;
	}
	free(d);
	*v = (int32_t)x;
	return 0;
}

#define TRY(x)	do { if ((x) < 0) goto bad; } while (0)

int DshDecodeS3F101(DSHMSG *m, void *car)
{
	int32_t n, i, slotid;
	char *s[3] = { 0 };
	void *slot = calloc(1, (size_t)desc_size('0'));

	memset(car, 0, (size_t)desc_size('1'));
	D_InitItemGet(m);
	TRY(rd_list(m) == 10 ? 0 : BAD);
	TRY(rd_text(m, (char **)&PTR(car, 24)));
	TRY(rd_int(m, &I32(car, 4)));
	TRY(rd_int(m, &I32(car, 8)));
	TRY(rd_text(m, (char **)&PTR(car, 16)));
	TRY(rd_int(m, &I32(car, 32)));
	TRY(rd_int(m, &I32(car, 36)));
	TRY(rd_int(m, &I32(car, 40)));
	TRY(rd_text(m, (char **)&PTR(car, 48)));
	TRY(rd_int(m, &n));
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		TRY(rd_list(m) == 4 ? 0 : BAD);
		TRY(rd_int(m, &slotid));
		TRY(rd_text(m, &s[0]));
		TRY(rd_text(m, &s[1]));
		TRY(rd_text(m, &s[2]));
		DshInitCarSlotInfo(slot, slotid, s[0], s[1], s[2]);
		TRY(DshPutCarSlotInfo(car, slot));
		DshFreeTSLOT_INFO(slot);
		for (int j = 0; j < 3; j++)
			free(s[j]), s[j] = NULL;
	}
	free(slot);
	return 0;
bad:
	for (int j = 0; j < 3; j++)
		free(s[j]);
	DshFreeTSLOT_INFO(slot);
	free(slot);
	DshFreeTCAR_INFO(car);
	return BAD;
}

int DshDecodeS3F199(DSHMSG *m, void *sub)
{
	int32_t n, i;
	char *s[3] = { 0 };
	void *h = calloc(1, (size_t)desc_size('4'));

	memset(sub, 0, (size_t)desc_size('3'));
	D_InitItemGet(m);
	TRY(rd_list(m) == 16 ? 0 : BAD);
	for (i = 0; i < 8; i++)
		TRY(rd_text(m, (char **)&PTR(sub, 8 + 8 * i)));
	for (i = 0; i < 7; i++)
		TRY(rd_int(m, &I32(sub, 72 + 4 * i)));
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		TRY(rd_list(m) == 3 ? 0 : BAD);
		for (int j = 0; j < 3; j++)
			TRY(rd_text(m, &s[j]));
		TRY(DshAddSubstLocHist(h, s[0], s[1], s[2]));
		for (int j = 0; j < 3; j++)
			free(s[j]), s[j] = NULL;
	}
	DshSetSubstLocHist(sub, n, h);
	free(h);
	return 0;
bad:
	for (int j = 0; j < 3; j++)
		free(s[j]);
	obj_clear('4', h);
	free(h);
	DshFreeTSUBST_INFO(sub);
	return BAD;
}

int DshDecodeS7F23(DSHMSG *m, void *fpp)
{
	int32_t n, k, i, j, fmt, size;
	char *s[3] = { 0 };
	void *d = NULL;

	memset(fpp, 0, (size_t)desc_size('9'));
	D_InitItemGet(m);
	TRY(rd_list(m) == 4 ? 0 : BAD);
	TRY(rd_text(m, &s[0]));
	TRY(rd_text(m, &s[1]));
	TRY(rd_text(m, &s[2]));
	DshInitFppInfo(fpp, s[0], s[1], s[2], 0);
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		TRY(rd_list(m) == 2 ? 0 : BAD);
		TRY(rd_data(m, &fmt, &size, &d));
		TRY(DshPutFppCCode(fpp, fmt, size, size, d, 0));
		free(d), d = NULL;
		TRY(k = rd_list(m));
		for (j = 0; j < k; j++) {
			TRY(rd_data(m, &fmt, &size, &d));
			TRY(DshPutFppPParaInfo(fpp, i, fmt, size, size, d));
			free(d), d = NULL;
		}
	}
	for (i = 0; i < 3; i++)
		free(s[i]);
	return 0;
bad:
	for (i = 0; i < 3; i++)
		free(s[i]);
	free(d);
	DshFreeTFPP_INFO(fpp);
	return BAD;
}

int DshDecodeS16F11(DSHMSG *m, void *prj)
{
	int32_t n, k, i, j, v, fmt, size;
	char *s = NULL, *id = NULL;
	void *d = NULL, *car = calloc(1, (size_t)desc_size('1')), *slot = calloc(1, (size_t)desc_size('0'));
	void *rcp = calloc(1, (size_t)desc_size('6'));

	memset(prj, 0, (size_t)desc_size('A'));
	D_InitItemGet(m);
	TRY(rd_list(m) == 7 ? 0 : BAD);
	TRY(rd_data(m, &fmt, &size, &d));			/* DATAID */
	free(d), d = NULL;
	TRY(rd_text(m, &id));
	TRY(rd_int(m, &v));
	DshInitPrjInfo(prj, id, v, 0, 0, 0, 0, 0);
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		if (m->next != ICODE_L) {			/* MF 13: MID */
			TRY(rd_text(m, &s));
			TRY(DshPutPrjMid(prj, s));
			free(s), s = NULL;
			continue;
		}
		TRY(rd_list(m) == 2 ? 0 : BAD);
		TRY(rd_text(m, &s));
		DshInitCarInfo(car, s, NULL, 0, 0, 0, NULL, 0);
		free(s), s = NULL;
		TRY(k = rd_list(m));
		for (j = 0; j < k; j++) {
			TRY(rd_int(m, &v));
			DshInitCarSlotInfo(slot, v, NULL, NULL, NULL);
			TRY(DshPutCarSlotInfo(car, slot));
			DshFreeTSLOT_INFO(slot);
		}
		TRY(DshPutPrjCarInfo(prj, car));
		DshFreeTCAR_INFO(car);
	}
	TRY(rd_list(m) == 3 ? 0 : BAD);
	TRY(rd_int(m, &I32(prj, 56)));
	TRY(rd_text(m, &s));
	DshInitRcpInfo(rcp, s, NULL, 0);
	free(s), s = NULL;
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		TRY(rd_list(m) == 2 ? 0 : BAD);
		TRY(rd_text(m, &s));
		TRY(rd_data(m, &fmt, &size, &d));
		TRY(DshPutRcpPara(rcp, s, fmt, size, d));
		free(s), s = NULL;
		free(d), d = NULL;
	}
	DshPutPrjRcpInfo(prj, rcp);
	TRY(rd_int(m, &I32(prj, 72)));
	TRY(n = rd_list(m));
	for (i = 0; i < n; i++) {
		TRY(rd_int(m, &v));
		TRY(DshPutPrjPauseCeid(prj, v));
	}
	free(id);
	DshFreeTRCP_INFO(rcp);
	free(rcp), free(car), free(slot);
	return 0;
bad:
	free(s), free(id), free(d);
	DshFreeTRCP_INFO(rcp), DshFreeTCAR_INFO(car), DshFreeTSLOT_INFO(slot);
	free(rcp), free(car), free(slot);
	DshFreeTPRJ_INFO(prj);
	return BAD;
}
