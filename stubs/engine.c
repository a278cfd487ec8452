/*
 * engine.c - STAND-IN for the engine maker's MonEngDll.dll (Eng* API, Dsh* helpers) and for the
 * HSMS link of its dshdr2.dll. NOT the real DSH engine: it does only what Eng4Monitor and
 * its library call, for real: an HSMS-SS link (SEMI E37.1) over TCP, the queue of received
 * messages whose stream/function was registered (read by DshEngine's poll thread), and the
 * status variables of equip_mon.cnf.
 *
 * comm_mon.def (EngStart's comm_file) - plain "KEY=VALUE" lines, '#' starts a comment:
 *     ADDRESS=127.0.0.1    IPv4 address: the one to listen on (PASSIVE) or to connect to (ACTIVE)
 *     PORT=5000            TCP port
 *     MODE=PASSIVE         PASSIVE: wait for the peer's connect and select.req;
 *                          ACTIVE: connect (again every T5 = 10 s) and send select.req
 *     DEVICE_ID=0          HSMS session id of the data messages (0..32767)
 * equip_mon.cnf (EngStart's sysconf) - the equipment's variables, '#' starts a comment:
 *     SV=<svid>,<format>,<name>     format: L A J B BOOLEAN I1 I2 I4 I8 U1 U2 U4 U8 F4 F8
 *     EC=<ecid>,<format>,<name>     equipment constants, same form
 *     DV=<dvid>,<format>,<name>     data values, same form
 *     <id>,L,<name>,<vid> <vid>...  a variable of format L may name its element variables
 *                                   (Eng{Get}{V,Sv,Ec,Dv}ListVid)
 *     CE=<ceid>,<name>              collection events (enabled at the start, no report linked)
 *     RP=<rpid>,<name>              reports known by name (no variable linked at the start)
 *     AL=<alid>,<alcd>,<name>,<altx>  alarms (alcd: category 0..127; enabled at the start)
 * Eng{Get,Set}{Sv,Ec,Dv}* read and set the variables (values start at 0 / empty); Eng{Sv,Ec,Dv}List
 * give their ids and names in ascending id order. Reports and links change as the engine is told
 * (EngSetRpVLink: a report not in the file is made by its first link and dropped, with its CE
 * links, when its list is emptied; EngSetCeRpLink, EngSetCeEnabled, EngSetAlEnabled);
 * EngGet{Ce,Rp,Al}{Info,Count,List} read them, in ascending id order.
 * A '\' in a path handed to EngStart is read as '/'.
 *
 * The link is the driver's device number 1 (EngGetHSMS_DEVICE, D_CheckReady, D_SendRequest).
 * HSMS: select.req/rsp, linktest.req/rsp, separate.req, reject.req (unsupported SType or
 * PType, data before select), data messages of stream 0..127 (+ W-bit) and function 0..255.
 * T3 = 45 s (reply), T5 = 10 s (connect separation), T8 = 5 s (inside a message).
 * A received primary whose stream/function is registered (EngRegSecsMsg) goes to the queue
 * (EngCheckMsgQueueList, EngGetSecsMsgReq) with a TrID; D_SendResponse answers it. Any other
 * primary with the W-bit gets the SxF0 abort. A reply to D_SendRequest ends its transaction.
 * Engine log lines go to the window given by EngSetLogHandle (SendMessage, wParam = text).
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <ctype.h>
#include <errno.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>
#include "engstub.h"

#define HSMS_DVNO	1		/* the driver's device number of the HSMS link */
#define T3_SEC		45
#define T5_SEC		10
#define T8_SEC		5
#define MAX_MSG_LEN	(16 * 1024 * 1024)
#define MAX_RESERVED	256
#define ST_NOT_CONNECTED 0
#define ST_NOT_SELECTED	1
#define ST_SELECTED	2

/* TMSG_QUEUE_INFO (eng_cpp.cs) */
typedef struct {
	uint32_t trid;
	DSHMSG *smsg;
	DSHMSG *prmsg;
	void *callback;
} TMSG_QUEUE_INFO;

