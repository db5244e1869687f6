/*
 * Stand-in for the Windows DLLs the program calls through [DllImport]: user32, gdi32 (BitBlt),
 * dwmapi, uxtheme, shell32, shcore and oleacc, on Linux with X11 under Mono. src/App.config maps
 * them to this library (libwinstub.so, built by src/App.csproj next to the program); Media
 * Foundation, DXGI and D3D11 stay unmapped (their callers are guarded or never run).
 *
 * A window handle is an X window id (Mono's WinForms uses them as handles). A device context is
 * a libgdiplus GpGraphics*, which is what Mono's Graphics.GetHdc() hands out. Where a job depends
 * on a call it does the work on the X display; every other call answers as Windows does when the
 * feature is absent. Exported names are the Windows ones that Mono probes (name, then name+A or
 * name+W after the import's CharSet).
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>
#include <X11/extensions/XTest.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef uint16_t WCHAR;
typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;

#define S_OK 0
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)

/* One display connection of our own, shared by the calling threads under a lock. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static XErrorHandler previous_handler;

/* Errors on our connection (a window that went away meanwhile) fail the call that made them;
 * errors on other connections go to the handler that was there before (Mono's). */
static int on_error(Display *d, XErrorEvent *e)
{
	return d == dpy || !previous_handler ? 0 : previous_handler(d, e);
}

/* Locks and returns the display, or NULL (still locked) when there is no X server. */
static Display *x(void)
{
	pthread_mutex_lock(&lock);
	if (!dpy && (dpy = XOpenDisplay(NULL)))
		previous_handler = XSetErrorHandler(on_error);
	return dpy;
}

static void done(void)
{
	pthread_mutex_unlock(&lock);
}

static void *gdiplus(const char *name)
{
	void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
	return lib ? dlsym(lib, name) : NULL;
}

static Window root(void)
{
	return DefaultRootWindow(dpy);
}

/* The top-level window holding w (the child of the root on its way up), as Windows' frame. */
static Window toplevel(Window w)
{
	Window r, parent, *kids;
	unsigned n;
	while (XQueryTree(dpy, w, &r, &parent, &kids, &n)) {
		if (kids)
			XFree(kids);
		if (parent == r || !parent)
			return w;
		w = parent;
	}
	return w;
}

/* A property's items (XFree them), or NULL when absent or of another type. */
static unsigned char *property(Window w, const char *name, Atom type, unsigned long *count)
{
	Atom actual;
	int format;
	unsigned long after;
	unsigned char *data = NULL;
	if (XGetWindowProperty(dpy, w, XInternAtom(dpy, name, False), 0, 65536, False, type, &actual, &format, count, &after, &data) != Success || !*count) {
		if (data)
			XFree(data);
		return NULL;
	}
	return data;
}

/* Converts between encodings; returns the bytes written, stopping where the output is full. */
static size_t convert(const char *to, const char *from, const char *in, size_t in_bytes, char *out, size_t out_bytes)
{
	iconv_t cd = iconv_open(to, from);
	char *src = (char *)in;
	size_t left = out_bytes;
	if (cd == (iconv_t)-1)
		return 0;
	iconv(cd, &src, &in_bytes, &out, &left);
	iconv_close(cd);
	return out_bytes - left;
}

/* Copies text into a Windows string buffer of max characters; returns the characters copied. */
static int copy_text(const char *encoding, const char *text, WCHAR *buffer, int max)
{
	int length;
	if (max <= 0)
		return 0;
	length = text ? (int)(convert("UTF-16LE", encoding, text, strlen(text), (char *)buffer, (max - 1) * sizeof(WCHAR)) / sizeof(WCHAR)) : 0;
	buffer[length] = 0;
	return length;
}

static int screen_dpi(void)
{
	/* The rule libgdiplus applies to Graphics.DpiX: the Xft.dpi resource, else 96. */
	const char *value = XGetDefault(dpy, "Xft", "dpi");
	return value && atoi(value) > 0 ? atoi(value) : 96;
}

/* ---- Screen capture: user32 GetDC/ReleaseDC, gdi32 BitBlt, dwmapi DwmFlush ---- */

void *GetDC(Window w)
{
	int (*create)(Drawable, Display *, void **) = gdiplus("GdipCreateFromXDrawable_linux");
	void *graphics = NULL;
	if (x() && create && create(w ? w : root(), dpy, &graphics) != 0)
		graphics = NULL;
	done();
	return graphics;
}

