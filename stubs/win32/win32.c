/*
 * Stand-in for the parts of user32.dll and kernel32.dll that the assistant and the client
 * stand-in call, for Mono on Linux (see README). It is not Windows: INI files are read and
 * written here in C, window functions work on the X windows of Mono's Windows Forms through
 * Xlib, posted messages travel as X ClientMessages of the atom Mono's Windows Forms uses for its
 * own PostMessage, and WM_COPYDATA data goes through a shared memory file mapped at one fixed
 * address in every process. Built as one shared library and installed under the names Mono
 * probes (libuser32.so, libUser32.so, libUser32.DLL.so, libkernel32.so).
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <ctype.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <unistd.h>

typedef uint16_t WCHAR;

/* ---------------------------------------------------------------- kernel32: INI files */

typedef struct { char *text; size_t len; } Buf;

static char *unix_path(const char *p)
{
    char *s = strdup(p), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static Buf read_file(const char *path)
{
    Buf b = { NULL, 0 };
    FILE *f = fopen(path, "rb");
    if (!f) return b;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    b.text = malloc(n + 1);
    b.len = fread(b.text, 1, n, f);
    b.text[b.len] = 0;
    fclose(f);
    return b;
}

/* Trims spaces at both ends of [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

/* One line of an INI file: kind 's' section ("[name]"), 'k' key (name=value), 'o' other. */
typedef struct { char kind; const char *ns, *ne, *vs, *ve, *start, *next; } Line;

static int next_line(const char *p, const char *end, Line *l)
{
    if (p >= end) return 0;
    const char *e = memchr(p, '\n', end - p);
    l->start = p;
    l->next = e ? e + 1 : end;
    if (!e) e = end;
    const char *s = p, *t = e;
    trim(&s, &t);
    l->kind = 'o';
    if (s < t && *s == '[') {
        const char *c = memchr(s, ']', t - s);
        if (c) { l->kind = 's'; l->ns = s + 1; l->ne = c; trim(&l->ns, &l->ne); }
    } else if (s < t && *s != ';') {
        const char *q = memchr(s, '=', t - s);
        if (q) {
            l->kind = 'k';
            l->ns = s; l->ne = q; trim(&l->ns, &l->ne);
            l->vs = q + 1; l->ve = t; trim(&l->vs, &l->ve);
            if (l->ve - l->vs >= 2 && (*l->vs == '"' || *l->vs == '\'') && l->ve[-1] == *l->vs) {
                l->vs++; l->ve--;
            }
        }
    }
    return 1;
}

/* Appends a NUL-ended name to a double-NUL list, as Windows does for null section or key. */
static int add_name(char *out, int size, int pos, const char *s, const char *e)
{
    for (; s < e && pos < size - 2; s++) out[pos++] = *s;
    if (pos < size - 1) out[pos++] = 0;
    return pos;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                             char *out, int size, const char *file)
{
    if (!out || size <= 0) return 0;
    char *path = unix_path(file);
    Buf b = read_file(path);
    free(path);
    const char *p = b.text, *end = b.text + b.len, *vs = NULL, *ve = NULL;
    int pos = 0, in = 0;
    Line l;
    while (p && next_line(p, end, &l)) {
        if (l.kind == 's') {
            in = section && same(l.ns, l.ne, section);
            if (!section) pos = add_name(out, size, pos, l.ns, l.ne);
        } else if (l.kind == 'k' && in) {
            if (!key) pos = add_name(out, size, pos, l.ns, l.ne);
            else if (!vs && same(l.ns, l.ne, key)) { vs = l.vs; ve = l.ve; }
        }
        p = l.next;
    }
    if (!section || !key) {
        out[pos] = 0;
        free(b.text);
        return pos;
    }
    if (!vs) { vs = def ? def : ""; ve = vs + strlen(vs); }
    int n = ve - vs;
    if (n > size - 1) n = size - 1;
    memcpy(out, vs, n);
    out[n] = 0;
    free(b.text);
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *out, int size, const char *file)
{
    return GetPrivateProfileStringA(section, key, def, out, size, file);
}

long WritePrivateProfileStringA(const char *section, const char *key, const char *value,
                                const char *file)
{
    if (!section) return 0;
    char *path = unix_path(file);
    Buf b = read_file(path);
    const char *p = b.text, *end = b.text + b.len;
    const char *sec_start = NULL, *sec_end = NULL, *key_start = NULL, *key_end = NULL;
    Line l;
    int in = 0;
    while (p && next_line(p, end, &l)) {
        if (l.kind == 's') {
            if (in) { sec_end = l.start; in = 0; }
            if (!sec_start && same(l.ns, l.ne, section)) { sec_start = l.start; in = 1; }
        } else if (l.kind == 'k' && in && key && !key_start && same(l.ns, l.ne, key)) {
            key_start = l.start; key_end = l.next;
        }
        p = l.next;
    }
    if (sec_start && !sec_end) sec_end = end;
    FILE *f = NULL;
    /* Text before the change, the change, and text after it. */
    const char *cut_s = end, *cut_e = end;
    char *add = NULL;
    if (!key) {
        if (sec_start) { cut_s = sec_start; cut_e = sec_end; }
    } else if (key_start) {
        cut_s = key_start; cut_e = key_end;
        if (value && asprintf(&add, "%s=%s\n", key, value) < 0) add = NULL;
    } else if (value) {
        if (sec_start) {
            /* Keeps the new key before the blank lines that end the section. */
            const char *q = sec_end, *r;
            while (q > sec_start && q[-1] == '\n') {
                r = q - 1;
                if (r > sec_start && r[-1] == '\r') r--;
                if (r > sec_start && r[-1] == '\n') q = r;
                else break;
            }
            cut_s = cut_e = q;
            if (cut_s > sec_start && cut_s[-1] != '\n') {
                if (asprintf(&add, "\n%s=%s\n", key, value) < 0) add = NULL;
            } else if (asprintf(&add, "%s=%s\n", key, value) < 0) add = NULL;
        } else {
            const char *nl = (b.len && end[-1] != '\n') ? "\n" : "";
            if (asprintf(&add, "%s[%s]\n%s=%s\n", nl, section, key, value) < 0) add = NULL;
        }
    }
    if (cut_s == cut_e && !add) {
        free(path);
        free(b.text);
        return 1;
    }
    f = fopen(path, "wb");
    free(path);
    if (!f) { free(b.text); free(add); return 0; }
    if (b.text) fwrite(b.text, 1, cut_s - b.text, f);
    if (add) fputs(add, f);
    if (b.text) fwrite(cut_e, 1, end - cut_e, f);
    fclose(f);
    free(b.text);
    free(add);
    return 1;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    return WritePrivateProfileStringA(section, key, value, file);
}

/* ---------------------------------------------------------------- user32: X windows */

static Display *dpy;
static pthread_mutex_t dpy_lock = PTHREAD_MUTEX_INITIALIZER;
static Atom post_atom, net_wm_name, utf8_string;
static XErrorHandler prev_handler;

/* Windows vanish between a query and the next call: errors on this connection are ignored. */
static Display *hk_dpy;

static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy || d == hk_dpy) return 0;
    return prev_handler ? prev_handler(d, e) : 0;
}

