/*
 * decode_s2_s10.c - part of the STAND-IN for the engine maker's MonEngDll.dll, NOT the real engine:
 * the Dsh* decoders of the stream 2, 6 and 10 messages that Eng4Monitor's handlers call,
 * and the engine's trace table that S2F23 fills and S6F1 reads.
 *
 * Each DshDecodeSxFy reads the message's SECS-II body (secs2.c) into the C# structure the caller
 * passes (eng_cpp.cs, 64-bit layout); strings and lists are malloc'ed and freed by the matching
 * DshFreeT* entry point. A body that does not have the message's form returns -1 (EI_ERROR) and
 * leaves the structure empty. Values are kept in host byte order with a '\0' after them; a
 * name or an id sent as a number is kept as its decimal text.
 *
 *   DshDecodeS2F23  L,5 {TRID DSPER TOTSMP REPGSZ L,n {SVID}}          -> TTRACE_INFO
 *   DshDecodeS2F41  L,2 {RCMD L,n {L,2 {CPNAME CPVAL}}}                -> TRCMD_INFO
 *   DshDecodeS2F43  L,m {L,2 {STRID L,n {FCNID}}}                      -> TSPOOL_INFO
 *   DshDecodeS2F45  L,2 {DATAID L,m {L,2 {VID L,n {L,3 {LIMITID UPPERDB LOWERDB}}}}} -> TLIMIT_LIST
 *   DshDecodeS2F49  L,4 {DATAID OBJSPEC RCMD L,n {L,2 {CPNAME CEPVAL}}} -> TERCMD_INFO
 *   DshDecodeS6F11  L,3 {DATAID CEID L,a {L,2 {RPTID L,b {V}}}}        -> TCE_CONTENT (function 11 only;
 *                   each V gets the VID of its place in the report's links, engine.c)
 *   DshDecodeS10F1  L,2 {TID TEXT}                                     -> tid, text (at most 1023 chars)
 *   DshDecodeS10F5  L,2 {TID L,n {TEXT}}                               -> TTERMTEXT_INFO
 * (S7F23 and S7F26 are decoded by objects.c, with the store's formatted PPs.)
 * Traces: EngSetTrInfo keeps a copy of a TTRACE_INFO under its TRID (replacing one of the same
 * TRID), EngGetTrInfo gives a copy back; DshInitTTRACE_INFO / DshPutTTRACE_INFO build one,
 * DshDsperToBin turns DSPER "hhmmss" or "hhmmsscc" into hundredths of a second.
 */
#include <ctype.h>
#include <inttypes.h>
#include <stddef.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "engstub.h"


/* TTRACE_INFO (eng_cpp.cs) */
typedef struct {
	int32_t index, state;
	char *name, *trid;
	int32_t format, asize, max_asize;
	char *dsper;
	int32_t dsper_time, totsmp, tot_fmt, tot_asize, repgsz, gsz_fmt, gsz_asize, svid_count;
	int32_t *svid_list;
} TTRACE_INFO;

typedef struct { char *rcmd; int32_t cp_count; struct trcmd_para **list; } TRCMD_INFO;
typedef struct trcmd_para { char *cpname; int32_t cpval_fmt, cpval_size; void *cpval; } TRCMD_PARA;
typedef struct { int32_t stream, f_count; int32_t *func_list; } TSTRE_INFO;
typedef struct { int32_t s_count; TSTRE_INFO **stre_list; } TSPOOL_INFO;
typedef struct { uint32_t limit_id; void *upperdb, *lowerdb; } TLIMIT_ID_INFO;
typedef struct { uint32_t vid; int32_t limit_count; TLIMIT_ID_INFO **limitid_list; int32_t format, asize; } TLIMIT_INFO;
typedef struct { int32_t vid_count; TLIMIT_INFO **limit_list; } TLIMIT_LIST;
typedef struct tercmd_para {
	char *cpname;
	int32_t cpx_count;
	struct tercmd_para **cpx_list;	/* CEPVAL a list of {CPNAME CEPVAL}: one per element */
	int32_t *cpval_fmt, *cpval_size;	/* otherwise cpx_count values (one, or a list's) */
	void **cpval;
} TERCMD_PARA;
typedef struct { char *objspec, *rcmd; int32_t cp_count; TERCMD_PARA **cp_list; } TERCMD_INFO;
typedef struct tv_content { uint32_t vid; int32_t format, asize; void *dptr; } TV_CONTENT;	/* a list: dptr = TV_CONTENT *[asize] */
typedef struct { uint32_t rpid; int32_t v_count; TV_CONTENT **v_list; } TRP_CONTENT;
typedef struct { uint32_t ceid; int32_t rp_count; TRP_CONTENT **rp_list; int32_t next_rp, next_v; } TCE_CONTENT;
typedef struct { int32_t tid, text_count; char **text_list; int32_t ackc10; } TTERMTEXT_INFO;