int ReleaseDC(Window w, void *dc)
{
	int (*release)(void *) = gdiplus("GdipDeleteGraphics");
	int ok;
	x();
	ok = dc && release && release(dc) == 0;
	done();
	return ok;
}

BOOL BitBlt(void *dest, int x0, int y0, int width, int height, void *src, int src_x, int src_y, uint32_t rop)
{
	BOOL (*blit)(void *, int, int, int, int, void *, int, int, uint32_t) = gdiplus("BitBlt");
	BOOL ok;
	x();
	/* CAPTUREBLT (0x40000000) asks for layered windows too; the X screen holds them all. */
	ok = blit && blit(dest, x0, y0, width, height, src, src_x, src_y, rop & ~0x40000000u);
	done();
	return ok;
}

/* Mono's embedding API: the program's own WinForms state (its X display, its focus). */
void *mono_reflection_type_from_name(char *name, void *image);
void *mono_class_from_mono_type(void *type);
void *mono_class_get_method_from_name(void *klass, const char *name, int count);
void *mono_runtime_invoke(void *method, void *target, void **args, void **exception);
void *mono_object_unbox(void *object);
void *mono_class_get_field_from_name(void *klass, const char *name);
void *mono_class_vtable(void *domain, void *klass);
void *mono_domain_get(void);
void mono_field_static_get_value(void *vtable, void *field, void *value);

/* As Windows waits for the next composed frame: what the program's own X connection (Mono's
 * XplatUIX11.DisplayHandle) and ours have queued reaches the server, then a frame's time lets
 * the windows uncovered meanwhile repaint. */
int32_t DwmFlush(void)
{
	char name[] = "System.Windows.Forms.XplatUIX11, System.Windows.Forms";
	void *type = mono_reflection_type_from_name(name, NULL), *klass, *field;
	Display *program = NULL;
	if (type && (field = mono_class_get_field_from_name(klass = mono_class_from_mono_type(type), "DisplayHandle")))
		mono_field_static_get_value(mono_class_vtable(mono_domain_get(), klass), field, &program);
	if (program)
		XSync(program, False);
	int32_t result = x() ? (XSync(dpy, False), S_OK) : E_FAIL;
	done();
	usleep(16667);
	return result;
}

/* ---- Windows on the screen: the X top-level windows ---- */

BOOL EnumWindows(BOOL (*callback)(Window, intptr_t), intptr_t param)
{
	Window r, parent, *kids = NULL;
	unsigned n = 0;
	BOOL ok = x() && XQueryTree(dpy, root(), &r, &parent, &kids, &n);
	done();
	/* X lists children bottom to top; Windows enumerates from the top of the Z-order. */
	while (n > 0 && callback(kids[n - 1], param))
		n--;
	if (kids)
		XFree(kids);
	return ok;
}

BOOL IsWindowVisible(Window w)
{
	XWindowAttributes a;
	BOOL visible = x() && XGetWindowAttributes(dpy, w, &a) && a.map_state == IsViewable;
	done();
	return visible;
}

BOOL IsIconic(Window w)
{
	unsigned long n = 0;
	long *state;
	BOOL iconic = 0;
	if (x() && (state = (long *)property(w, "WM_STATE", XInternAtom(dpy, "WM_STATE", False), &n))) {
		iconic = state[0] == IconicState;
		XFree(state);
	}
	done();
	return iconic;
}

BOOL IsZoomed(Window w)
{
	unsigned long n = 0;
	Atom *states;
	int found = 0;
	if (x() && (states = (Atom *)property(toplevel(w), "_NET_WM_STATE", XA_ATOM, &n))) {
		for (unsigned long i = 0; i < n; i++)
			found += states[i] == XInternAtom(dpy, "_NET_WM_STATE_MAXIMIZED_VERT", False) || states[i] == XInternAtom(dpy, "_NET_WM_STATE_MAXIMIZED_HORZ", False);
		XFree(states);
	}
	done();
	return found == 2;
}

BOOL GetWindowRect(Window w, RECT *rect)
{
	XWindowAttributes a;
	Window child;
	int left, top;
	BOOL ok = x() && XGetWindowAttributes(dpy, w, &a) && XTranslateCoordinates(dpy, w, a.root, -a.border_width, -a.border_width, &left, &top, &child);
	if (ok)
		*rect = (RECT){ left, top, left + a.width + 2 * a.border_width, top + a.height + 2 * a.border_width };
	done();
	return ok;
}

