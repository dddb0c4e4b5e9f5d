/* Stand-in for the Windows API functions (user32, gdi32, shell32, kernel32) that ZenneLin declares
 * with DllImport and Mono on Linux does not have. ZenneLin.exe.config maps those DLLs here with
 * <dllmap>, so the program's calls stay as they are.
 * Build: gcc -shared -fPIC -O2 -o libzennelinwin.so stubs/native/winapi.c -lX11 -lpthread */
#include <dlfcn.h>
#include <iconv.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/XKBlib.h>
#include <X11/keysym.h>

/* user32: a key combination can be registered once, and stays registered until UnregisterHotKey
 * with the same window and id. While registered, the key is grabbed on the X root window (also with
 * CapsLock and NumLock on) through an own display connection; a thread waits for its presses and posts
 * WM_HOTKEY (0x0312, wparam the id, lparam vk << 16 | mod) to the window the way Mono's X11 driver
 * posts messages: a ClientMessage of type _SWF_PostMessageAtom with hwnd, msg, wparam and lparam,
 * sent to the window (Mono's hwnd is its X window). */
static struct { intptr_t hwnd; int id, mod, vk; } hotkeys[64];
static int antall;
static Display *dpy;
static Atom postAtom;
static pthread_mutex_t laas = PTHREAD_MUTEX_INITIALIZER;

/* MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8 */
static unsigned xmodifier(int mod)
{
    return (mod & 1 ? Mod1Mask : 0) | (mod & 2 ? ControlMask : 0) | (mod & 4 ? ShiftMask : 0) | (mod & 8 ? Mod4Mask : 0);
}

/* VK_F1..VK_F24 are 0x70..0x87; letters and digits have the codes of their keysyms */
static KeyCode xtast(int vk)
{
    return XKeysymToKeycode(dpy, vk >= 0x70 && vk <= 0x87 ? XK_F1 + vk - 0x70 : vk);
}