/* ---------------------------------------------------------------- reading items */

/* the next item must be a list: its element count (want >= 0: exactly that many), else -1 */
static int get_list(DSHMSG *m, int want)
{
	int n = D_GetItem(m, ICODE_L, NULL, 0);

	return (n < 0 || (want >= 0 && n != want)) ? -1 : n;
}

/* the next item, not a list: format, element count, a malloc'ed copy (host order, '\0' after) */
static int get_value(DSHMSG *m, int32_t *fmt, int32_t *count, void **data)
{
	int ic, hdr, len, es;
	uint8_t *d;

	if (secs2_peek(m, m->txtp, &ic, &hdr, &len) < 0 || ic == ICODE_L)
		return -1;
	es = secs2_elem_size(ic);
	if ((d = calloc((size_t)len + 1, 1)) == NULL)
		return -1;
	if (D_GetItem(m, ic, d, len / es) != len / es) {
		free(d);
		return -1;
	}
	*fmt = ic;
	*count = len / es;
	*data = d;
	return 0;
}

/* first element of a numeric value, as a signed 64-bit number */
static int64_t value_int(int fmt, const void *d)
{
	switch (fmt) {
	case ICODE_B: case ICODE_BOOLEAN: case ICODE_U1: return *(const uint8_t *)d;
	case ICODE_I1: return *(const int8_t *)d;
	case ICODE_U2: return *(const uint16_t *)d;
	case ICODE_I2: return *(const int16_t *)d;
	case ICODE_U4: return *(const uint32_t *)d;
	case ICODE_I4: return *(const int32_t *)d;
	case ICODE_U8: return (int64_t)*(const uint64_t *)d;
	case ICODE_I8: return *(const int64_t *)d;
	}
	return 0;
}

/* one integer (one element of an integer format) */
static int get_int(DSHMSG *m, int64_t *v)
{
	int32_t fmt, n;
	void *d;
	int r = -1;

	if (get_value(m, &fmt, &n, &d) < 0)
		return -1;
	if (n == 1 && fmt != ICODE_F4 && fmt != ICODE_F8 && fmt != ICODE_A && fmt != ICODE_J) {
		*v = value_int(fmt, d);
		r = 0;
	}
	free(d);
	return r;
}

/* a text: an A/J item as it is, one integer as its decimal text (malloc'ed); fmt: the item's */
static char *get_text(DSHMSG *m, int32_t *fmt)
{
	int32_t f, n;
	void *d;
	char buf[24];

	if (get_value(m, &f, &n, &d) < 0)
		return NULL;
	if (fmt)
		*fmt = f;
	if (f == ICODE_A || f == ICODE_J)
		return d;
	if (n != 1 || f == ICODE_F4 || f == ICODE_F8) {
		free(d);
		return NULL;
	}
	snprintf(buf, sizeof buf, "%" PRId64, value_int(f, d));
	free(d);
	return strdup(buf);
}

/* a malloc'ed array of n pointers (n may be 0) */
static void *ptrs(int n)
{
	return calloc((size_t)n + 1, sizeof(void *));
}