BOOL ScreenToClient(Window w, POINT *point)
{
	Window child;
	int cx, cy;
	BOOL ok = x() && XTranslateCoordinates(dpy, root(), w, point->x, point->y, &cx, &cy, &child);
	if (ok)
		*point = (POINT){ cx, cy };
	done();
	return ok;
}

/* The topmost shown child of parent under the point (in parent's client coordinates), else
 * parent itself when the point is inside it, else none. */
Window RealChildWindowFromPoint(Window parent, POINT point)
{
	XWindowAttributes a;
	Window r, up, *kids = NULL, found = 0;
	unsigned n = 0;
	if (x() && XGetWindowAttributes(dpy, parent, &a) && point.x >= 0 && point.y >= 0 && point.x < a.width && point.y < a.height) {
		found = parent;
		if (XQueryTree(dpy, parent, &r, &up, &kids, &n))
			while (n-- > 0)
				if (XGetWindowAttributes(dpy, kids[n], &a) && a.map_state == IsViewable && point.x >= a.x && point.y >= a.y
					&& point.x < a.x + a.width + 2 * a.border_width && point.y < a.y + a.height + 2 * a.border_width) {
					found = kids[n];
					break;
				}
		if (kids)
			XFree(kids);
	}
	done();
	return found;
}

int GetWindowTextW(Window w, WCHAR *buffer, int max)
{
	unsigned long n = 0;
	char *name = NULL, **list = NULL;
	XTextProperty text;
	int count = 0, length = 0;
	if (x()) {
		if ((name = (char *)property(w, "_NET_WM_NAME", XInternAtom(dpy, "UTF8_STRING", False), &n))) {
			length = copy_text("UTF-8", name, buffer, max);
			XFree(name);
		} else if (XGetWMName(dpy, w, &text)) {
			if (Xutf8TextPropertyToTextList(dpy, &text, &list, &count) >= Success && count > 0)
				length = copy_text("UTF-8", list[0], buffer, max);
			if (list)
				XFreeStringList(list);
			XFree(text.value);
		}
	}
	if (!length && max > 0)
		buffer[0] = 0;
	done();
	return length;
}

int GetClassNameW(Window w, WCHAR *buffer, int max)
{
	XClassHint hint = { 0 };
	int length = 0;
	if (x() && XGetClassHint(dpy, w, &hint)) {
		length = copy_text("ISO-8859-1", hint.res_class, buffer, max);
		XFree(hint.res_name);
		XFree(hint.res_class);
	} else if (max > 0)
		buffer[0] = 0;
	done();
	return length;
}

/* The process owning the window, from the X server (X-Resource); its main thread has the
 * process id as thread id. */
uint32_t GetWindowThreadProcessId(Window w, int32_t *process)
{
	XResClientIdSpec spec = { w, XRES_CLIENT_ID_PID_MASK };
	XResClientIdValue *ids = NULL;
	long n = 0;
	pid_t pid = 0;
	if (x() && XResQueryClientIds(dpy, 1, &spec, &n, &ids) == Success) {
		for (long i = 0; i < n; i++)
			if (ids[i].spec.mask == XRES_CLIENT_ID_PID_MASK && XResGetClientPid(&ids[i]) > 0)
				pid = XResGetClientPid(&ids[i]);
		XResClientIdsDestroy(n, ids);
	}
	done();
	if (process)
		*process = pid;
	return pid;
}

BOOL SetForegroundWindow(Window w)
{
	XWindowAttributes a;
	BOOL ok = x() && XGetWindowAttributes(dpy, w = toplevel(w), &a) && a.map_state == IsViewable;
	if (ok) {
		XRaiseWindow(dpy, w);
		XSetInputFocus(dpy, w, RevertToParent, CurrentTime);
		XFlush(dpy);
	}
	done();
	return ok;
}