static void grip(int i, int paa)
{
    static const unsigned laaser[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
    KeyCode tast = xtast(hotkeys[i].vk);
    XkbDescPtr xkb = paa ? XkbGetMap(dpy, XkbKeyActionsMask, XkbUseCoreKbd) : NULL;
    if (xkb && XkbKeyHasActions(xkb, tast)) {
        /* the server's own actions on the key (Ctrl+Alt+F1..F12 switch VT) would take the press before the grab */
        memset(XkbKeyActionsPtr(xkb, tast), 0, XkbKeyNumActions(xkb, tast) * sizeof(XkbAction));
        XkbMapChangesRec endring = { .changed = XkbKeyActionsMask, .first_key_act = tast, .num_key_acts = 1 };
        XkbChangeMap(dpy, xkb, &endring);
    }
    if (xkb)
        XkbFreeKeyboard(xkb, 0, True);
    for (int l = 0; l < 4; l++)
        if (paa)
            XGrabKey(dpy, tast, xmodifier(hotkeys[i].mod) | laaser[l], DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(dpy, tast, xmodifier(hotkeys[i].mod) | laaser[l], DefaultRootWindow(dpy));
    XFlush(dpy);
}

static void *lytt(void *ingen)
{
    XEvent e;
    for (;;) {
        XNextEvent(dpy, &e);
        pthread_mutex_lock(&laas);
        for (int i = 0; e.type == KeyPress && i < antall; i++)
            if (e.xkey.keycode == xtast(hotkeys[i].vk)
                && (e.xkey.state & (Mod1Mask | ControlMask | ShiftMask | Mod4Mask)) == xmodifier(hotkeys[i].mod)) {
                XEvent m = { .xclient = { .type = ClientMessage, .window = hotkeys[i].hwnd, .message_type = postAtom,
                    .format = 32, .data.l = { hotkeys[i].hwnd, 0x0312, hotkeys[i].id, (long)hotkeys[i].vk << 16 | hotkeys[i].mod } } };
                XSendEvent(dpy, hotkeys[i].hwnd, False, NoEventMask, &m);
                XFlush(dpy);
            }
        pthread_mutex_unlock(&laas);
    }
    return NULL;
}

int RegisterHotKey(intptr_t hwnd, int id, int mod, int vk)
{
    pthread_t traad;
    for (int i = 0; i < antall; i++)
        if (hotkeys[i].mod == mod && hotkeys[i].vk == vk)
            return 0;
    if (antall == 64)
        return 0;
    if (!dpy && XInitThreads() && (dpy = XOpenDisplay(NULL))) {
        postAtom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
        pthread_create(&traad, NULL, lytt, NULL);
    }
    if (!dpy || !xtast(vk))
        return 0;
    pthread_mutex_lock(&laas);
    hotkeys[antall].hwnd = hwnd;
    hotkeys[antall].id = id;
    hotkeys[antall].mod = mod;
    hotkeys[antall++].vk = vk;
    grip(antall - 1, 1);
    pthread_mutex_unlock(&laas);
    return 1;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    for (int i = 0; i < antall; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            pthread_mutex_lock(&laas);
            grip(i, 0);
            hotkeys[i] = hotkeys[--antall];
            pthread_mutex_unlock(&laas);
            return 1;
        }
    return 0;
}

/* user32 window calls: the window manager keeps the stacking, so these report success and
 * no foreground window or extended style. */
int SetForegroundWindow(intptr_t hwnd) { return 1; }
intptr_t GetForegroundWindow(void) { return 0; }
int BringWindowToTop(intptr_t hwnd) { return 1; }
int SetWindowPos(intptr_t hwnd, int after, int x, int y, int cx, int cy, unsigned flags) { return 1; }
int GetWindowLongA(intptr_t hwnd, int index) { return 0; }
void keybd_event(unsigned char vk, unsigned char scan, uint32_t flags, uint32_t extra) { }

/* gdi32: VERTRES (10) and DESKTOPVERTRES (117) both give the X screen's height in pixels, so the
 * scaling factor is 1; 0 without a display or for other indexes. */
int GetDeviceCaps(intptr_t hdc, int index)
{
    static int hoyde = -1;
    if (hoyde < 0) {
        void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
        void *(*open)(const char *) = x11 ? dlsym(x11, "XOpenDisplay") : NULL;
        int (*skjerm)(void *) = x11 ? dlsym(x11, "XDefaultScreen") : NULL;
        int (*hent)(void *, int) = x11 ? dlsym(x11, "XDisplayHeight") : NULL;
        int (*lukk)(void *) = x11 ? dlsym(x11, "XCloseDisplay") : NULL;
        void *dpy = open && skjerm && hent && lukk ? open(NULL) : NULL;
        hoyde = dpy ? hent(dpy, skjerm(dpy)) : 0;
        if (dpy)
            lukk(dpy);
    }
    return index == 10 || index == 117 ? hoyde : 0;
}

/* shell32: only FOLDERID_Downloads, which is $XDG_DOWNLOAD_DIR or $HOME/Downloads. The path is a
 * UTF-16 string from malloc, which Marshal.FreeCoTaskMem frees under Mono. */
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;

int SHGetKnownFolderPath(const GUID *id, int flags, intptr_t token, char **path)
{
    static const GUID downloads = { 0x374DE290, 0x123F, 0x4565, { 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B } };
    char mappe[4096];
    const char *xdg = getenv("XDG_DOWNLOAD_DIR"), *home = getenv("HOME");
    *path = NULL;
    if (memcmp(id, &downloads, sizeof downloads) != 0)
        return (int)0x80070002; /* file not found */
    snprintf(mappe, sizeof mappe, "%s", xdg && *xdg ? xdg : "");
    if (!*mappe)
        snprintf(mappe, sizeof mappe, "%s/Downloads", home ? home : "");
    size_t inn = strlen(mappe), ut = 2 * inn + 2;
    char *fra = mappe, *til = *path = calloc(1, ut);
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    iconv(cd, &fra, &inn, &til, &ut);
    iconv_close(cd);
    return 0;
}

/* kernel32 */
int RtlZeroMemory(void *destination, int length)
{
    memset(destination, 0, length);
    return 1;
}
