/*
 * winapi.c - STAND-IN for the few Windows calls (kernel32, user32) that Eng4Monitor and its
 * library make. NOT Windows: a Linux library that keeps their meaning where the program
 * depends on it.
 *
 *   CreateMutex(attr, own, name)  a named mutex is a lock file $TMPDIR (or /tmp)/engstub-mutex-<name>.lock
 *                                 held with flock for as long as its handle is open; when
 *                                 another handle (another process, or this one) holds it,
 *                                 GetLastError() gives ERROR_ALREADY_EXISTS (183)
 *   ReleaseMutex, CloseHandle, CreateEvent (unnamed), SetEvent, ResetEvent,
 *   WaitForSingleObject (events and mutexes, timeout in ms, INFINITE = 0xFFFFFFFF),
 *   GetLastError (per thread), RtlMoveMemory
 *   SendMessage(hwnd, msg, wp, lp) runs the window procedure of the control that owns hwnd
 *                                 and returns after it ran, also when called from another
 *                                 thread: it calls WinMsgStub.WinMsg.Send of WinMsgStub.dll
 *                                 (beside this library) through Mono's embedding API, which
 *                                 runs the control's WndProc on the control's own thread.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <time.h>
#include <unistd.h>
#include "engstub.h"

#define ERROR_INVALID_HANDLE	6
#define ERROR_NOT_SUPPORTED	50
#define ERROR_ALREADY_EXISTS	183
#define ERROR_NOT_OWNER		288
#define WAIT_OBJECT_0		0u
#define WAIT_TIMEOUT		0x102u
#define WAIT_FAILED		0xFFFFFFFFu
#define MAX_HANDLES		256

enum { H_FREE, H_MUTEX, H_EVENT };

static struct {
	int type;
	int fd;			/* mutex: the flock'ed lock file, -1 if another holds the name */
	pthread_t owner;	/* mutex: owning thread while count > 0 */
	int count;
	int manual, state;	/* event */
} handles[MAX_HANDLES];
static pthread_mutex_t h_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t h_cond = PTHREAD_COND_INITIALIZER;
static __thread int last_error;

static void *new_handle(int type)
{
	int i;

	for (i = 0; i < MAX_HANDLES; i++)
		if (handles[i].type == H_FREE) {
			memset(&handles[i], 0, sizeof handles[i]);
			handles[i].type = type;
			handles[i].fd = -1;
			return (void *)(intptr_t)(i + 1);
		}
	return NULL;
}

static int handle_index(void *h, int type)
{
	intptr_t i = (intptr_t)h - 1;

	if (i < 0 || i >= MAX_HANDLES || handles[i].type == H_FREE || (type && handles[i].type != type))
		return -1;
	return (int)i;
}

int GetLastError(void)
{
	return last_error;
}

void *CreateMutex(void *attr, int own, const char *name)
{
	char path[600], *p;
	const char *tmp = getenv("TMPDIR");
	int fd = -1, exists = 0, i;
	void *h;

	(void)attr;
	if (tmp == NULL || *tmp == '\0')
		tmp = "/tmp";
	if (name != NULL) {
		snprintf(path, sizeof path, "%.300s/engstub-mutex-%.200s.lock", tmp, name);
		for (p = path + strlen(tmp) + 1; *p; p++)
			if (*p == '/' || *p == '\\')
				*p = '_';
		fd = open(path, O_RDONLY | O_CREAT | O_CLOEXEC, 0666);
		if (fd < 0) {
			last_error = 5;		/* ERROR_ACCESS_DENIED */
			return NULL;
		}
		if (flock(fd, LOCK_EX | LOCK_NB) < 0) {
			close(fd);
			fd = -1;
			exists = 1;
		}
	}
	pthread_mutex_lock(&h_lock);
	h = new_handle(H_MUTEX);
	if (h != NULL) {
		i = handle_index(h, H_MUTEX);
		handles[i].fd = fd;
		if (own && !exists) {
			handles[i].owner = pthread_self();
			handles[i].count = 1;
		}
	}
	pthread_mutex_unlock(&h_lock);
	if (h == NULL) {
		if (fd >= 0)
			close(fd);
		last_error = 4;			/* ERROR_TOO_MANY_OPEN_FILES */
		return NULL;
	}
	last_error = exists ? ERROR_ALREADY_EXISTS : 0;
	return h;
}