/* A value that may be a list of such values (the S2F41 CPVAL, the S6F11 V): a node whose int32
 * format and count stand at fmt_off (the count just after the format) and its data pointer at
 * offset 16; a list node's data is an array of its count child nodes. */
#define NODE_FMT(n, off)	((int32_t *)((char *)(n) + (off)))
#define NODE_DATA(n)		(*(void **)((char *)(n) + 16))

static void free_node(void *n, size_t fmt_off, void *(*free_extra)(void *))
{
	int32_t *f;
	int i;

	if (n == NULL)
		return;
	f = NODE_FMT(n, fmt_off);
	if (f[0] == ICODE_L && NODE_DATA(n))
		for (i = 0; i < f[1]; i++)
			free_node(((void **)NODE_DATA(n))[i], fmt_off, free_extra);
	free(NODE_DATA(n));
	free(free_extra ? free_extra(n) : n);
}

static void *get_node(DSHMSG *m, size_t node_size, size_t fmt_off)
{
	void *n = calloc(1, node_size);
	int32_t *f;
	int c, i;

	if (n == NULL)
		return NULL;
	f = NODE_FMT(n, fmt_off);
	if (m->next != ICODE_L) {
		if (get_value(m, &f[0], &f[1], &NODE_DATA(n)) == 0)
			return n;
	} else if ((c = get_list(m, -1)) >= 0 && (NODE_DATA(n) = ptrs(c)) != NULL) {
		f[0] = ICODE_L;
		for (i = 0; i < c; i++, f[1]++)
			if ((((void **)NODE_DATA(n))[i] = get_node(m, node_size, fmt_off)) == NULL)
				break;
		if (i == c)
			return n;
	}
	free_node(n, fmt_off, NULL);
	return NULL;
}

/* ---------------------------------------------------------------- S2F23 and the trace table */

void DshFreeTTRACE_INFO(TTRACE_INFO *t)
{
	if (t == NULL)
		return;
	free(t->name);
	free(t->trid);
	free(t->dsper);
	free(t->svid_list);
	memset(t, 0, sizeof *t);
}

/* "hhmmss" or "hhmmsscc" -> hundredths of a second, -1 if not of that form */
int32_t DshDsperToBin(const char *dsper)
{
	int i, n = dsper ? (int)strlen(dsper) : 0, v[4] = { 0, 0, 0, 0 };

	if (n != 6 && n != 8)
		return -1;
	for (i = 0; i < n; i++) {
		if (!isdigit((unsigned char)dsper[i]))
			return -1;
		v[i / 2] = v[i / 2] * 10 + dsper[i] - '0';
	}
	return ((v[0] * 60 + v[1]) * 60 + v[2]) * 100 + v[3];
}

int32_t DshInitTTRACE_INFO(TTRACE_INFO *t, const char *trid, const char *dsper, int32_t totsmp, int32_t repgsz, int32_t svid_count)
{
	memset(t, 0, sizeof *t);
	if (svid_count < 0)
		return -1;
	t->trid = strdup(trid ? trid : "");
	t->name = strdup(trid ? trid : "");
	t->format = ICODE_A;
	t->asize = t->max_asize = (int32_t)strlen(t->trid);
	t->dsper = strdup(dsper ? dsper : "");
	t->dsper_time = DshDsperToBin(t->dsper);
	t->totsmp = totsmp;
	t->repgsz = repgsz;
	t->tot_fmt = t->gsz_fmt = ICODE_U4;
	t->tot_asize = t->gsz_asize = 1;
	t->svid_count = svid_count;
	t->svid_list = calloc((size_t)svid_count + 1, sizeof *t->svid_list);
	return 0;
}

int32_t DshPutTTRACE_INFO(TTRACE_INFO *t, int32_t order, uint32_t svid)
{
	if (t == NULL || t->svid_list == NULL || order < 0 || order >= t->svid_count)
		return -1;
	t->svid_list[order] = (int32_t)svid;
	return 0;
}