typedef struct {
	uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

/* TV_INFO (eng_cpp.cs) */
typedef struct {
	uint32_t vid;
	char *name;
	uint8_t format;
	int32_t asize, min_asize, max_asize;
	void *val, *min, *max, *nominal;
	char *units;
	int32_t lmt_state, c_limitid, lmt_dir, limitid_count;
	void *limitid_list;
	int32_t ce_count;
	void *ce_name, *ceid;
	int32_t count;
	void *valx, *capt, *old_min, *old_max;
	SYSTEMTIME tstamp;
} TV_INFO;

typedef struct sv {
	uint32_t svid;
	int kind;		/* VK_SV, VK_EC, VK_DV: the equip_mon.cnf key */
	int format;
	char *name;
	int asize;
	uint8_t *val;		/* asize elements, host byte order */
	int lcount;		/* format L: its element variables */
	uint32_t *lvids;
	struct sv *next;
} SV;

/* a CE, report or alarm: id, name, and its links (CE: RPIDs, report: VIDs) */
typedef struct obj {
	uint32_t id;
	char *name;
	int enabled;		/* CE, alarm */
	int alcd;		/* alarm */
	char *altx;		/* alarm */
	int from_cnf;		/* report of RP= (kept when its list is emptied) */
	int count;
	uint32_t *ids;
	struct obj *next;
} OBJ;

typedef struct trans {
	uint32_t trid, sysbytes;
	int stream;
	int sent;		/* 1: our primary awaiting its reply, 0: a received primary awaiting ours */
	time_t deadline;
	struct trans *next;
} TRANS;

typedef struct qmsg {
	uint32_t trid;
	int stream, function, wbit, length;
	uint8_t *text;
	struct qmsg *next;
} QMSG;

typedef struct lline {
	char *text;
	struct lline *next;
} LLINE;

typedef struct handed {
	DSHMSG *msg;
	struct handed *next;
} HANDED;

static struct {
	pthread_mutex_t lock;		/* everything below but the sockets' writes */
	pthread_mutex_t send_lock;	/* writes to conn_fd; conn_fd closed only under it */
	pthread_cond_t log_cond;
	int monitor_flag;
	int started, stop;
	/* comm_mon.def */
	struct in_addr addr;
	int port, passive, device_id;
	/* link */
	pthread_t thread;
	int listen_fd, conn_fd, state;
	uint32_t select_sysbytes;
	uint32_t next_sysbytes, next_trid;
	TRANS *trans;
	/* registered messages and the queue */
	int reg_count;
	int reg_list[128 * 256];
	uint8_t reg[128][256];
	int q_max, q_count;
	void *q_event;
	QMSG *q_head, *q_tail;
	HANDED *handed;
	/* equipment */
	SV *svs;
	OBJ *objs[3];		/* OK_CE, OK_RP, OK_AL */
	uint32_t reserved_ceid[MAX_RESERVED], reserved_ecid[MAX_RESERVED], reserved_svid[MAX_RESERVED];
	/* log window */
	void *log_hwnd, *log_domain;
	int log_wm, log_running, log_gen, log_count;
	LLINE *log_head, *log_tail;
} eng = {
	.lock = PTHREAD_MUTEX_INITIALIZER,
	.send_lock = PTHREAD_MUTEX_INITIALIZER,
	.log_cond = PTHREAD_COND_INITIALIZER,
	.listen_fd = -1,
	.conn_fd = -1,
	.next_sysbytes = 1,
	.next_trid = 1,
};

/* ---------------------------------------------------------------- log window */

static void *log_thread(void *arg)
{
	int gen = (int)(intptr_t)arg;
	LLINE *l;

	pthread_mutex_lock(&eng.lock);
	while (eng.log_running && gen == eng.log_gen) {
		if ((l = eng.log_head) == NULL) {
			pthread_cond_wait(&eng.log_cond, &eng.lock);
			continue;
		}
		eng.log_head = l->next;
		if (eng.log_head == NULL)
			eng.log_tail = NULL;
		eng.log_count--;
		void *hwnd = eng.log_hwnd, *domain = eng.log_domain;
		int wm = eng.log_wm;
		pthread_mutex_unlock(&eng.lock);
		/* outside the lock: the window's thread may be calling the engine meanwhile */
		winapi_send_message(domain, hwnd, wm, (intptr_t)l->text, 0);
		free(l->text);
		free(l);
		pthread_mutex_lock(&eng.lock);
	}
	pthread_mutex_unlock(&eng.lock);
	return NULL;
}

/* called with eng.lock held */
static void eng_log(const char *fmt, ...)
{
	char buf[512];
	va_list ap;
	LLINE *l;
	pthread_t t;

	if (eng.log_hwnd == NULL || eng.log_count >= 1000)
		return;
	va_start(ap, fmt);
	vsnprintf(buf, sizeof buf - 1, fmt, ap);
	va_end(ap);
	strcat(buf, "\n");
	if ((l = calloc(1, sizeof *l)) == NULL || (l->text = strdup(buf)) == NULL) {
		free(l);
		return;
	}
	if (eng.log_tail)
		eng.log_tail->next = l;
	else
		eng.log_head = l;
	eng.log_tail = l;
	eng.log_count++;
	if (!eng.log_running && pthread_create(&t, NULL, log_thread, (void *)(intptr_t)(eng.log_gen + 1)) == 0) {
		pthread_detach(t);
		eng.log_gen++;
		eng.log_running = 1;
	}
	pthread_cond_broadcast(&eng.log_cond);
}

void EngSetLogHandle(void *handle, int32_t wm)
{
	void *domain = winapi_current_domain();

	pthread_mutex_lock(&eng.lock);
	eng.log_hwnd = handle;
	eng.log_wm = wm;
	eng.log_domain = domain;
	pthread_mutex_unlock(&eng.lock);
}

/* ---------------------------------------------------------------- monitor flag */

void DH_set_monitor_flag(int32_t flag)
{
	eng.monitor_flag = flag;
}

int32_t DH_get_monitor_flag(void)
{
	return eng.monitor_flag;
}

/* >= 0: the monitor's engine is there (this library is it) */
int32_t DH_ck_monitor_flag(void)
{
	return 0;
}

/* ---------------------------------------------------------------- files */

static void unix_path(char *dst, const char *src, size_t n)
{
	snprintf(dst, n, "%s", src ? src : "");
	for (; *dst; dst++)
		if (*dst == '\\')
			*dst = '/';
}

/* next "KEY=VALUE" line of f: trimmed, comments dropped; 0 at the end */
static int next_line(FILE *f, char *line, size_t n, int *lineno, char **key, char **value)
{
	char *p, *e;

	while (fgets(line, (int)n, f)) {
		(*lineno)++;
		if ((p = strchr(line, '#')) != NULL)
			*p = 0;
		for (p = line; isspace((unsigned char)*p); p++)
			;
		for (e = p + strlen(p); e > p && isspace((unsigned char)e[-1]); e--)
			;
		*e = 0;
		if (*p == 0)
			continue;
		*key = p;
		if ((e = strchr(p, '=')) == NULL) {
			*value = NULL;
			return 1;
		}
		*value = e + 1;
		for (*e-- = 0; e >= p && isspace((unsigned char)*e); e--)
			*e = 0;
		while (isspace((unsigned char)**value))
			(*value)++;
		return 1;
	}
	return 0;
}

static int read_comm_def(const char *file, char *err)
{
	char path[1024], line[512], *key, *value, *end;
	int lineno = 0, have_addr = 0, have_port = 0;
	long v;
	FILE *f;

	unix_path(path, file, sizeof path);
	if ((f = fopen(path, "r")) == NULL) {
		snprintf(err, 256, "cannot open comm file %s: %s", path, strerror(errno));
		return -1;
	}
	eng.passive = 1;
	eng.device_id = 0;
	while (next_line(f, line, sizeof line, &lineno, &key, &value)) {
		if (value == NULL || *value == 0)
			goto bad;
		if (strcasecmp(key, "ADDRESS") == 0) {
			if (inet_pton(AF_INET, value, &eng.addr) != 1)
				goto bad;
			have_addr = 1;
		} else if (strcasecmp(key, "PORT") == 0) {
			v = strtol(value, &end, 10);
			if (*end || v < 1 || v > 65535)
				goto bad;
			eng.port = (int)v;
			have_port = 1;
		} else if (strcasecmp(key, "MODE") == 0) {
			if (strcasecmp(value, "PASSIVE") == 0)
				eng.passive = 1;
			else if (strcasecmp(value, "ACTIVE") == 0)
				eng.passive = 0;
			else
				goto bad;
		} else if (strcasecmp(key, "DEVICE_ID") == 0) {
			v = strtol(value, &end, 10);
			if (*end || v < 0 || v > 32767)
				goto bad;
			eng.device_id = (int)v;
		} else
			goto bad;
	}
	fclose(f);
	if (!have_addr || !have_port) {
		snprintf(err, 256, "%s: ADDRESS and PORT are needed", path);
		return -1;
	}
	return 0;
bad:
	fclose(f);
	snprintf(err, 256, "%s line %d: bad line (ADDRESS=, PORT=, MODE=PASSIVE|ACTIVE, DEVICE_ID=)", path, lineno);
	return -1;
}

static const struct { const char *name; int icode; } formats[] = {
	{ "L", ICODE_L }, { "A", ICODE_A }, { "J", ICODE_J }, { "B", ICODE_B }, { "BOOLEAN", ICODE_BOOLEAN },
	{ "I1", ICODE_I1 }, { "I2", ICODE_I2 }, { "I4", ICODE_I4 }, { "I8", ICODE_I8 },
	{ "U1", ICODE_U1 }, { "U2", ICODE_U2 }, { "U4", ICODE_U4 }, { "U8", ICODE_U8 },
	{ "F4", ICODE_F4 }, { "F8", ICODE_F8 },
};

enum { VK_SV, VK_EC, VK_DV };
static const char *var_keys[3] = { "SV", "EC", "DV" };
enum { OK_CE, OK_RP, OK_AL };
static const char *obj_keys[3] = { "CE", "RP", "AL" };

static void free_obj(OBJ *o)
{
	free(o->name);
	free(o->altx);
	free(o->ids);
	free(o);
}

static void free_svs(void)
{
	SV *s;
	OBJ *o;
	int k;

	while ((s = eng.svs) != NULL) {
		eng.svs = s->next;
		free(s->name);
		free(s->val);
		free(s->lvids);
		free(s);
	}
	for (k = 0; k < 3; k++)
		while ((o = eng.objs[k]) != NULL) {
			eng.objs[k] = o->next;
			free_obj(o);
		}
}

/* "<id>,<name>" (CE, RP) or "<alid>,<alcd>,<name>,<altx>" (AL) */
static int read_obj_line(int kind, char *value)
{
	char *name, *end, *altx = NULL;
	unsigned long id, alcd = 0;
	OBJ *o;

	if ((name = strchr(value, ',')) == NULL)
		return -1;
	*name++ = 0;
	id = strtoul(value, &end, 10);
	if (*end || end == value || id > 0xFFFFFFFFul)
		return -1;
	if (kind == OK_AL) {
		alcd = strtoul(name, &end, 10);
		if (*end != ',' || end == name || alcd > 127 || (altx = strchr(end + 1, ',')) == NULL)
			return -1;
		name = end + 1;
		*altx++ = 0;
	}
	if (*name == 0 || (o = calloc(1, sizeof *o)) == NULL)
		return -1;
	o->id = (uint32_t)id;
	o->name = strdup(name);
	o->altx = strdup(altx ? altx : "");
	o->alcd = (int)alcd;
	o->enabled = 1;
	o->from_cnf = 1;
	o->next = eng.objs[kind];
	eng.objs[kind] = o;
	return 0;
}

/* "<vid> <vid>..." of a variable of format L */
static int read_lvids(SV *s, char *p)
{
	char *end;
	unsigned long v;

	for (;;) {
		while (isspace((unsigned char)*p))
			p++;
		if (*p == 0)
			return 0;
		v = strtoul(p, &end, 10);
		if (end == p || v > 0xFFFFFFFFul || (*end && !isspace((unsigned char)*end)))
			return -1;
		if ((s->lvids = realloc(s->lvids, sizeof *s->lvids * (size_t)(s->lcount + 1))) == NULL)
			return -1;
		s->lvids[s->lcount++] = (uint32_t)v;
		p = end;
	}
}

static int read_equip_cnf(const char *file, char *err)
{
	char path[1024], line[512], *key, *value, *fmt, *name, *end, *lv;
	int lineno = 0, format, kind;
	unsigned long id;
	size_t i;
	SV *s;
	FILE *f;

	unix_path(path, file, sizeof path);
	if ((f = fopen(path, "r")) == NULL) {
		snprintf(err, 256, "cannot open equipment file %s: %s", path, strerror(errno));
		return -1;
	}
	while (next_line(f, line, sizeof line, &lineno, &key, &value)) {
		for (kind = 0; kind < 3 && strcasecmp(key, obj_keys[kind]) != 0; kind++)
			;
		if (kind < 3) {
			if (value == NULL || read_obj_line(kind, value) < 0)
				goto bad;
			continue;
		}
		for (kind = 0; kind < 3 && strcasecmp(key, var_keys[kind]) != 0; kind++)
			;
		if (kind == 3 || value == NULL)
			goto bad;
		if ((fmt = strchr(value, ',')) == NULL || (name = strchr(fmt + 1, ',')) == NULL)
			goto bad;
		*fmt++ = 0;
		*name++ = 0;
		id = strtoul(value, &end, 10);
		if (*end || end == value || id > 0xFFFFFFFFul)
			goto bad;
		for (i = 0, format = -1; i < sizeof formats / sizeof formats[0]; i++)
			if (strcasecmp(fmt, formats[i].name) == 0)
				format = formats[i].icode;
		if ((lv = format == ICODE_L ? strchr(name, ',') : NULL) != NULL)
			*lv++ = 0;
		if (format < 0 || *name == 0)
			goto bad;
		if ((s = calloc(1, sizeof *s)) == NULL || (s->name = strdup(name)) == NULL) {
			free(s);
			goto bad;
		}
		s->svid = (uint32_t)id;
		s->kind = kind;
		s->format = format;
		s->asize = (format == ICODE_A || format == ICODE_J || format == ICODE_L) ? 0 : 1;
		s->val = calloc((size_t)(s->asize ? secs2_elem_size(format) : 0) + 1, 1);	/* 0 */
		s->next = eng.svs;
		eng.svs = s;
		if (lv != NULL && read_lvids(s, lv) < 0)
			goto bad;
	}
	fclose(f);
	return 0;
bad:
	fclose(f);
	snprintf(err, 256, "%s line %d: bad line (SV|EC|DV=<id>,<format>,<name>, CE|RP=<id>,<name>, AL=<alid>,<alcd>,<name>,<altx>)", path, lineno);
	return -1;
}

/* ---------------------------------------------------------------- HSMS */

static uint32_t new_trid(void)
{
	uint32_t t = eng.next_trid++;

	if (eng.next_trid == 0)
		eng.next_trid = 1;
	return t;
}

static TRANS *add_trans(uint32_t sysbytes, int stream, int sent)
{
	TRANS *t = calloc(1, sizeof *t);

	if (t == NULL)
		return NULL;
	t->trid = new_trid();
	t->sysbytes = sysbytes;
	t->stream = stream;
	t->sent = sent;
	t->deadline = time(NULL) + T3_SEC;
	t->next = eng.trans;
	eng.trans = t;
	return t;
}

/* unlinks and returns the transaction matching trid (or sysbytes/stream of a sent one) */
static TRANS *take_trans(int by_trid, uint32_t key, int stream)
{
	TRANS **pp, *t;

	for (pp = &eng.trans; (t = *pp) != NULL; pp = &t->next)
		if (by_trid ? t->trid == key : (t->sent && t->sysbytes == key && t->stream == stream)) {
			*pp = t->next;
			return t;
		}
	return NULL;
}

static void drop_trans(int expired_only)
{
	TRANS **pp = &eng.trans, *t;
	time_t now = time(NULL);

	while ((t = *pp) != NULL) {
		if (!expired_only || now >= t->deadline) {
			if (expired_only && t->sent)
				eng_log("HSMS: T3 timeout, no reply to S%dF* (TrID %u)", t->stream, t->trid);
			*pp = t->next;
			free(t);
		} else
			pp = &t->next;
	}
}

static int write_all(int fd, const uint8_t *p, size_t n)
{
	ssize_t w;

	while (n > 0) {
		w = send(fd, p, n, MSG_NOSIGNAL);
		if (w < 0 && errno == EINTR)
			continue;
		if (w <= 0)
			return -1;
		p += w;
		n -= (size_t)w;
	}
	return 0;
}

/* one HSMS message; data messages only while selected (need_selected) */
static int hsms_send(int need_selected, uint16_t session, uint8_t b2, uint8_t b3, uint8_t stype,
		     uint32_t sysbytes, const uint8_t *text, int length)
{
	uint8_t h[14];
	uint32_t n = 10u + (uint32_t)length;
	int fd, r = -1;

	h[0] = n >> 24; h[1] = n >> 16; h[2] = n >> 8; h[3] = n;
	h[4] = session >> 8; h[5] = session; h[6] = b2; h[7] = b3; h[8] = 0; h[9] = stype;
	h[10] = sysbytes >> 24; h[11] = sysbytes >> 16; h[12] = sysbytes >> 8; h[13] = sysbytes;
	pthread_mutex_lock(&eng.send_lock);
	pthread_mutex_lock(&eng.lock);
	fd = eng.conn_fd;
	if (need_selected && eng.state != ST_SELECTED)
		fd = -1;
	pthread_mutex_unlock(&eng.lock);
	if (fd >= 0 && write_all(fd, h, sizeof h) == 0 && (length == 0 || write_all(fd, text, (size_t)length) == 0))
		r = 0;
	pthread_mutex_unlock(&eng.send_lock);
	return r;
}

static void close_conn(const char *why)
{
	int fd;

	pthread_mutex_lock(&eng.send_lock);
	pthread_mutex_lock(&eng.lock);
	fd = eng.conn_fd;
	eng.conn_fd = -1;
	eng.state = ST_NOT_CONNECTED;
	drop_trans(0);
	if (fd >= 0)
		eng_log("HSMS: not connected (%s)", why);
	pthread_mutex_unlock(&eng.lock);
	if (fd >= 0)
		close(fd);
	pthread_mutex_unlock(&eng.send_lock);
}

static void set_state(int state, const char *what)
{
	pthread_mutex_lock(&eng.lock);
	eng.state = state;
	eng_log("HSMS: %s", what);
	pthread_mutex_unlock(&eng.lock);
}

static uint32_t new_sysbytes(void)
{
	uint32_t s;

	pthread_mutex_lock(&eng.lock);
	s = eng.next_sysbytes++;
	if (eng.next_sysbytes == 0)
		eng.next_sysbytes = 1;
	pthread_mutex_unlock(&eng.lock);
	return s;
}

/* reads n bytes; T8 between the parts of one message */
static int read_all(int fd, uint8_t *p, size_t n)
{
	struct pollfd pf = { .fd = fd, .events = POLLIN };
	ssize_t r;

	while (n > 0) {
		if (poll(&pf, 1, T8_SEC * 1000) <= 0)
			return -1;
		r = recv(fd, p, n, 0);
		if (r < 0 && errno == EINTR)
			continue;
		if (r <= 0)
			return -1;
		p += r;
		n -= (size_t)r;
	}
	return 0;
}

static void data_message(uint8_t b2, uint8_t b3, uint32_t sysbytes, uint8_t *text, int length)
{
	int s = b2 & 0x7f, w = b2 >> 7, f = b3, abort = 0;
	TRANS *t;
	QMSG *q;

	pthread_mutex_lock(&eng.lock);
	if (!w && f % 2 == 0 && (t = take_trans(0, sysbytes, s)) != NULL) {	/* the reply to our primary (even function) */
		eng_log("HSMS: received S%dF%d, reply of TrID %u", s, f, t->trid);
		free(t);
	} else if (!eng.reg[s][f]) {
		eng_log("HSMS: received S%dF%d%s, not registered", s, f, w ? " W" : "");
		abort = w;
	} else if (eng.q_count >= eng.q_max || (q = calloc(1, sizeof *q)) == NULL) {
		eng_log("HSMS: received S%dF%d%s, queue full (%d)", s, f, w ? " W" : "", eng.q_max);
		abort = w;
	} else {
		t = w ? add_trans(sysbytes, s, 0) : NULL;
		q->trid = t ? t->trid : new_trid();
		q->stream = s;
		q->function = f;
		q->wbit = w;
		q->length = length;
		q->text = text;
		text = NULL;
		if (eng.q_tail)
			eng.q_tail->next = q;
		else
			eng.q_head = q;
		eng.q_tail = q;
		eng.q_count++;
		if (eng.q_event)
			SetEvent(eng.q_event);
	}
	pthread_mutex_unlock(&eng.lock);
	free(text);
	if (abort)	/* SxF0: nobody here answers it */
		hsms_send(1, (uint16_t)eng.device_id, (uint8_t)s, 0, 0, sysbytes, NULL, 0);
}

static void reject(const uint8_t *h, uint8_t what, uint8_t reason)
{
	hsms_send(0, (uint16_t)(h[0] << 8 | h[1]), what, reason, 7,
		  (uint32_t)h[6] << 24 | (uint32_t)h[7] << 16 | (uint32_t)h[8] << 8 | h[9], NULL, 0);
}

/* one message from the peer; 0 to go on, -1 to close the connection */
static int receive_message(int fd)
{
	uint8_t lb[4], h[10], *text = NULL;
	uint32_t n, sysbytes;
	int state;

	if (read_all(fd, lb, 4) < 0)
		return -1;
	n = (uint32_t)lb[0] << 24 | (uint32_t)lb[1] << 16 | (uint32_t)lb[2] << 8 | lb[3];
	if (n < 10 || n > MAX_MSG_LEN || read_all(fd, h, 10) < 0)
		return -1;
	if (n > 10 && ((text = malloc(n - 10)) == NULL || read_all(fd, text, n - 10) < 0)) {
		free(text);
		return -1;
	}
	sysbytes = (uint32_t)h[6] << 24 | (uint32_t)h[7] << 16 | (uint32_t)h[8] << 8 | h[9];
	pthread_mutex_lock(&eng.lock);
	state = eng.state;
	pthread_mutex_unlock(&eng.lock);
	if (h[4] != 0) {
		reject(h, h[4], 2);			/* PType not supported */
		free(text);
		return 0;
	}
	switch (h[5]) {
	case 0:						/* data message */
		if (state != ST_SELECTED) {
			reject(h, 0, 4);		/* entity not selected */
			break;
		}
		data_message(h[2], h[3], sysbytes, text, (int)(n - 10));
		return 0;
	case 1:						/* select.req */
		hsms_send(0, 0xFFFF, 0, state == ST_SELECTED ? 1 : 0, 2, sysbytes, NULL, 0);
		if (state != ST_SELECTED)
			set_state(ST_SELECTED, "selected");
		break;
	case 2:						/* select.rsp */
		if (state == ST_NOT_SELECTED && sysbytes == eng.select_sysbytes) {
			if (h[3] != 0) {
				free(text);
				return -1;
			}
			set_state(ST_SELECTED, "selected");
		} else
			reject(h, 2, 3);		/* transaction not open */
		break;
	case 5:						/* linktest.req */
		hsms_send(0, 0xFFFF, 0, 0, 6, sysbytes, NULL, 0);
		break;
	case 7:						/* reject.req */
		pthread_mutex_lock(&eng.lock);
		eng_log("HSMS: reject.req from the peer (SType %d, reason %d)", h[2], h[3]);
		pthread_mutex_unlock(&eng.lock);
		break;
	case 9:						/* separate.req */
		free(text);
		return -1;
	default:					/* deselect, linktest.rsp...: not in HSMS-SS here */
		reject(h, h[5], 1);
		break;
	}
	free(text);
	return 0;
}

static int stopping(void)
{
	int s;

	pthread_mutex_lock(&eng.lock);
	s = eng.stop;
	drop_trans(1);
	pthread_mutex_unlock(&eng.lock);
	return s;
}

static int connect_peer(void)
{
	struct sockaddr_in sa = { .sin_family = AF_INET, .sin_port = htons((uint16_t)eng.port), .sin_addr = eng.addr };
	int fd = socket(AF_INET, SOCK_STREAM | SOCK_CLOEXEC, 0);

	if (fd >= 0 && connect(fd, (struct sockaddr *)&sa, sizeof sa) == 0)
		return fd;
	if (fd >= 0)
		close(fd);
	return -1;
}

static void *comm_thread(void *arg)
{
	struct pollfd pf;
	int fd, one = 1, i;
	char who[64];

	(void)arg;
	while (!stopping()) {
		if (eng.conn_fd < 0) {
			if (eng.passive) {
				pf.fd = eng.listen_fd;
				pf.events = POLLIN;
				if (poll(&pf, 1, 200) <= 0 || (fd = accept4(eng.listen_fd, NULL, NULL, SOCK_CLOEXEC)) < 0)
					continue;
			} else if ((fd = connect_peer()) < 0) {
				for (i = 0; i < T5_SEC * 5 && !stopping(); i++)
					usleep(200000);
				continue;
			}
			setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof one);
			inet_ntop(AF_INET, &eng.addr, who, sizeof who);
			pthread_mutex_lock(&eng.lock);
			eng.conn_fd = fd;
			eng.state = ST_NOT_SELECTED;
			eng_log("HSMS: connected (%s %s:%d)", eng.passive ? "passive" : "active", who, eng.port);
			pthread_mutex_unlock(&eng.lock);
			if (!eng.passive) {
				eng.select_sysbytes = new_sysbytes();
				if (hsms_send(0, 0xFFFF, 0, 0, 1, eng.select_sysbytes, NULL, 0) < 0)
					close_conn("select.req not sent");
			}
			continue;
		}
		pf.fd = eng.conn_fd;
		pf.events = POLLIN;
		if (poll(&pf, 1, 200) <= 0)
			continue;
		if (receive_message(eng.conn_fd) < 0) {
			close_conn("separated or connection lost");
			if (!eng.passive)		/* T5 before connecting again */
				for (i = 0; i < T5_SEC * 5 && !stopping(); i++)
					usleep(200000);
		}
	}
	if (eng.conn_fd >= 0) {
		hsms_send(0, 0xFFFF, 0, 0, 9, new_sysbytes(), NULL, 0);	/* separate.req */
		close_conn("engine stopped");
	}
	return NULL;
}