/* Moves, sizes and raises the top-level window (Mono follows the X configure events). */
BOOL SetWindowPos(Window w, intptr_t after, int left, int top, int width, int height, unsigned flags)
{
	XWindowAttributes a;
	BOOL ok = x() && XGetWindowAttributes(dpy, w = toplevel(w), &a);
	if (ok) {
		if (!(flags & 0x2)) /* SWP_NOMOVE */
			XMoveWindow(dpy, w, left, top);
		if (!(flags & 0x1) && width > 0 && height > 0) /* SWP_NOSIZE */
			XResizeWindow(dpy, w, width, height);
		if (!(flags & 0x4) && after == 1) /* SWP_NOZORDER; HWND_BOTTOM */
			XLowerWindow(dpy, w);
		else if (!(flags & 0x4) && (after == 0 || after == -1)) /* HWND_TOP, HWND_TOPMOST */
			XRaiseWindow(dpy, w);
		XFlush(dpy);
	}
	done();
	return ok;
}

/* LWA_ALPHA becomes the window's opacity for a compositing manager. */
BOOL SetLayeredWindowAttributes(Window w, uint32_t key, uint8_t alpha, uint32_t flags)
{
	unsigned long opacity = alpha * 0x01010101ul;
	BOOL ok = x() && (flags & 0x2);
	if (ok) {
		XChangeProperty(dpy, toplevel(w), XInternAtom(dpy, "_NET_WM_WINDOW_OPACITY", False), XA_CARDINAL, 32, PropModeReplace, (unsigned char *)&opacity, 1);
		XFlush(dpy);
	}
	done();
	return ok;
}

BOOL GetLayeredWindowAttributes(Window w, uint32_t *key, uint8_t *alpha, uint32_t *flags)
{
	unsigned long n = 0, *opacity = NULL;
	if (x() && (opacity = (unsigned long *)property(toplevel(w), "_NET_WM_WINDOW_OPACITY", XA_CARDINAL, &n))) {
		*key = 0;
		*alpha = (uint8_t)((*opacity & 0xffffffffu) >> 24);
		*flags = 0x2;
		XFree(opacity);
	}
	done();
	return opacity != NULL;
}

/* Exposes the window (and with RDW_ALLCHILDREN its children), so their owners repaint them. */
static void expose(Window w, int children)
{
	Window r, parent, *kids = NULL;
	unsigned n = 0;
	XClearArea(dpy, w, 0, 0, 0, 0, True);
	if (children && XQueryTree(dpy, w, &r, &parent, &kids, &n))
		while (n-- > 0)
			expose(kids[n], 1);
	if (kids)
		XFree(kids);
}

BOOL RedrawWindow(Window w, const RECT *update, void *region, unsigned flags)
{
	XWindowAttributes a;
	BOOL ok = x() && XGetWindowAttributes(dpy, w, &a);
	if (ok && (flags & 0x1)) { /* RDW_INVALIDATE */
		expose(w, flags & 0x80);
		XFlush(dpy);
	}
	done();
	return ok;
}

/* Mono's WinForms keeps the keyboard focus itself (the X input focus stays on the top-level
 * window), so the focused control's handle comes from it. */
void *GetFocus(void)
{
	char name[] = "System.Windows.Forms.XplatUI, System.Windows.Forms";
	void *type = mono_reflection_type_from_name(name, NULL);
	void *method = type ? mono_class_get_method_from_name(mono_class_from_mono_type(type), "GetFocus", 0) : NULL;
	void *handle = method ? mono_runtime_invoke(method, NULL, NULL, NULL) : NULL;
	return handle ? *(void **)mono_object_unbox(handle) : NULL;
}

/* GetAsyncKeyState: the high bit when the key is down now (modifiers, letters, digits). */
short GetAsyncKeyState(int key)
{
	KeySym syms[2] = { 0, 0 };
	char keys[32];
	int down = 0;
	switch (key) {
	case 0x10: case 0xA0: case 0xA1: syms[0] = key == 0xA1 ? XK_Shift_R : XK_Shift_L; syms[1] = key == 0x10 ? XK_Shift_R : 0; break;
	case 0x11: case 0xA2: case 0xA3: syms[0] = key == 0xA3 ? XK_Control_R : XK_Control_L; syms[1] = key == 0x11 ? XK_Control_R : 0; break;
	case 0x12: case 0xA4: case 0xA5: syms[0] = key == 0xA5 ? XK_Alt_R : XK_Alt_L; syms[1] = key == 0x12 ? XK_Alt_R : 0; break;
	default: syms[0] = (key >= '0' && key <= '9') || (key >= 'A' && key <= 'Z') ? (KeySym)key : 0;
	}
	if (x()) {
		XQueryKeymap(dpy, keys);
		for (int i = 0; i < 2; i++) {
			KeyCode code = syms[i] ? XKeysymToKeycode(dpy, syms[i]) : 0;
			down |= code && (keys[code >> 3] & (1 << (code & 7)));
		}
	}
	done();
	return down ? (short)0x8000 : 0;
}

