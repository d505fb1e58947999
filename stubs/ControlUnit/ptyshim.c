/* Part of the control-unit stand-in: preloaded (LD_PRELOAD) into the program so that Mono's
   SerialPort works on the simulator's pseudo-terminal.
   - A pty has no modem lines: the modem line ioctls fail there with "Inappropriate ioctl for
     device"; this makes them succeed.
   - Mono's ReadExisting reads BytesToRead bytes after waiting (poll) for input, so with nothing
     to read it waits forever, where the program expects "" at once: a poll for input on a
     terminal with no bytes waiting answers at once, and the read of 0 bytes returns "". */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int (*real_ioctl)(int, unsigned long, void *);
static int (*real_poll)(struct pollfd *, nfds_t, int);

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result < 0 && errno == ENOTTY
        && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET && arg) *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return result;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    int waiting = 0;
    if (!real_poll) real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if (nfds == 1 && fds[0].events == POLLIN && isatty(fds[0].fd)
        && real_ioctl(fds[0].fd, FIONREAD, &waiting) == 0 && waiting == 0) {
        fds[0].revents = POLLIN;
        return 1;
    }
    return real_poll(fds, nfds, timeout);
}