static void catch_errors(void)
{
    XErrorHandler h = XSetErrorHandler(on_error);
    if (h != on_error) prev_handler = h;
}

static Display *display(void)
{
    if (!dpy) {
        dpy = XOpenDisplay(NULL);
        if (!dpy) return NULL;
        catch_errors();
        post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
        net_wm_name = XInternAtom(dpy, "_NET_WM_NAME", False);
        utf8_string = XInternAtom(dpy, "UTF8_STRING", False);
    }
    return dpy;
}

static Window parent_of(Display *d, Window w, Window *root)
{
    Window r = 0, parent = 0, *kids = NULL;
    unsigned int n = 0;
    if (!XQueryTree(d, w, &r, &parent, &kids, &n)) parent = 0;
    if (kids) XFree(kids);
    if (root) *root = r;
    return parent;
}

/* A form's Handle: the first child of its whole window (a child of the root); 0 if none. */
static Window first_child(Display *d, Window w)
{
    Window r, p, *kids = NULL, c = 0;
    unsigned int n = 0;
    if (XQueryTree(d, w, &r, &p, &kids, &n) && n > 0) c = kids[0];
    if (kids) XFree(kids);
    return c;
}

typedef int (*WNDENUMPROC)(void *hwnd, int lparam);

int EnumWindows(WNDENUMPROC proc, int lparam)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    Window r, p, *kids = NULL, *list = NULL;
    unsigned int n = 0, i;
    if (d && XQueryTree(d, DefaultRootWindow(d), &r, &p, &kids, &n)) {
        list = calloc(n + 1, sizeof(Window));
        for (i = 0; i < n; i++) {
            list[i] = first_child(d, kids[i]);
            if (!list[i]) list[i] = kids[i];
        }
    }
    if (kids) XFree(kids);
    pthread_mutex_unlock(&dpy_lock);
    /* The callback may call back into this library, so the lock is not held here. */
    for (i = 0; list && i < n; i++)
        if (!proc((void *)list[i], lparam)) break;
    free(list);
    return d != NULL;
}

