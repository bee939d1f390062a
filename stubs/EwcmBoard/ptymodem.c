/* Part of the EWCM board stand-in (not part of the program). A pseudo-terminal is no serial line: it has
 * no modem lines, so Linux refuses the modem-control ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) with
 * ENOTTY, and it keeps no parity, so glibc's tcsetattr reports EINVAL when asked for odd or even parity.
 * Mono's SerialPort fails on both when it opens the port (DTR/RTS) and when it sets the parity.
 * Preloaded into the updater (LD_PRELOAD), this answers those calls for a pseudo-terminal as a serial port
 * would (lines low, parity taken); every other call is passed on unchanged. Built by start.sh into
 * bin/ptymodem.so. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int actions, const struct termios *termios)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios applied;
    int result;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, termios);
    /* glibc's check after the call failed: the pseudo-terminal forces no parity and 8 bits, and took the rest. */
    if (result == -1 && errno == EINVAL && (termios->c_cflag & PARENB) && tcgetattr(fd, &applied) == 0
        && (applied.c_cflag & ~(CSIZE | PARENB | CREAD)) == (termios->c_cflag & ~(CSIZE | PARENB | CREAD)))
        return 0;
    return result;
}