int32_t DshDecodeS2F23(DSHMSG *m, TTRACE_INFO *t)
{
	int64_t totsmp, repgsz, svid;
	int32_t fmt;
	char *trid = NULL, *dsper = NULL;
	int n, i;

	memset(t, 0, sizeof *t);
	if (D_InitItemGet(m) < 0 || get_list(m, 5) < 0 || (trid = get_text(m, &fmt)) == NULL
	    || (dsper = get_text(m, NULL)) == NULL || DshDsperToBin(dsper) < 0
	    || get_int(m, &totsmp) < 0 || get_int(m, &repgsz) < 0 || (n = get_list(m, -1)) < 0)
		goto bad;
	DshInitTTRACE_INFO(t, trid, dsper, (int32_t)totsmp, (int32_t)repgsz, n);
	t->format = fmt;
	for (i = 0; i < n; i++)
		if (get_int(m, &svid) < 0 || DshPutTTRACE_INFO(t, i, (uint32_t)svid) < 0)
			goto bad;
	free(trid);
	free(dsper);
	return 0;
bad:
	free(trid);
	free(dsper);
	DshFreeTTRACE_INFO(t);
	return EI_ERROR;
}

typedef struct trace { TTRACE_INFO info; struct trace *next; } TRACE;
static TRACE *traces;
static pthread_mutex_t trace_lock = PTHREAD_MUTEX_INITIALIZER;

static void copy_trace(TTRACE_INFO *d, const TTRACE_INFO *s)
{
	int i;

	DshInitTTRACE_INFO(d, s->trid, s->dsper, s->totsmp, s->repgsz, s->svid_count);
	d->index = s->index;
	d->state = s->state;
	d->format = s->format;
	for (i = 0; i < s->svid_count && s->svid_list; i++)
		d->svid_list[i] = s->svid_list[i];
}

static TRACE **find_trace(const char *trid)
{
	TRACE **pp;

	for (pp = &traces; *pp != NULL && strcmp((*pp)->info.trid, trid) != 0; pp = &(*pp)->next)
		;
	return pp;
}

/* keeps a copy of the trace under its TRID (a new one, or in place of the one of that TRID) */
int32_t EngSetTrInfo(const TTRACE_INFO *t)
{
	TRACE **pp, *tr;

	if (t == NULL || t->trid == NULL || t->trid[0] == '\0' || t->svid_count <= 0 || t->dsper_time < 0)
		return -1;
	pthread_mutex_lock(&trace_lock);
	pp = find_trace(t->trid);
	if ((tr = *pp) == NULL && (tr = *pp = calloc(1, sizeof *tr)) == NULL) {
		pthread_mutex_unlock(&trace_lock);
		return -1;
	}
	DshFreeTTRACE_INFO(&tr->info);
	copy_trace(&tr->info, t);
	pthread_mutex_unlock(&trace_lock);
	return 0;
}

int32_t EngGetTrInfo(const char *trid, TTRACE_INFO *t)
{
	TRACE *tr;

	memset(t, 0, sizeof *t);
	if (trid == NULL)
		return -1;
	pthread_mutex_lock(&trace_lock);
	if ((tr = *find_trace(trid)) != NULL)
		copy_trace(t, &tr->info);
	pthread_mutex_unlock(&trace_lock);
	return tr ? 0 : -1;
}

/* ---------------------------------------------------------------- S2F41 */

/* the CPNAME of a top-level CPVAL node, freed with it */
static void *free_cpname(void *p)
{
	free(((TRCMD_PARA *)p)->cpname);
	return p;
}

#define free_rcmd_para(p)	free_node(p, offsetof(TRCMD_PARA, cpval_fmt), free_cpname)
#define get_rcmd_val(m)		((TRCMD_PARA *)get_node(m, sizeof(TRCMD_PARA), offsetof(TRCMD_PARA, cpval_fmt)))

void DshFreeTRCMD_INFO(TRCMD_INFO *r)
{
	int i;

	if (r == NULL)
		return;
	for (i = 0; i < r->cp_count; i++)
		free_rcmd_para(r->list[i]);
	free(r->list);
	free(r->rcmd);
	memset(r, 0, sizeof *r);
}