/* Copies UTF-8 into a UTF-16 buffer, NUL-ended and cut to fit; returns the units written. */
static int to_utf16(const unsigned char *s, WCHAR *out, int max)
{
    int n = 0;
    if (!out || max <= 0) return 0;
    while (s && *s && n < max - 1) {
        unsigned int c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        for (; more && (*s & 0xC0) == 0x80; more--) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > max - 1) break;
            c -= 0x10000;
            out[n++] = 0xD800 | (c >> 10);
            out[n++] = 0xDC00 | (c & 0x3FF);
        } else {
            out[n++] = c;
        }
    }
    out[n] = 0;
    return n;
}

static unsigned char *window_name(Display *d, Window w)
{
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(d, w, net_wm_name, 0, 1024, False, utf8_string, &type, &format,
                           &count, &after, &data) == Success && data && count) return data;
    if (data) XFree(data);
    char *name = NULL;
    if (XFetchName(d, w, &name) && name) return (unsigned char *)name;
    return NULL;
}

int GetWindowTextW(void *hwnd, WCHAR *out, int max)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    int n = 0;
    if (d) {
        Window w = (Window)hwnd, root;
        unsigned char *name = window_name(d, w);
        if (!name) {
            Window p = parent_of(d, w, &root);
            if (p) name = window_name(d, p);
        }
        n = to_utf16(name, out, max);
        if (name) XFree(name);
    } else if (out && max > 0) {
        out[0] = 0;
    }
    pthread_mutex_unlock(&dpy_lock);
    return n;
}

int GetClassNameW(void *hwnd, WCHAR *out, int max)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    XClassHint hint = { NULL, NULL };
    int n;
    if (d && XGetClassHint(d, (Window)hwnd, &hint) && hint.res_class)
        n = to_utf16((unsigned char *)hint.res_class, out, max);
    else
        n = to_utf16((const unsigned char *)"WindowsForms10.Window.8.app.0", out, max);
    if (hint.res_name) XFree(hint.res_name);
    if (hint.res_class) XFree(hint.res_class);
    pthread_mutex_unlock(&dpy_lock);
    return n;
}

static int post(Display *d, Window w, long msg, long wparam, long lparam)
{
    XEvent e;
    memset(&e, 0, sizeof e);
    e.xclient.type = ClientMessage;
    e.xclient.window = w;
    e.xclient.message_type = post_atom;
    e.xclient.format = 32;
    e.xclient.data.l[0] = (long)w;
    e.xclient.data.l[1] = msg;
    e.xclient.data.l[2] = wparam;
    e.xclient.data.l[3] = lparam;
    int ok = XSendEvent(d, w, False, NoEventMask, &e) != 0;
    XFlush(d);
    return ok;
}

int PostMessageW(void *hwnd, int msg, uintptr_t wparam, uintptr_t lparam)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    int ok = d && post(d, (Window)hwnd, msg, (long)wparam, (long)lparam);
    pthread_mutex_unlock(&dpy_lock);
    return ok;
}

int PostMessage(void *hwnd, int msg, uintptr_t wparam, uintptr_t lparam)
{
    return PostMessageW(hwnd, msg, wparam, lparam);
}

int PostMessageA(void *hwnd, int msg, uintptr_t wparam, uintptr_t lparam)
{
    return PostMessageW(hwnd, msg, wparam, lparam);
}

/* WM_COPYDATA: a ring of slots in a file every process maps at the same address. */
#define WM_COPYDATA 0x004A
#define SHARED_ADDR ((void *)0x30000000)
#define SLOT_SIZE 4096
#define SLOTS 255