/* ---------------------------------------------------------------- start / stop */

static void clear_queue(void)
{
	QMSG *q;

	while ((q = eng.q_head) != NULL) {
		eng.q_head = q->next;
		free(q->text);
		free(q);
	}
	eng.q_tail = NULL;
	eng.q_count = 0;
}

int32_t EngStart(const char *comm_file, const char *sysconf, int32_t restore_bkup, char *err_str)
{
	char err[256] = "";
	struct sockaddr_in sa;
	int one = 1, fd = -1;

	pthread_mutex_lock(&eng.lock);
	if (eng.started) {
		pthread_mutex_unlock(&eng.lock);
		if (err_str != NULL)
			snprintf(err_str, 256, "the engine has already been started");
		return -1;
	}
	if (restore_bkup != 0)
		snprintf(err, sizeof err, "restore from backup: the stand-in engine keeps no backup");
	else if (read_comm_def(comm_file, err) == 0 && read_equip_cnf(sysconf, err) == 0 && eng.passive) {
		memset(&sa, 0, sizeof sa);
		sa.sin_family = AF_INET;
		sa.sin_port = htons((uint16_t)eng.port);
		sa.sin_addr = eng.addr;
		fd = socket(AF_INET, SOCK_STREAM | SOCK_CLOEXEC, 0);
		if (fd < 0 || setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one) < 0 ||
		    bind(fd, (struct sockaddr *)&sa, sizeof sa) < 0 || listen(fd, 1) < 0) {
			snprintf(err, sizeof err, "HSMS port %d: %s", eng.port, strerror(errno));
			if (fd >= 0)
				close(fd);
			fd = -1;
		}
	}
	if (err[0] == 0) {
		eng.listen_fd = fd;
		eng.conn_fd = -1;
		eng.state = ST_NOT_CONNECTED;
		eng.stop = 0;
		if (pthread_create(&eng.thread, NULL, comm_thread, NULL) != 0) {
			snprintf(err, sizeof err, "cannot start the HSMS thread");
			if (fd >= 0)
				close(fd);
			eng.listen_fd = -1;
		}
	}
	if (err[0] != 0) {
		free_svs();
		pthread_mutex_unlock(&eng.lock);
		if (err_str != NULL)
			snprintf(err_str, 256, "%s", err);
		return -1;
	}
	eng.started = 1;
	eng_log("engine started: HSMS %s, port %d, device id %d", eng.passive ? "passive" : "active",
		eng.port, eng.device_id);
	pthread_mutex_unlock(&eng.lock);
	if (err_str != NULL)
		err_str[0] = 0;
	return 0;
}