int32_t DshDecodeS2F41(DSHMSG *m, TRCMD_INFO *r)
{
	char *name;
	int n, i;

	memset(r, 0, sizeof *r);
	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || (r->rcmd = get_text(m, NULL)) == NULL
	    || (n = get_list(m, -1)) < 0 || (r->list = ptrs(n)) == NULL)
		goto bad;
	for (i = 0; i < n; i++, r->cp_count++)
		if (get_list(m, 2) < 0 || (name = get_text(m, NULL)) == NULL)
			goto bad;
		else if ((r->list[i] = get_rcmd_val(m)) == NULL) {
			free(name);
			goto bad;
		} else
			r->list[i]->cpname = name;
	return 0;
bad:
	DshFreeTRCMD_INFO(r);
	return EI_ERROR;
}

/* ---------------------------------------------------------------- S2F43 */

void DshFreeTSPOOL_INFO(TSPOOL_INFO *s)
{
	int i;

	if (s == NULL)
		return;
	for (i = 0; i < s->s_count; i++)
		if (s->stre_list[i]) {
			free(s->stre_list[i]->func_list);
			free(s->stre_list[i]);
		}
	free(s->stre_list);
	memset(s, 0, sizeof *s);
}

int32_t DshDecodeS2F43(DSHMSG *m, TSPOOL_INFO *s)
{
	TSTRE_INFO *st;
	int64_t v;
	int n, i, j;

	memset(s, 0, sizeof *s);
	if (D_InitItemGet(m) < 0 || (n = get_list(m, -1)) < 0 || (s->stre_list = ptrs(n)) == NULL)
		goto bad;
	for (i = 0; i < n; i++) {
		if ((st = s->stre_list[i] = calloc(1, sizeof *st)) == NULL)
			goto bad;
		s->s_count++;
		if (get_list(m, 2) < 0 || get_int(m, &v) < 0 || (st->f_count = get_list(m, -1)) < 0
		    || (st->func_list = calloc((size_t)st->f_count + 1, sizeof(int32_t))) == NULL) {
			st->f_count = 0;
			goto bad;
		}
		st->stream = (int32_t)v;
		for (j = 0; j < st->f_count; j++)
			if (get_int(m, &v) < 0)
				goto bad;
			else
				st->func_list[j] = (int32_t)v;
	}
	return 0;
bad:
	DshFreeTSPOOL_INFO(s);
	return EI_ERROR;
}

/* ---------------------------------------------------------------- S2F45 */

void DshFreeTLIMIT_LIST(TLIMIT_LIST *l)
{
	int i, j;
	TLIMIT_INFO *v;

	if (l == NULL)
		return;
	for (i = 0; i < l->vid_count; i++) {
		if ((v = l->limit_list[i]) == NULL)
			continue;
		for (j = 0; j < v->limit_count; j++)
			if (v->limitid_list[j]) {
				free(v->limitid_list[j]->upperdb);
				free(v->limitid_list[j]->lowerdb);
				free(v->limitid_list[j]);
			}
		free(v->limitid_list);
		free(v);
	}
	free(l->limit_list);
	memset(l, 0, sizeof *l);
}

int32_t DshDecodeS2F45(DSHMSG *m, TLIMIT_LIST *l)
{
	TLIMIT_INFO *v;
	TLIMIT_ID_INFO *id;
	int64_t x;
	int32_t fmt, n2;
	int n, i, j, k;

	memset(l, 0, sizeof *l);
	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || get_int(m, &x) < 0
	    || (n = get_list(m, -1)) < 0 || (l->limit_list = ptrs(n)) == NULL)
		goto bad;
	for (i = 0; i < n; i++) {
		if ((v = l->limit_list[i] = calloc(1, sizeof *v)) == NULL)
			goto bad;
		l->vid_count++;
		if (get_list(m, 2) < 0 || get_int(m, &x) < 0 || (k = get_list(m, -1)) < 0 || (v->limitid_list = ptrs(k)) == NULL)
			goto bad;
		v->vid = (uint32_t)x;
		for (j = 0; j < k; j++) {
			if ((id = v->limitid_list[j] = calloc(1, sizeof *id)) == NULL)
				goto bad;
			v->limit_count++;
			if (get_list(m, 3) < 0 || get_int(m, &x) < 0
			    || get_value(m, &v->format, &v->asize, &id->upperdb) < 0
			    || get_value(m, &fmt, &n2, &id->lowerdb) < 0 || fmt != v->format)
				goto bad;
			id->limit_id = (uint32_t)x;
		}
	}
	return 0;
