/*
 * Shim that lets Mono open a pty as a serial port (LD_PRELOAD=libptyshim.so). Mono's
 * SerialPort.Open always sets the modem lines (DTR, RTS), which a pty refuses with ENOTTY or
 * EINVAL. Here the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that fail that way
 * succeed instead: a read reports DSR, CTS and CD set, a change is accepted and ignored. Every
 * other call, and every call that succeeds, is left as it is.
 *
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list args;
    void *arg;
    int result;

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        errno = 0;
        result = 0;
    }
    return result;
}