int32_t EngStop(void)
{
	LLINE *l;

	pthread_mutex_lock(&eng.lock);
	if (!eng.started) {
		pthread_mutex_unlock(&eng.lock);
		return -1;
	}
	eng.stop = 1;
	pthread_mutex_unlock(&eng.lock);
	pthread_join(eng.thread, NULL);
	pthread_mutex_lock(&eng.lock);
	if (eng.listen_fd >= 0)
		close(eng.listen_fd);
	eng.listen_fd = -1;
	eng.started = 0;
	clear_queue();
	memset(eng.reg, 0, sizeof eng.reg);
	eng.reg_count = 0;
	eng.q_max = 0;
	eng.q_event = NULL;
	free_svs();
	memset(eng.reserved_ceid, 0, sizeof eng.reserved_ceid);
	memset(eng.reserved_ecid, 0, sizeof eng.reserved_ecid);
	memset(eng.reserved_svid, 0, sizeof eng.reserved_svid);
	eng.log_running = 0;		/* the log thread ends after the line it may be delivering */
	while ((l = eng.log_head) != NULL) {
		eng.log_head = l->next;
		free(l->text);
		free(l);
	}
	eng.log_tail = NULL;
	eng.log_count = 0;
	pthread_cond_broadcast(&eng.log_cond);
	pthread_mutex_unlock(&eng.lock);
	return 0;
}