bad:
	DshFreeTLIMIT_LIST(l);
	return EI_ERROR;
}

/* ---------------------------------------------------------------- S2F49 */

static void free_ercmd_para(TERCMD_PARA *p)
{
	int i;

	if (p == NULL)
		return;
	for (i = 0; i < p->cpx_count; i++) {
		if (p->cpx_list)
			free_ercmd_para(p->cpx_list[i]);
		if (p->cpval)
			free(p->cpval[i]);
	}
	free(p->cpx_list);
	free(p->cpval_fmt);
	free(p->cpval_size);
	free(p->cpval);
	free(p->cpname);
	free(p);
}

/* n values (arrays of n) into p; 0 or -1 */
static int alloc_vals(TERCMD_PARA *p, int n)
{
	p->cpval_fmt = calloc((size_t)n + 1, sizeof(int32_t));
	p->cpval_size = calloc((size_t)n + 1, sizeof(int32_t));
	p->cpval = ptrs(n);
	return (p->cpval_fmt && p->cpval_size && p->cpval) ? 0 : -1;
}

/* CPNAME CEPVAL; sub: a CEPVAL of a {CPNAME CEPVAL} list, which must be one value */
static TERCMD_PARA *get_ercmd_para(DSHMSG *m, int sub)
{
	TERCMD_PARA *p = calloc(1, sizeof *p);
	int n, i;

	if (p == NULL || get_list(m, 2) < 0 || (p->cpname = get_text(m, NULL)) == NULL)
		goto bad;
	if (m->next != ICODE_L) {
		if (alloc_vals(p, 1) < 0 || get_value(m, &p->cpval_fmt[0], &p->cpval_size[0], &p->cpval[0]) < 0)
			goto bad;
		p->cpx_count = 1;
		return p;
	}
	if (sub || (n = get_list(m, -1)) < 0)
		goto bad;
	if (n > 0 && m->next == ICODE_L) {
		if ((p->cpx_list = ptrs(n)) == NULL)
			goto bad;
		for (i = 0; i < n; i++, p->cpx_count++)
			if ((p->cpx_list[i] = get_ercmd_para(m, 1)) == NULL)
				goto bad;
		return p;
	}
	if (alloc_vals(p, n) < 0)
		goto bad;
	for (i = 0; i < n; i++, p->cpx_count++)
		if (m->next == ICODE_L || get_value(m, &p->cpval_fmt[i], &p->cpval_size[i], &p->cpval[i]) < 0)
			goto bad;
	return p;
bad:
	free_ercmd_para(p);
	return NULL;
}

void DshFreeTERCMD_INFO(TERCMD_INFO *r)
{
	int i;

	if (r == NULL)
		return;
	for (i = 0; i < r->cp_count; i++)
		free_ercmd_para(r->cp_list[i]);
	free(r->cp_list);
	free(r->objspec);
	free(r->rcmd);
	memset(r, 0, sizeof *r);
}

int32_t DshDecodeS2F49(DSHMSG *m, TERCMD_INFO *r)
{
	int64_t dataid;
	int n, i;

	memset(r, 0, sizeof *r);
	if (D_InitItemGet(m) < 0 || get_list(m, 4) < 0 || get_int(m, &dataid) < 0
	    || (r->objspec = get_text(m, NULL)) == NULL || (r->rcmd = get_text(m, NULL)) == NULL
	    || (n = get_list(m, -1)) < 0 || (r->cp_list = ptrs(n)) == NULL)
		goto bad;
	for (i = 0; i < n; i++, r->cp_count++)
		if ((r->cp_list[i] = get_ercmd_para(m, 0)) == NULL)
			goto bad;
	return 0;
bad:
	DshFreeTERCMD_INFO(r);
	return EI_ERROR;
}