typedef struct { intptr_t dwData; int cbData; void *lpData; } COPYDATASTRUCT;
typedef struct { unsigned int next; } SharedHeader;

static SharedHeader *shared;

__attribute__((constructor)) static void map_shared(void)
{
    char name[64];
    snprintf(name, sizeof name, "/win32-stand-in-copydata-%d", (int)getuid());
    int fd = shm_open(name, O_RDWR | O_CREAT, 0600);
    if (fd < 0) return;
    size_t size = (size_t)SLOT_SIZE * (SLOTS + 1);
    if (ftruncate(fd, size) == 0) {
        void *p = mmap(SHARED_ADDR, size, PROT_READ | PROT_WRITE,
                       MAP_SHARED | MAP_FIXED_NOREPLACE, fd, 0);
        if (p == SHARED_ADDR) shared = p;
        else if (p != MAP_FAILED) munmap(p, size);
    }
    close(fd);
}

intptr_t SendMessageW(void *hwnd, int msg, uintptr_t wparam, uintptr_t lparam)
{
    if (msg != WM_COPYDATA || !shared || !lparam)
        return PostMessageW(hwnd, msg, wparam, lparam);
    const COPYDATASTRUCT *src = (const COPYDATASTRUCT *)lparam;
    if (src->cbData < 0 || (size_t)src->cbData > SLOT_SIZE - sizeof(COPYDATASTRUCT)) return 0;
    unsigned int i = __atomic_fetch_add(&shared->next, 1, __ATOMIC_SEQ_CST) % SLOTS;
    char *slot = (char *)shared + (size_t)SLOT_SIZE * (i + 1);
    COPYDATASTRUCT *dst = (COPYDATASTRUCT *)slot;
    dst->dwData = src->dwData;
    dst->cbData = src->cbData;
    dst->lpData = slot + sizeof(COPYDATASTRUCT);
    if (src->cbData) memcpy(dst->lpData, src->lpData, src->cbData);
    return PostMessageW(hwnd, msg, wparam, (uintptr_t)dst);
}

intptr_t SendMessage(void *hwnd, int msg, uintptr_t wparam, uintptr_t lparam)
{
    return SendMessageW(hwnd, msg, wparam, lparam);
}

void *GetParent(void *hwnd)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    Window p = 0, root = 0;
    if (d) {
        p = parent_of(d, (Window)hwnd, &root);
        if (p == root || (p && parent_of(d, p, NULL) == root)) p = 0;
    }
    pthread_mutex_unlock(&dpy_lock);
    return (void *)p;
}

int WindowFromPoint(int x, int y)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    Window found = 0;
    if (d) {
        Window from = DefaultRootWindow(d), child = 0;
        int cx, cy;
        /* Descends through the mapped child holding the point, to the deepest one. */
        while (XTranslateCoordinates(d, DefaultRootWindow(d), from, x, y, &cx, &cy, &child) &&
               child) {
            found = from = child;
        }
        /* Windows counts a form's frame in its window; Mono, with no window manager, draws
         * none, so a form tucked at the top or left edge leaves nothing drawn where Windows
         * leaves its frame's last pixels. There the topmost shown form whose Handle (the first
         * child of a root child), taken unclipped, holds the point gives that Handle. */
        Window r, p, *kids = NULL;
        unsigned int n = 0;
        if (!found && XQueryTree(d, DefaultRootWindow(d), &r, &p, &kids, &n)) {
            while (!found && n-- > 0) {
                Window h;
                XWindowAttributes top, in;
                if (XGetWindowAttributes(d, kids[n], &top) && top.map_state == IsViewable &&
                    (h = first_child(d, kids[n])) && XGetWindowAttributes(d, h, &in) &&
                    x >= top.x + in.x && x < top.x + in.x + in.width &&
                    y >= top.y + in.y && y < top.y + in.y + in.height)
                    found = h;
            }
        }
        if (kids) XFree(kids);
    }
    pthread_mutex_unlock(&dpy_lock);
    return (int)found;
}

int GetSystemMetrics(int index)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    int v = 0;
    if (d && index == 0) v = DisplayWidth(d, DefaultScreen(d));
    if (d && index == 1) v = DisplayHeight(d, DefaultScreen(d));
    pthread_mutex_unlock(&dpy_lock);
    return v;
}

typedef struct { int x, y; } POINT;