int32_t EngGetHSMS_DEVICE(void)
{
	return eng.started ? HSMS_DVNO : EI_DEVICE_NOT_OPENED;
}

/* ---------------------------------------------------------------- reserved ids */

static int set_reserved(uint32_t *tab, int index, uint32_t id)
{
	if (index < 0 || index >= MAX_RESERVED)
		return -1;
	pthread_mutex_lock(&eng.lock);
	tab[index] = id;
	pthread_mutex_unlock(&eng.lock);
	return 0;
}

int EngSetReservedCeid(int index, uint32_t ceid) { return set_reserved(eng.reserved_ceid, index, ceid); }
int EngSetReservedEcid(int index, uint32_t ecid) { return set_reserved(eng.reserved_ecid, index, ecid); }
int EngSetReservedSvid(int index, uint32_t svid) { return set_reserved(eng.reserved_svid, index, svid); }

/* ---------------------------------------------------------------- status variables */

static SV *find_var(int kind, uint32_t id)
{
	SV *s;

	for (s = eng.svs; s != NULL && (s->svid != id || s->kind != kind); s = s->next)
		;
	return s;
}

static int get_var_info(int kind, uint32_t svid, TV_INFO *info)
{
	SV *s;
	int es, r = -1;

	pthread_mutex_lock(&eng.lock);
	if ((s = find_var(kind, svid)) != NULL && info != NULL) {
		es = secs2_elem_size(s->format);
		memset(info, 0, sizeof *info);
		info->vid = s->svid;
		info->name = strdup(s->name);
		info->format = (uint8_t)s->format;
		info->asize = s->asize;
		info->min_asize = 0;
		info->max_asize = s->asize > 1 ? s->asize : 1;
		info->val = calloc((size_t)(s->asize * es) + 1, 1);
		if (info->val)
			memcpy(info->val, s->val, (size_t)(s->asize * es));
		info->units = strdup("");
		r = 0;
	}
	pthread_mutex_unlock(&eng.lock);
	return r;
}

/* DshStartPerformanceTimer / DshStopPerformanceTimer: milliseconds between the two, per index */
static struct timespec perf_start[16];

void DshStartPerformanceTimer(int32_t index)
{
	if (index >= 0 && index < 16)
		clock_gettime(CLOCK_MONOTONIC, &perf_start[index]);
}

float DshStopPerformanceTimer(int32_t index)
{
	struct timespec now;

	if (index < 0 || index >= 16)
		return 0;
	clock_gettime(CLOCK_MONOTONIC, &now);
	return (float)((now.tv_sec - perf_start[index].tv_sec) * 1000.0 + (now.tv_nsec - perf_start[index].tv_nsec) / 1e6);
}

void DshFreeTV_INFO(TV_INFO *info)
{
	if (info == NULL)
		return;
	free(info->name);
	free(info->val);
	free(info->min);
	free(info->max);
	free(info->nominal);
	free(info->units);
	info->name = info->units = NULL;
	info->val = info->min = info->max = info->nominal = NULL;
}

