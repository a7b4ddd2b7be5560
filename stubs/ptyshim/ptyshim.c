/*
 * Shim that lets Mono open a pty as a serial port (LD_PRELOAD=libptyshim.so). Mono's
 * SerialPort.Open always sets the modem lines (DTR, RTS), which a pty refuses with ENOTTY or
 * EINVAL. Here the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that fail that way
 * succeed instead: a read reports DSR, CTS and CD set, a change is accepted and ignored. Every
 * other call, and every call that succeeds, is left as it is.
 * A pty also drops, on tcflush(TCOFLUSH), what the stand-in on its other end has not read yet,
 * where a serial line would already have sent it; so on a pty the output is not flushed.
 *
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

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

static int is_pty(int fd)
{
    char name[64];
    return ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0;
}

int tcflush(int fd, int queue)
{
    static int (*real_tcflush)(int, int);

    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    if (is_pty(fd)) {
        if (queue == TCOFLUSH)
            return 0;
        if (queue == TCIOFLUSH)
            queue = TCIFLUSH;
    }
    return real_tcflush(fd, queue);
}