int ReleaseMutex(void *h)
{
	int i, r = 0;

	pthread_mutex_lock(&h_lock);
	i = handle_index(h, H_MUTEX);
	if (i < 0)
		last_error = ERROR_INVALID_HANDLE;
	else if (handles[i].count == 0 || !pthread_equal(handles[i].owner, pthread_self()))
		last_error = ERROR_NOT_OWNER;
	else {
		if (--handles[i].count == 0)
			pthread_cond_broadcast(&h_cond);
		r = 1;
	}
	pthread_mutex_unlock(&h_lock);
	return r;
}

void *CreateEvent(int security, int manual_reset, int initial_state, const char *name)
{
	void *h;
	int i;

	(void)security;
	if (name != NULL) {			/* named (shared) events: not in the stand-in */
		last_error = ERROR_NOT_SUPPORTED;
		return NULL;
	}
	pthread_mutex_lock(&h_lock);
	h = new_handle(H_EVENT);
	if (h != NULL) {
		i = handle_index(h, H_EVENT);
		handles[i].manual = manual_reset;
		handles[i].state = initial_state;
	}
	pthread_mutex_unlock(&h_lock);
	last_error = h ? 0 : 4;
	return h;
}

static int set_event_state(void *h, int state)
{
	int i;

	pthread_mutex_lock(&h_lock);
	i = handle_index(h, H_EVENT);
	if (i >= 0) {
		handles[i].state = state;
		if (state)
			pthread_cond_broadcast(&h_cond);
	}
	pthread_mutex_unlock(&h_lock);
	if (i < 0)
		last_error = ERROR_INVALID_HANDLE;
	return i >= 0;
}

int SetEvent(void *h)
{
	return set_event_state(h, 1);
}

int ResetEvent(void *h)
{
	return set_event_state(h, 0);
}

uint32_t WaitForSingleObject(void *h, uint32_t ms)
{
	struct timespec until;
	uint32_t r = WAIT_FAILED;
	int i;

	clock_gettime(CLOCK_REALTIME, &until);
	if (ms < 0xFFFFFFFFu) {
		until.tv_sec += (time_t)(ms / 1000);
		until.tv_nsec += (long)(ms % 1000) * 1000000L;
		if (until.tv_nsec >= 1000000000L) {
			until.tv_sec++;
			until.tv_nsec -= 1000000000L;
		}
	}
	pthread_mutex_lock(&h_lock);
	for (;;) {
		i = handle_index(h, 0);
		if (i < 0) {
			last_error = ERROR_INVALID_HANDLE;
			break;
		}
		if (handles[i].type == H_EVENT && handles[i].state) {
			if (!handles[i].manual)
				handles[i].state = 0;
			r = WAIT_OBJECT_0;
			break;
		}
		if (handles[i].type == H_MUTEX &&
		    (handles[i].count == 0 || pthread_equal(handles[i].owner, pthread_self()))) {
			handles[i].owner = pthread_self();
			handles[i].count++;
			r = WAIT_OBJECT_0;
			break;
		}
		if (ms == 0) {
			r = WAIT_TIMEOUT;
			break;
		}
		if (ms >= 0xFFFFFFFFu)
			pthread_cond_wait(&h_cond, &h_lock);
		else if (pthread_cond_timedwait(&h_cond, &h_lock, &until) == ETIMEDOUT) {
			r = WAIT_TIMEOUT;
			break;
		}
	}
	pthread_mutex_unlock(&h_lock);
	return r;
}

int CloseHandle(void *h)
{
	int i;

	pthread_mutex_lock(&h_lock);
	i = handle_index(h, 0);
	if (i >= 0) {
		if (handles[i].fd >= 0)
			close(handles[i].fd);	/* gives the name up (flock released) */
		handles[i].type = H_FREE;
		pthread_cond_broadcast(&h_cond);
	}
	pthread_mutex_unlock(&h_lock);
	if (i < 0)
		last_error = ERROR_INVALID_HANDLE;
	return i >= 0;
}

void RtlMoveMemory(void *dst, const void *src, uint32_t n)
{
	memmove(dst, src, n);
}

/* ---- SendMessage through Mono's embedding API ---- */

typedef void *(*fn_void)(void);
typedef void *(*fn_p)(void *);
typedef void *(*fn_pp)(void *, const char *);
typedef void *(*fn_pss)(void *, const char *, const char *);
typedef void *(*fn_psi)(void *, const char *, int);
typedef void *(*fn_invoke)(void *, void *, void **, void **);

static struct {
	int loaded;
	fn_void domain_get;
	fn_p thread_attach, thread_detach, assembly_get_image, object_unbox;
	fn_void thread_current;
	fn_pp domain_assembly_open;
	fn_pss class_from_name;
	fn_psi class_get_method_from_name;
	fn_invoke runtime_invoke;
} mono;
static struct { void *domain, *method; } send_methods[16];
static pthread_mutex_t mono_lock = PTHREAD_MUTEX_INITIALIZER;