/* val: arraysize elements of the variable's format, host byte order (a text: its characters) */
static int set_var_val(int kind, uint32_t svid, const void *val, int arraysize)
{
	SV *s;
	uint8_t *v;
	int es, r = -1;

	pthread_mutex_lock(&eng.lock);
	if ((s = find_var(kind, svid)) != NULL && arraysize >= 0 && (val != NULL || arraysize == 0) && s->format != ICODE_L) {
		es = secs2_elem_size(s->format);
		if ((v = calloc((size_t)(arraysize * es) + 1, 1)) != NULL) {
			if (arraysize > 0)
				memcpy(v, val, (size_t)(arraysize * es));
			free(s->val);
			s->val = v;
			s->asize = arraysize;
			r = 0;
		}
	}
	pthread_mutex_unlock(&eng.lock);
	return r;
}

static int var_count_locked(int kind)
{
	SV *s;
	int n = 0;

	for (s = eng.svs; s != NULL; s = s->next)
		n += s->kind == kind;
	return n;
}

static int var_count(int kind)
{
	int n;

	pthread_mutex_lock(&eng.lock);
	n = var_count_locked(kind);
	pthread_mutex_unlock(&eng.lock);
	return n;
}

/* TBIN_DLIST (eng_cpp.cs): count, id_list (int32[]), name_list (char *[]); DshFreeTBIN_DLIST frees it */
typedef struct { int32_t count; int32_t *id_list; char **name_list; } TBIN_DLIST;

/* adds id and a copy of name to l (room made by the caller), in ascending id order */
static void dlist_add(TBIN_DLIST *l, uint32_t id, const char *name)
{
	int i, j;

	for (i = l->count; i > 0 && (uint32_t)l->id_list[i - 1] > id; i--)
		;
	for (j = l->count; j > i; j--) {
		l->id_list[j] = l->id_list[j - 1];
		l->name_list[j] = l->name_list[j - 1];
	}
	l->id_list[i] = (int32_t)id;
	l->name_list[i] = strdup(name);
	l->count++;
}

static TBIN_DLIST *dlist_new(int n)
{
	TBIN_DLIST *l = calloc(1, sizeof *l);

	if (l == NULL)
		return NULL;
	l->id_list = calloc((size_t)n + 1, sizeof *l->id_list);
	l->name_list = calloc((size_t)n + 1, sizeof *l->name_list);
	if (l->id_list == NULL || l->name_list == NULL) {
		free(l->id_list);
		free(l->name_list);
		free(l);
		return NULL;
	}
	return l;
}

static int var_list(int kind, TBIN_DLIST **list)
{
	TBIN_DLIST *l;
	SV *s;

	if (list == NULL)
		return -1;
	pthread_mutex_lock(&eng.lock);
	if ((l = dlist_new(var_count_locked(kind))) != NULL)
		for (s = eng.svs; s != NULL; s = s->next)
			if (s->kind == kind)
				dlist_add(l, s->svid, s->name);
	pthread_mutex_unlock(&eng.lock);
	*list = l;
	return l ? 0 : -1;
}

void DshFreeTBIN_DLIST(TBIN_DLIST *l)
{
	int i;

	if (l == NULL)
		return;
	for (i = 0; i < l->count; i++)
		free(l->name_list[i]);
	free(l->id_list);
	free(l->name_list);
	free(l);
}

int EngGetSvInfo(uint32_t id, TV_INFO *info) { return get_var_info(VK_SV, id, info); }
int EngGetEcInfo(uint32_t id, TV_INFO *info) { return get_var_info(VK_EC, id, info); }
int EngGetDvInfo(uint32_t id, TV_INFO *info) { return get_var_info(VK_DV, id, info); }

/* A VID is an SV, DV or EC of equip_mon.cnf. */
int EngGetVInfo(uint32_t vid, TV_INFO *info)
{
	if (EngGetSvInfo(vid, info) == 0 || EngGetDvInfo(vid, info) == 0)
		return 0;
	return EngGetEcInfo(vid, info);
}
int EngSetSvVal(uint32_t id, const void *val, int n) { return set_var_val(VK_SV, id, val, n); }
int EngSetEcVal(uint32_t id, const void *val, int n) { return set_var_val(VK_EC, id, val, n); }
int EngSetDvVal(uint32_t id, const void *val, int n) { return set_var_val(VK_DV, id, val, n); }
int EngGetSvCount(void) { return var_count(VK_SV); }
int EngGetEcCount(void) { return var_count(VK_EC); }
int EngGetDvCount(void) { return var_count(VK_DV); }
int EngGetSvList(TBIN_DLIST **l) { return var_list(VK_SV, l); }
int EngGetEcList(TBIN_DLIST **l) { return var_list(VK_EC, l); }
int EngGetDvList(TBIN_DLIST **l) { return var_list(VK_DV, l); }

/* ---------------------------------------------------------------- CEs, reports, alarms */

/* TCE_INFO, TRP_INFO, TAL_INFO (eng_cpp.cs) */
typedef struct { uint32_t ceid; char *name; int32_t ceed, rp_count; char **rpname; int32_t *rpid; } TCE_INFO;
typedef struct { uint32_t rpid; char *name; int32_t v_count; char **vname; int32_t *vid; void *attr; } TRP_INFO;
typedef struct {
	uint32_t alid; char *name; uint8_t alcd; char *altx; int32_t aled;
	char *ceon_name; uint32_t ceid_on; char *ceoff_name; uint32_t ceid_off;
} TAL_INFO;
/* TRP_DEFINE / TCE_LINK: id, count, ids; TRP_LIST / TCE_LIST: count, array of pointers to them */
typedef struct { uint32_t id; int32_t count; int32_t *ids; } TLINK;
typedef struct { int32_t count; TLINK **list; } TLINK_LIST;

static OBJ *find_obj(int kind, uint32_t id)
{
	OBJ *o;

	for (o = eng.objs[kind]; o != NULL && o->id != id; o = o->next)
		;
	return o;
}

/* the VID of a report's index-th variable (the order S6F11 sends their values in), 0 if unknown */
INTERNAL uint32_t eng_rp_vid(uint32_t rpid, int index)
{
	OBJ *o;
	uint32_t vid = 0;

	pthread_mutex_lock(&eng.lock);
	if ((o = find_obj(OK_RP, rpid)) != NULL && index < o->count)
		vid = o->ids[index];
	pthread_mutex_unlock(&eng.lock);
	return vid;
}

/* name of a CE/report/alarm or variable (SV, DV, EC), "" if unknown */
static const char *obj_name(int kind, uint32_t id)
{
	OBJ *o = find_obj(kind, id);

	return o ? o->name : "";
}

static const char *var_name(uint32_t vid)
{
	SV *s = find_var(VK_SV, vid);

	if (s == NULL && (s = find_var(VK_DV, vid)) == NULL)
		s = find_var(VK_EC, vid);
	return s ? s->name : "";
}

/* the links of o as ids (int32[]) and their names (char *[]) */
static void links_out(const OBJ *o, int name_kind, char ***names, int32_t **ids)
{
	int i;

	*names = calloc((size_t)o->count + 1, sizeof **names);
	*ids = calloc((size_t)o->count + 1, sizeof **ids);
	for (i = 0; i < o->count && *names && *ids; i++) {
		(*ids)[i] = (int32_t)o->ids[i];
		(*names)[i] = strdup(name_kind < 0 ? var_name(o->ids[i]) : obj_name(name_kind, o->ids[i]));
	}
}

static void free_names(char **names, int n)
{
	int i;

	for (i = 0; names != NULL && i < n; i++)
		free(names[i]);
	free(names);
}

int EngGetCeInfo(uint32_t ceid, TCE_INFO *info)
{
	OBJ *o;

	pthread_mutex_lock(&eng.lock);
	if ((o = find_obj(OK_CE, ceid)) != NULL && info != NULL) {
		memset(info, 0, sizeof *info);
		info->ceid = ceid;
		info->name = strdup(o->name);
		info->ceed = o->enabled;
		info->rp_count = o->count;
		links_out(o, OK_RP, &info->rpname, &info->rpid);
	}
	pthread_mutex_unlock(&eng.lock);
	return o && info ? 0 : -1;
}