/* mouse_event: MOUSEEVENTF_WHEEL, one X wheel click (button 4 up, 5 down) per 120 of delta. */
void mouse_event(uint32_t flags, uint32_t dx, uint32_t dy, int32_t data, uintptr_t extra)
{
	if (x() && (flags & 0x0800)) {
		for (int n = (abs(data) + 119) / 120; n > 0; n--) {
			XTestFakeButtonEvent(dpy, data < 0 ? 5 : 4, True, CurrentTime);
			XTestFakeButtonEvent(dpy, data < 0 ? 5 : 4, False, CurrentTime);
		}
		XFlush(dpy);
	}
	done();
}

/* ---- DPI: one monitor, the X screen ---- */

uint32_t GetDpiForSystem(void)
{
	uint32_t dpi = x() ? (uint32_t)screen_dpi() : 96;
	done();
	return dpi;
}

void *MonitorFromPoint(POINT point, uint32_t flags)
{
	/* Flags 0 is MONITOR_DEFAULTTONULL: a point off the screen then has no monitor. */
	BOOL on = x() && point.x >= 0 && point.y >= 0 && point.x < DisplayWidth(dpy, DefaultScreen(dpy)) && point.y < DisplayHeight(dpy, DefaultScreen(dpy));
	done();
	return on || (dpy && flags) ? (void *)1 : NULL;
}

int32_t GetDpiForMonitor(void *monitor, int type, uint32_t *dpi_x, uint32_t *dpi_y)
{
	int32_t result = E_INVALIDARG;
	if (x() && monitor == (void *)1) {
		*dpi_x = *dpi_y = screen_dpi();
		result = S_OK;
	}
	done();
	return result;
}

/* ---- Icons: Mono's Bitmap.GetHicon() gives a libgdiplus image ---- */

BOOL DestroyIcon(void *icon)
{
	int (*dispose)(void *) = gdiplus("GdipDisposeImage");
	return icon && dispose && dispose(icon) == 0;
}

/* ---- shell32: delete to the freedesktop trash ---- */

typedef struct {
	void *hwnd;
	uint32_t func;
	const WCHAR *from, *to;
	uint16_t flags;
	BOOL aborted;
	void *name_mappings;
	const WCHAR *progress_title;
} SHFILEOPSTRUCTW;

static void make_dirs(char *path)
{
	for (char *p = path + 1; *p; p++)
		if (*p == '/') {
			*p = 0;
			mkdir(path, 0700);
			*p = '/';
		}
	mkdir(path, 0700);
}

/* Moves path into $XDG_DATA_HOME/Trash (default ~/.local/share/Trash): the file goes to files/,
 * a NAME.trashinfo with its original path and the deletion time to info/. */
static int move_to_trash(const char *path)
{
	char trash[4096], dir[4200], name[1024], info[5300], dest[5300], escaped[3 * 4096] = "", stamp[32];
	const char *data = getenv("XDG_DATA_HOME"), *base = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
	time_t now = time(NULL);
	FILE *file = NULL;
	int fd = -1;
	if (data && *data)
		snprintf(trash, sizeof trash, "%s/Trash", data);
	else
		snprintf(trash, sizeof trash, "%s/.local/share/Trash", getenv("HOME") ? getenv("HOME") : "");
	snprintf(dir, sizeof dir, "%s/files", trash);
	make_dirs(dir);
	snprintf(dir, sizeof dir, "%s/info", trash);
	make_dirs(dir);
	/* The info file is made first and exclusively, which reserves the name in files/. */
	for (int i = 1; fd < 0 && i < 10000; i++) {
		snprintf(name, sizeof name, i == 1 ? "%s" : "%s.%d", base, i);
		snprintf(info, sizeof info, "%s/info/%s.trashinfo", trash, name);
		snprintf(dest, sizeof dest, "%s/files/%s", trash, name);
		if ((fd = open(info, O_WRONLY | O_CREAT | O_EXCL, 0600)) < 0 && errno != EEXIST)
			return 5; /* ERROR_ACCESS_DENIED */
		if (fd >= 0 && access(dest, F_OK) == 0) {
			close(fd);
			unlink(info);
			fd = -1;
		}
	}
	if (fd < 0 || !(file = fdopen(fd, "w")))
		return 5;
	for (const unsigned char *c = (const unsigned char *)path; *c; c++)
		if ((*c >= '0' && *c <= '9') || ((*c | 32) >= 'a' && (*c | 32) <= 'z') || strchr("-._~/", *c))
			sprintf(escaped + strlen(escaped), "%c", *c);
		else
			sprintf(escaped + strlen(escaped), "%%%02X", *c);
	strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%S", localtime(&now));
	fprintf(file, "[Trash Info]\nPath=%s\nDeletionDate=%s\n", escaped, stamp);
	fclose(file);
	if (rename(path, dest) != 0) {
		int error = errno;
		unlink(info);
		return error == EXDEV ? 17 /* ERROR_NOT_SAME_DEVICE */ : 5;
	}
	return 0;
}