static int load_mono(void)
{
	if (mono.loaded)
		return mono.loaded > 0;
	mono.domain_get = (fn_void)dlsym(RTLD_DEFAULT, "mono_domain_get");
	mono.thread_attach = (fn_p)dlsym(RTLD_DEFAULT, "mono_thread_attach");
	mono.thread_detach = (fn_p)dlsym(RTLD_DEFAULT, "mono_thread_detach");
	mono.thread_current = (fn_void)dlsym(RTLD_DEFAULT, "mono_thread_current");
	mono.assembly_get_image = (fn_p)dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
	mono.object_unbox = (fn_p)dlsym(RTLD_DEFAULT, "mono_object_unbox");
	mono.domain_assembly_open = (fn_pp)dlsym(RTLD_DEFAULT, "mono_domain_assembly_open");
	mono.class_from_name = (fn_pss)dlsym(RTLD_DEFAULT, "mono_class_from_name");
	mono.class_get_method_from_name = (fn_psi)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	mono.runtime_invoke = (fn_invoke)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	mono.loaded = (mono.domain_get && mono.thread_attach && mono.thread_detach && mono.thread_current &&
		       mono.assembly_get_image && mono.object_unbox && mono.domain_assembly_open &&
		       mono.class_from_name && mono.class_get_method_from_name && mono.runtime_invoke) ? 1 : -1;
	if (mono.loaded < 0)
		fprintf(stderr, "engstub: SendMessage: not running inside mono\n");
	return mono.loaded > 0;
}

/* the application domain of the calling managed thread (kept by the engine for its own threads) */
void *winapi_current_domain(void)
{
	void *d = NULL;

	pthread_mutex_lock(&mono_lock);
	if (load_mono())
		d = mono.domain_get();
	pthread_mutex_unlock(&mono_lock);
	return d;
}

/* WinMsgStub.WinMsg.Send(IntPtr, int, IntPtr, IntPtr) loaded in domain */
static void *send_method(void *domain)
{
	Dl_info info;
	char path[4096], *slash;
	void *assembly, *klass, *method = NULL;
	int i;

	for (i = 0; i < 16 && send_methods[i].domain; i++)
		if (send_methods[i].domain == domain)
			return send_methods[i].method;
	if (i == 16 || !dladdr((void *)send_method, &info) || info.dli_fname == NULL)
		return NULL;
	snprintf(path, sizeof path - 16, "%s", info.dli_fname);
	slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, "WinMsgStub.dll");
	assembly = mono.domain_assembly_open(domain, path);
	klass = assembly ? mono.class_from_name(mono.assembly_get_image(assembly), "WinMsgStub", "WinMsg") : NULL;
	if (klass)
		method = mono.class_get_method_from_name(klass, "Send", 4);
	if (method == NULL)
		fprintf(stderr, "engstub: SendMessage: cannot load WinMsgStub.WinMsg.Send from %s\n", path);
	send_methods[i].domain = domain;
	send_methods[i].method = method;
	return method;
}

/* domain: where a native thread of the stand-in runs the call (NULL: the caller's own) */
intptr_t winapi_send_message(void *domain, void *hwnd, int32_t msg, intptr_t wp, intptr_t lp)
{
	void *method, *exc = NULL, *ret, *args[4];
	intptr_t r = 0;
	int attached = 0;

	if (hwnd == NULL)
		return 0;
	pthread_mutex_lock(&mono_lock);
	if (!load_mono()) {
		pthread_mutex_unlock(&mono_lock);
		return 0;
	}
	if (mono.domain_get() == NULL) {	/* a native thread: joins the runtime for this call */
		if (domain == NULL) {
			pthread_mutex_unlock(&mono_lock);
			return 0;
		}
		mono.thread_attach(domain);
		attached = 1;
	}
	method = send_method(mono.domain_get());
	pthread_mutex_unlock(&mono_lock);
	if (method != NULL) {
		args[0] = &hwnd;
		args[1] = &msg;
		args[2] = &wp;
		args[3] = &lp;
		ret = mono.runtime_invoke(method, NULL, args, &exc);
		if (exc == NULL && ret != NULL)
			r = *(intptr_t *)mono.object_unbox(ret);
	}
	if (attached)		/* not left attached while it waits in native code */
		mono.thread_detach(mono.thread_current());
	return r;
}

intptr_t SendMessage(void *hwnd, int32_t msg, intptr_t wp, intptr_t lp)
{
	return winapi_send_message(NULL, hwnd, msg, wp, lp);
}