/* ---------------------------------------------------------------- S6F11 */

/* a V (the engine knows no report, so vid = 0) */
#define free_v(v)	free_node(v, offsetof(TV_CONTENT, format), NULL)
#define get_v(m)	((TV_CONTENT *)get_node(m, sizeof(TV_CONTENT), offsetof(TV_CONTENT, format)))

void DshFreeTCE_CONTENT(TCE_CONTENT *c)
{
	int i, j;
	TRP_CONTENT *r;

	if (c == NULL)
		return;
	for (i = 0; i < c->rp_count; i++) {
		if ((r = c->rp_list[i]) == NULL)
			continue;
		for (j = 0; j < r->v_count; j++)
			free_v(r->v_list[j]);
		free(r->v_list);
		free(r);
	}
	free(c->rp_list);
	memset(c, 0, sizeof *c);
}

int32_t DshDecodeS6F11(DSHMSG *m, TCE_CONTENT *c)
{
	TRP_CONTENT *r;
	int64_t x;
	int n, k, i, j;

	memset(c, 0, sizeof *c);
	if (m->function != 11 || D_InitItemGet(m) < 0 || get_list(m, 3) < 0 || get_int(m, &x) < 0
	    || get_int(m, &x) < 0 || (n = get_list(m, -1)) < 0 || (c->rp_list = ptrs(n)) == NULL)
		goto bad;
	c->ceid = (uint32_t)x;
	for (i = 0; i < n; i++) {
		if ((r = c->rp_list[i] = calloc(1, sizeof *r)) == NULL)
			goto bad;
		c->rp_count++;
		if (get_list(m, 2) < 0 || get_int(m, &x) < 0 || (k = get_list(m, -1)) < 0 || (r->v_list = ptrs(k)) == NULL)
			goto bad;
		r->rpid = (uint32_t)x;
		for (j = 0; j < k; j++, r->v_count++) {
			if ((r->v_list[j] = get_v(m)) == NULL)
				goto bad;
			r->v_list[j]->vid = eng_rp_vid(r->rpid, j);	/* the values come in the report's VID order */
		}
	}
	return 0;
bad:
	DshFreeTCE_CONTENT(c);
	return EI_ERROR;
}

/* ---------------------------------------------------------------- S10F1, S10F5 */

/* text: the caller's buffer of 1024 bytes (DshTermMsg) */
int32_t DshDecodeS10F1(DSHMSG *m, int32_t *tid, char *text)
{
	int64_t t;
	char *s = NULL;

	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || get_int(m, &t) < 0 || (s = get_text(m, NULL)) == NULL)
		return EI_ERROR;
	*tid = (int32_t)t;
	snprintf(text, 1024, "%s", s);
	free(s);
	return 0;
}

void DshFreeTTERMTEXT_INFO(TTERMTEXT_INFO *t)
{
	int i;

	if (t == NULL)
		return;
	for (i = 0; i < t->text_count; i++)
		free(t->text_list[i]);
	free(t->text_list);
	memset(t, 0, sizeof *t);
}

int32_t DshDecodeS10F5(DSHMSG *m, TTERMTEXT_INFO *t)
{
	int64_t tid;
	int n, i;

	memset(t, 0, sizeof *t);
	if (D_InitItemGet(m) < 0 || get_list(m, 2) < 0 || get_int(m, &tid) < 0
	    || (n = get_list(m, -1)) < 0 || (t->text_list = ptrs(n)) == NULL)
		goto bad;
	t->tid = (int32_t)tid;
	for (i = 0; i < n; i++, t->text_count++)
		if ((t->text_list[i] = get_text(m, NULL)) == NULL)
			goto bad;
	return 0;
bad:
	DshFreeTTERMTEXT_INFO(t);
	return EI_ERROR;
}