/* FO_DELETE of a double-NUL-terminated list of full paths: to the trash with FOF_ALLOWUNDO,
 * else removed. Returns 0 or the Windows error of the first path that failed. */
int SHFileOperationW(SHFILEOPSTRUCTW *op)
{
	op->aborted = 0;
	if (op->func != 3) /* FO_DELETE; moving, copying and renaming are not served */
		return 120; /* ERROR_CALL_NOT_IMPLEMENTED */
	for (const WCHAR *p = op->from; p && *p;) {
		size_t length = 0;
		char path[4096] = "";
		struct stat st;
		int error;
		while (p[length])
			length++;
		path[convert("UTF-8", "UTF-16LE", (const char *)p, length * sizeof(WCHAR), path, sizeof path - 1)] = 0;
		if (lstat(path, &st) != 0)
			return 2; /* ERROR_FILE_NOT_FOUND */
		if ((error = (op->flags & 0x40) ? move_to_trash(path) : remove(path) != 0 ? 5 : 0))
			return error;
		p += length + 1;
	}
	return 0;
}

void *ILCreateFromPathW(const WCHAR *path)
{
	return NULL; /* no shell namespace: the caller falls back to its own opener */
}

void ILFree(void *pidl)
{
}

int32_t SHOpenFolderAndSelectItems(void *folder, uint32_t count, void **items, uint32_t flags)
{
	return E_NOTIMPL;
}

/* ---- What this host lacks: answered as Windows answers without the feature ---- */

intptr_t SendMessageA(Window w, uint32_t message, uintptr_t wparam, intptr_t lparam)
{
	return 0; /* no window procedure behind an X window id for this call to reach */
}

int32_t GetWindowLongA(Window w, int index)
{
	return 0; /* no Windows styles on X windows */
}

BOOL SetWindowDisplayAffinity(Window w, uint32_t affinity)
{
	return 0;
}

BOOL GetWindowDisplayAffinity(Window w, uint32_t *affinity)
{
	return 0;
}

BOOL IsHungAppWindow(Window w)
{
	return 0;
}

BOOL AllowSetForegroundWindow(int32_t process)
{
	return 1; /* X has no foreground lock: any client may raise and focus windows */
}

/* No global hotkeys: a registration here could never deliver WM_HOTKEY, so it is refused and
 * the program's own handling of failed hotkeys runs. */
BOOL RegisterHotKey(Window w, int id, uint32_t modifiers, uint32_t key)
{
	return 0;
}

BOOL UnregisterHotKey(Window w, int id)
{
	return 0;
}

BOOL ShutdownBlockReasonCreate(Window w, const WCHAR *reason)
{
	return 0;
}

BOOL ShutdownBlockReasonDestroy(Window w)
{
	return 0;
}

int32_t DwmSetWindowAttribute(Window w, uint32_t attribute, const void *value, uint32_t size)
{
	return E_NOTIMPL;
}

int32_t DwmGetWindowAttribute(Window w, uint32_t attribute, void *value, uint32_t size)
{
	return E_NOTIMPL;
}

int32_t SetWindowTheme(Window w, const WCHAR *app_name, const WCHAR *id_list)
{
	return E_NOTIMPL;
}

int32_t AccessibleObjectFromWindow(Window w, uint32_t object_id, const void *riid, void **object)
{
	*object = NULL;
	return E_FAIL;
}
