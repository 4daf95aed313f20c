/*
 * Stand-in for a virtual COM port driver: lets Mono's SerialPort open a pty.
 *
 * A virtual COM pair here is a socat pty pair. Mono's native serial helper reads and sets
 * the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) while opening a port, and a pty
 * rejects those requests with ENOTTY, so SerialPort.Open throws. Loaded with LD_PRELOAD,
 * this wraps ioctl: when one of those requests fails, it succeeds instead and the lines
 * are kept here (DTR, RTS, CTS, DSR and CD up to start with). Every other request goes to
 * the real ioctl unchanged.
 *
 * Build: gcc -shared -fPIC -o libvcom_preload.so vcom_preload.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == 0 || errno != ENOTTY)
        return ret;

    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = lines;
        return 0;
    case TIOCMSET:
        lines = *(int *)arg;
        return 0;
    case TIOCMBIS:
        lines |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        lines &= ~*(int *)arg;
        return 0;
    }
    return ret;
}