int EngGetRpInfo(uint32_t rpid, TRP_INFO *info)
{
	OBJ *o;

	pthread_mutex_lock(&eng.lock);
	if ((o = find_obj(OK_RP, rpid)) != NULL && info != NULL) {
		memset(info, 0, sizeof *info);
		info->rpid = rpid;
		info->name = strdup(o->name);
		info->v_count = o->count;
		links_out(o, -1, &info->vname, &info->vid);
	}
	pthread_mutex_unlock(&eng.lock);
	return o && info ? 0 : -1;
}

int EngGetAlInfo(uint32_t alid, TAL_INFO *info)
{
	OBJ *o;

	pthread_mutex_lock(&eng.lock);
	if ((o = find_obj(OK_AL, alid)) != NULL && info != NULL) {
		memset(info, 0, sizeof *info);
		info->alid = alid;
		info->name = strdup(o->name);
		info->alcd = (uint8_t)o->alcd;
		info->altx = strdup(o->altx);
		info->aled = o->enabled;
	}
	pthread_mutex_unlock(&eng.lock);
	return o && info ? 0 : -1;
}

void DshFreeTCE_INFO(TCE_INFO *info)
{
	if (info == NULL)
		return;
	free(info->name);
	free_names(info->rpname, info->rp_count);
	free(info->rpid);
	memset(info, 0, sizeof *info);
}

void DshFreeTRP_INFO(TRP_INFO *info)
{
	if (info == NULL)
		return;
	free(info->name);
	free_names(info->vname, info->v_count);
	free(info->vid);
	memset(info, 0, sizeof *info);
}

void DshFreeTAL_INFO(TAL_INFO *info)
{
	if (info == NULL)
		return;
	free(info->name);
	free(info->altx);
	free(info->ceon_name);
	free(info->ceoff_name);
	memset(info, 0, sizeof *info);
}

static int obj_count(int kind)
{
	OBJ *o;
	int n = 0;

	pthread_mutex_lock(&eng.lock);
	for (o = eng.objs[kind]; o != NULL; o = o->next)
		n++;
	pthread_mutex_unlock(&eng.lock);
	return n;
}

static int obj_list(int kind, TBIN_DLIST **list)
{
	TBIN_DLIST *l;
	OBJ *o;
	int n = 0;

	if (list == NULL)
		return -1;
	pthread_mutex_lock(&eng.lock);
	for (o = eng.objs[kind]; o != NULL; o = o->next)
		n++;
	if ((l = dlist_new(n)) != NULL)
		for (o = eng.objs[kind]; o != NULL; o = o->next)
			dlist_add(l, o->id, o->name);
	pthread_mutex_unlock(&eng.lock);
	*list = l;
	return l ? 0 : -1;
}

int EngGetCeCount(void) { return obj_count(OK_CE); }
int EngGetRpCount(void) { return obj_count(OK_RP); }
int EngGetAlCount(void) { return obj_count(OK_AL); }
int EngGetCeList(TBIN_DLIST **l) { return obj_list(OK_CE, l); }
int EngGetRpList(TBIN_DLIST **l) { return obj_list(OK_RP, l); }
int EngGetAlList(TBIN_DLIST **l) { return obj_list(OK_AL, l); }

static int set_links(OBJ *o, const TLINK *t)
{
	uint32_t *ids = NULL;

	if (t->count < 0 || (t->count > 0 && (t->ids == NULL || (ids = malloc(sizeof *ids * (size_t)t->count)) == NULL)))
		return -1;
	if (t->count > 0)
		memcpy(ids, t->ids, sizeof *ids * (size_t)t->count);
	free(o->ids);
	o->ids = ids;
	o->count = t->count;
	return 0;
}

/* drops a report made by a link, and its place in the CEs' links */
static void drop_report(uint32_t rpid)
{
	OBJ **pp, *o;
	int i, j;

	for (pp = &eng.objs[OK_RP]; (o = *pp) != NULL; pp = &o->next)
		if (o->id == rpid) {
			*pp = o->next;
			free_obj(o);
			break;
		}
	for (o = eng.objs[OK_CE]; o != NULL; o = o->next) {
		for (i = j = 0; i < o->count; i++)
			if (o->ids[i] != rpid)
				o->ids[j++] = o->ids[i];
		o->count = j;
	}
}

/* each report's variables (S2F33): a new RPID makes the report, an empty list drops it */
int EngSetRpVLink(TLINK_LIST *list)
{
	OBJ *o;
	int i, r = 0;

	if (list == NULL || list->count < 0 || (list->count > 0 && list->list == NULL))
		return -1;
	pthread_mutex_lock(&eng.lock);
	for (i = 0; i < list->count; i++) {
		TLINK *t = list->list[i];

		if (t == NULL) {
			r = -1;
			continue;
		}
		if ((o = find_obj(OK_RP, t->id)) == NULL && t->count > 0 && (o = calloc(1, sizeof *o)) != NULL) {
			o->id = t->id;
			o->name = strdup("");
			o->altx = strdup("");
			o->next = eng.objs[OK_RP];
			eng.objs[OK_RP] = o;
		}
		if (o != NULL && t->count == 0 && !o->from_cnf)
			drop_report(t->id);
		else if (o == NULL || set_links(o, t) < 0)
			r = -1;
	}
	pthread_mutex_unlock(&eng.lock);
	return r;
}

/* each CE's reports (S2F35); the CE must be one of equip_mon.cnf */
int EngSetCeRpLink(TLINK_LIST *list)
{
	OBJ *o;
	int i, r = 0;

	if (list == NULL || list->count < 0 || (list->count > 0 && list->list == NULL))
		return -1;
	pthread_mutex_lock(&eng.lock);
	for (i = 0; i < list->count; i++)
		if (list->list[i] == NULL || (o = find_obj(OK_CE, list->list[i]->id)) == NULL || set_links(o, list->list[i]) < 0)
			r = -1;
	pthread_mutex_unlock(&eng.lock);
	return r;
}

static int set_enabled(int kind, uint32_t id, int on_off)
{
	OBJ *o;

	pthread_mutex_lock(&eng.lock);
	if ((o = find_obj(kind, id)) != NULL)
		o->enabled = on_off != 0;
	pthread_mutex_unlock(&eng.lock);
	return o ? 0 : -1;
}

int EngSetCeEnabled(uint32_t ceid, int32_t on_off) { return set_enabled(OK_CE, ceid, on_off); }
int EngSetAlEnabled(uint32_t alid, int32_t on_off) { return set_enabled(OK_AL, alid, on_off); }

/* the element variables of a variable of format L (kind, or any kind: -1): their count (at most
 * max in list), -1 if unknown */
static int list_vid(int kind, uint32_t vid, uint32_t *list, int32_t max)
{
	SV *s = NULL;
	int i, n = -1;

	pthread_mutex_lock(&eng.lock);
	if (kind >= 0)
		s = find_var(kind, vid);
	else if ((s = find_var(VK_SV, vid)) == NULL && (s = find_var(VK_DV, vid)) == NULL)
		s = find_var(VK_EC, vid);
	if (s != NULL) {
		n = s->format == ICODE_L ? s->lcount : 0;
		for (i = 0; i < n && i < max && list != NULL; i++)
			list[i] = s->lvids[i];
	}
	pthread_mutex_unlock(&eng.lock);
	return n > max ? max : n;
}

