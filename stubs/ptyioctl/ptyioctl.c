/*
 * RS-232C 機器のモデム制御線の代わり (LD_PRELOAD で読み込む)
 * 疑似端末 (socat の pty の組) を機器の代わりにすると、Mono の SerialPort.Open は
 * TIOCMGET が "Inappropriate ioctl for device" で断られて失敗する。
 * ここでは ioctl を包み、端末なのにモデム制御の ioctl (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) を
 * 断られたとき (= pty) だけ、fd ごとの DTR/RTS を覚えて真似る。CTS, DSR, CD は常にオン。
 * それ以外の ioctl はそのまま本物に渡す。
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 4096
static int s_lines[MAX_FD];	/* fd ごとのモデム制御線 (TIOCM_DTR, TIOCM_RTS) */

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	int *bits, res, err, saved = errno;

	va_start(ap, request);
	bits = va_arg(ap, int *);
	va_end(ap);
	if (real == NULL) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

	res = real(fd, request, bits);
	err = errno;
	if (res == 0 || err != ENOTTY || fd < 0 || fd >= MAX_FD || bits == NULL
		|| (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
		|| !isatty(fd)) {
		errno = err;
		return res;
	}
	switch (request) {
	case TIOCMGET: *bits = s_lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR; break;
	case TIOCMSET: s_lines[fd] = *bits & (TIOCM_DTR | TIOCM_RTS); break;
	case TIOCMBIS: s_lines[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS); break;
	case TIOCMBIC: s_lines[fd] &= ~*bits; break;
	}
	errno = saved;
	return 0;
}
