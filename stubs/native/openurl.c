/* Stand-in plumbing for the browser (the README names it): Mono 6.8's Process.Start(url) looks the URL up as a
 * program and never falls back to xdg-open (its fallback returns early). Preloaded with LD_PRELOAD, this library
 * lets Mono take an http(s) URL, or a limecrm: (the Lime Windows client), skype:, mailto: or tel: link, for a program and runs xdg-open
 * (found on PATH: stubs/bin/xdg-open) with it. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static const char *lenke(const char *path)
{
    const char *u = path ? strstr(path, "http:/") : NULL;
    if (path && !u) u = strstr(path, "https:/");
    if (path && !u) u = strcasestr(path, "limecrm:");
    if (path && !u) u = strcasestr(path, "skype:");
    if (path && !u) u = strcasestr(path, "mailto:");
    if (path && !u) u = strcasestr(path, "tel:");
    return u;
}

static int url(const char *path)
{
    return lenke(path) != NULL;
}

#define EKTE(navn, type) static type ekte; if (!ekte) ekte = (type)dlsym(RTLD_NEXT, navn)
typedef int (*access_t)(const char *, int);
typedef int (*stat_t)(const char *, struct stat *);
typedef int (*open_t)(const char *, int, ...);
typedef int (*execve_t)(const char *, char *const[], char *const[]);

int access(const char *path, int mode)
{
    EKTE("access", access_t);
    return url(path) ? 0 : ekte(path, mode);
}

int stat(const char *path, struct stat *st)
{
    EKTE("stat", stat_t);
    if (!url(path)) return ekte(path, st);
    memset(st, 0, sizeof *st);
    st->st_mode = S_IFREG | 0755;
    return 0;
}

int open(const char *path, int flags, ...)
{
    EKTE("open", open_t);
    va_list ap; va_start(ap, flags); mode_t mode = va_arg(ap, mode_t); va_end(ap);
    return ekte(url(path) ? "/dev/null" : path, flags, mode);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    EKTE("execve", execve_t);
    if (url(path)) {
        char *nye[] = { "xdg-open", (char *)(argv && argv[0] && url(argv[0]) ? lenke(argv[0]) : lenke(path)), NULL };
        return execvpe("xdg-open", nye, envp);
    }
    return ekte(path, argv, envp);
}
