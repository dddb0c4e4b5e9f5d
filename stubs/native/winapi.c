/* Stand-in for the Windows API functions (user32, gdi32, shell32, kernel32) that ZenneLin declares
 * with DllImport and Mono on Linux does not have. ZenneLin.exe.config maps those DLLs here with
 * <dllmap>, so the program's calls stay as they are.
 * Build: gcc -shared -fPIC -O2 -o libzennelinwin.so stubs/native/winapi.c */
#include <dlfcn.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* user32: a key combination can be registered once, and stays registered until UnregisterHotKey
 * with the same window and id. Nothing sends WM_HOTKEY. */
static struct { intptr_t hwnd; int id, mod, vk; } hotkeys[64];
static int antall;

int RegisterHotKey(intptr_t hwnd, int id, int mod, int vk)
{
    for (int i = 0; i < antall; i++)
        if (hotkeys[i].mod == mod && hotkeys[i].vk == vk)
            return 0;
    if (antall == 64)
        return 0;
    hotkeys[antall].hwnd = hwnd;
    hotkeys[antall].id = id;
    hotkeys[antall].mod = mod;
    hotkeys[antall++].vk = vk;
    return 1;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    for (int i = 0; i < antall; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            hotkeys[i] = hotkeys[--antall];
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
