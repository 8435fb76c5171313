/*
 * Stand-in for the cable's modem lines, loaded with LD_PRELOAD.
 * A pseudo-terminal has no RTS/DTR lines, so Mono's SerialPort.Open fails on it with
 * "Inappropriate ioctl for device". When the real ioctl refuses TIOCMGET, TIOCMSET,
 * TIOCMBIS or TIOCMBIC with ENOTTY or EINVAL, this answers it and keeps the line bits it was given.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= 1024)
        return r;

    int *bits = arg;
    switch (request) {
    case TIOCMGET: *bits = lines[fd]; break;
    case TIOCMSET: lines[fd] = *bits; break;
    case TIOCMBIS: lines[fd] |= *bits; break;
    case TIOCMBIC: lines[fd] &= ~*bits; break;
    default: return r;
    }
    errno = 0;
    return 0;
}
