/*
 * Stand-in for Windows' user32.dll under Mono on Linux.
 *
 * The program calls four user32 functions (MessageBeep on a wrong bib,
 * IsIconic, ShowWindowAsync and SetForegroundWindow when a second instance
 * wakes the first). This library is built into libuser32.so next to
 * TimeMeasurementMan.exe and mapped in TimeMeasurementMan.exe.config with
 * <dllmap dll="user32.dll" target="libuser32.so"/>.
 */
#include <stdio.h>
#include <stdint.h>

/* Writes a BEL to stderr in place of the system sound. */
int MessageBeep(uint32_t type)
{
	(void)type;
	fputc('\a', stderr);
	fflush(stderr);
	return 1;
}

/* No window handles here: never iconic. */
int IsIconic(void *hWnd)
{
	(void)hWnd;
	return 0;
}

int ShowWindowAsync(void *hWnd, int nCmdShow)
{
	(void)hWnd;
	(void)nCmdShow;
	return 0;
}

int SetForegroundWindow(void *hWnd)
{
	(void)hWnd;
	return 0;
}