int GetCursorPos(POINT *pt)
{
    pthread_mutex_lock(&dpy_lock);
    Display *d = display();
    Window r, c;
    int rx = 0, ry = 0, wx, wy;
    unsigned int mask;
    int ok = d && XQueryPointer(d, DefaultRootWindow(d), &r, &c, &rx, &ry, &wx, &wy, &mask);
    pthread_mutex_unlock(&dpy_lock);
    if (pt) { pt->x = rx; pt->y = ry; }
    return ok;
}

/* Hotkeys: grabbed on the root by a connection of their own, read by a listening thread. */
#define WM_HOTKEY 0x0312
#define MOD_ALT 1
#define MOD_CONTROL 2
#define MOD_SHIFT 4

typedef struct { Window w; int id; KeyCode code; unsigned int mods; int used; } HotKey;

static pthread_mutex_t hk_lock = PTHREAD_MUTEX_INITIALIZER;
static HotKey hotkeys[64];
static const unsigned int lock_mods[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void *listen_keys(void *unused)
{
    struct pollfd pfd = { ConnectionNumber(hk_dpy), POLLIN, 0 };
    (void)unused;
    for (;;) {
        poll(&pfd, 1, 100);
        pthread_mutex_lock(&hk_lock);
        while (XPending(hk_dpy)) {
            XEvent e;
            XNextEvent(hk_dpy, &e);
            if (e.type != KeyPress) continue;
            unsigned int mods = e.xkey.state & (ShiftMask | ControlMask | Mod1Mask);
            for (int i = 0; i < 64; i++)
                if (hotkeys[i].used && hotkeys[i].code == e.xkey.keycode && hotkeys[i].mods == mods)
                    post(hk_dpy, hotkeys[i].w, WM_HOTKEY, hotkeys[i].id, 0);
        }
        pthread_mutex_unlock(&hk_lock);
    }
    return NULL;
}

static void grab(HotKey *k, int on)
{
    Window root = DefaultRootWindow(hk_dpy);
    for (int i = 0; i < 4; i++) {
        if (on) XGrabKey(hk_dpy, k->code, k->mods | lock_mods[i], root, False, GrabModeAsync,
                         GrabModeAsync);
        else XUngrabKey(hk_dpy, k->code, k->mods | lock_mods[i], root);
    }
    XFlush(hk_dpy);
}

int RegisterHotKey(void *hwnd, int id, unsigned int mods, unsigned int vk)
{
    pthread_mutex_lock(&hk_lock);
    if (!hk_dpy) {
        hk_dpy = XOpenDisplay(NULL);
        catch_errors();
        pthread_t t;
        if (hk_dpy) post_atom = XInternAtom(hk_dpy, "_SWF_PostMessageAtom", False);
        if (!hk_dpy || pthread_create(&t, NULL, listen_keys, NULL) != 0) {
            pthread_mutex_unlock(&hk_lock);
            return 0;
        }
        pthread_detach(t);
    }
    KeySym sym = vk >= 'A' && vk <= 'Z' ? XK_a + (vk - 'A') : vk >= '0' && vk <= '9' ? vk : 0;
    KeyCode code = sym ? XKeysymToKeycode(hk_dpy, sym) : 0;
    int ok = 0;
    for (int i = 0; code && i < 64; i++) {
        if (hotkeys[i].used) continue;
        HotKey *k = &hotkeys[i];
        k->w = (Window)hwnd;
        k->id = id;
        k->code = code;
        k->mods = (mods & MOD_ALT ? Mod1Mask : 0) | (mods & MOD_CONTROL ? ControlMask : 0) |
                  (mods & MOD_SHIFT ? ShiftMask : 0);
        k->used = 1;
        grab(k, 1);
        XSync(hk_dpy, False);
        ok = 1;
        break;
    }
    pthread_mutex_unlock(&hk_lock);
    return ok;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int ok = 0;
    pthread_mutex_lock(&hk_lock);
    for (int i = 0; hk_dpy && i < 64; i++) {
        if (hotkeys[i].used && hotkeys[i].w == (Window)hwnd && hotkeys[i].id == id) {
            grab(&hotkeys[i], 0);
            hotkeys[i].used = 0;
            ok = 1;
        }
    }
    pthread_mutex_unlock(&hk_lock);
    return ok;
}