int EngGetVListVid(uint32_t vid, uint32_t *list, int32_t max) { return list_vid(-1, vid, list, max); }
int EngGetSvListVid(uint32_t vid, uint32_t *list, int32_t max) { return list_vid(VK_SV, vid, list, max); }
int EngGetEcListVid(uint32_t vid, uint32_t *list, int32_t max) { return list_vid(VK_EC, vid, list, max); }
int EngGetDvListVid(uint32_t vid, uint32_t *list, int32_t max) { return list_vid(VK_DV, vid, list, max); }

/* ---------------------------------------------------------------- registered messages, queue */

void EngInitSecsMsgReq(int count, void *evt)
{
	pthread_mutex_lock(&eng.lock);
	clear_queue();
	eng.q_max = count > 0 ? count : 0;
	eng.q_event = evt;
	pthread_mutex_unlock(&eng.lock);
}

/* 0: registered, 1: it was already, < 0: bad stream/function or a callback (queue only here) */
int EngRegSecsMsg(int stream, int function, int queue_flag, void *callback)
{
	int r;

	(void)queue_flag;
	if (stream < 0 || stream > 127 || function < 0 || function > 255 || callback != NULL)
		return -1;
	pthread_mutex_lock(&eng.lock);
	r = eng.reg[stream][function];
	if (!r) {
		eng.reg[stream][function] = 1;
		eng.reg_list[eng.reg_count++] = stream * 256 + function;
	}
	pthread_mutex_unlock(&eng.lock);
	return r;
}

/* the registered messages as stream * 256 + function, in the order of registration */
int EngGetRegSecsMsg(int *buffer, int max_buff)
{
	int i, n;

	pthread_mutex_lock(&eng.lock);
	n = eng.reg_count < max_buff ? eng.reg_count : max_buff;
	for (i = 0; i < n && buffer != NULL; i++)
		buffer[i] = eng.reg_list[i];
	pthread_mutex_unlock(&eng.lock);
	return n < 0 ? 0 : n;
}

int EngCheckMsgQueueList(void)
{
	int n;

	pthread_mutex_lock(&eng.lock);
	n = eng.q_count;
	pthread_mutex_unlock(&eng.lock);
	return n;
}

/* the oldest queued message: info.trid, info.smsg (allocated; DshFreeMsg or DshFreeMem) */
int EngGetSecsMsgReq(TMSG_QUEUE_INFO *info)
{
	QMSG *q;
	DSHMSG *m = NULL;
	HANDED *h = NULL;

	pthread_mutex_lock(&eng.lock);
	if ((q = eng.q_head) != NULL && (m = calloc(1, sizeof *m)) != NULL && (h = calloc(1, sizeof *h)) != NULL) {
		eng.q_head = q->next;
		if (eng.q_head == NULL)
			eng.q_tail = NULL;
		eng.q_count--;
		m->stream = q->stream;
		m->function = q->function;
		m->wbit = q->wbit;
		m->length = q->length;
		m->buffer = q->text;
		D_InitItemGet(m);
		h->msg = m;
		h->next = eng.handed;
		eng.handed = h;
		info->trid = q->trid;
		info->smsg = m;
		info->prmsg = NULL;
		info->callback = NULL;
		free(q);
	} else {
		free(m);
		m = NULL;
	}
	pthread_mutex_unlock(&eng.lock);
	return m ? 0 : -1;
}

/* 1 if m is a DSHMSG that EngGetSecsMsgReq handed out (then no longer counted as such) */
static int take_handed(void *m)
{
	HANDED **pp, *h;
	int r = 0;

	pthread_mutex_lock(&eng.lock);
	for (pp = &eng.handed; (h = *pp) != NULL; pp = &h->next)
		if (h->msg == m) {
			*pp = h->next;
			free(h);
			r = 1;
			break;
		}
	pthread_mutex_unlock(&eng.lock);
	return r;
}

/* frees the message's buffer, and the DSHMSG itself when the engine allocated it */
void DshFreeMsg(DSHMSG *m)
{
	if (m == NULL)
		return;
	free(m->buffer);
	m->buffer = NULL;
	m->length = 0;
	if (take_handed(m))
		free(m);
}

void DshFreeMem(void *p)
{
	take_handed(p);
	free(p);
}

/* ---------------------------------------------------------------- dshdr2 link calls */

static int check_device(int dvno)
{
	if (dvno != HSMS_DVNO)
		return EI_DEVICE_UNDEFINED;
	if (!eng.started)
		return EI_DEVICE_NOT_OPENED;
	return EI_NORMAL;
}

/* EI_NORMAL once the link is selected, EI_NOT_READY before */
int D_CheckReady(int dvno)
{
	int r = check_device(dvno);

	if (r < 0)
		return r;
	pthread_mutex_lock(&eng.lock);
	r = eng.state == ST_SELECTED ? EI_NORMAL : EI_NOT_READY;
	pthread_mutex_unlock(&eng.lock);
	return r;
}

static int check_msg(const DSHMSG *m)
{
	if (m == NULL || m->stream < 0 || m->stream > 127 || m->function < 0 || m->function > 255 ||
	    m->length < 0 || (m->length > 0 && m->buffer == NULL))
		return EI_MSG_FORMAT_ERR;
	return EI_NORMAL;
}

/* sends msg as a primary; *trid = its TrID (busy until the reply when msg.wbit) */
int D_SendRequest(int dvno, DSHMSG *m, int *trid)
{
	uint32_t sysbytes, t;
	TRANS *tr = NULL;
	int r = check_device(dvno);

	if (r < 0 || (r = check_msg(m)) < 0)
		return r;
	sysbytes = new_sysbytes();
	pthread_mutex_lock(&eng.lock);
	if (m->wbit && (tr = add_trans(sysbytes, m->stream, 1)) == NULL) {
		pthread_mutex_unlock(&eng.lock);
		return EI_ERROR;
	}
	t = tr ? tr->trid : new_trid();
	pthread_mutex_unlock(&eng.lock);
	if (hsms_send(1, (uint16_t)eng.device_id, (uint8_t)((m->wbit ? 0x80 : 0) | m->stream), (uint8_t)m->function,
		      0, sysbytes, m->buffer, m->length) < 0) {
		pthread_mutex_lock(&eng.lock);
		free(take_trans(1, t, 0));
		pthread_mutex_unlock(&eng.lock);
		return EI_SEND_FAIL;
	}
	if (trid != NULL)
		*trid = (int)t;
	return EI_NORMAL;
}

/* sends msg as the reply to the received primary of trid */
int D_SendResponse(DSHMSG *m, int trid)
{
	TRANS *t;
	int r = check_msg(m);

	if (r < 0)
		return r;
	pthread_mutex_lock(&eng.lock);
	t = take_trans(1, (uint32_t)trid, 0);
	if (t != NULL && t->sent) {		/* a TrID of ours: no reply to give */
		t->next = eng.trans;
		eng.trans = t;
		t = NULL;
	}
	pthread_mutex_unlock(&eng.lock);
	if (t == NULL)
		return EI_TRID_NOT_FOUND;
	r = hsms_send(1, (uint16_t)eng.device_id, (uint8_t)m->stream, (uint8_t)m->function, 0, t->sysbytes,
		      m->buffer, m->length) < 0 ? EI_SEND_FAIL : EI_NORMAL;
	free(t);
	return r;
}

/* EI_TRID_BUSY while the transaction is open, 0 once done */
int D_CheckTridBusy(uint32_t trid)
{
	TRANS *t;

	pthread_mutex_lock(&eng.lock);
	for (t = eng.trans; t != NULL && t->trid != trid; t = t->next)
		;
	pthread_mutex_unlock(&eng.lock);
	return t ? EI_TRID_BUSY : 0;
}
