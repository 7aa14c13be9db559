/*
 * Stand-in for the reader driver's native libraries feisc, fetcp and feusb.
 *
 * The build compiles this file once under each name that DllImport looks for (feisc.dll,
 * fetcp.dll, feusb.dll, libfeisc.so). Every exported function hands its call, unchanged, to the
 * managed stand-in (DriverModule, NativeExports.cs), which registers one entry point per function
 * through SIM_Register when it is loaded. Before that no reader object exists in the process, so
 * the functions answer as the driver does for an unknown handle or a socket that is not open.
 */
#include <stddef.h>
#include <string.h>

typedef unsigned char u8;

enum {
	F_0x72, F_0xB0, F_0xB1, F_0xB2, F_0xB3, F_0xBD, F_0xBF, F_0xC0,
	F_ISC_ADD, F_ISC_DEL, F_TCP_STATE, F_TCP_TEXT, F_USB_ADD, F_USB_DEL, F_COUNT
};

static void *table[F_COUNT];

#define UNKNOWN_HANDLE   (-4020)
#define NO_CONNECTION    (-1211)
#define USB_NO_HANDLE    (-1123)

void SIM_Register(int index, void *fn)
{
	if (index >= 0 && index < F_COUNT)
		table[index] = fn;
}

#define CALL(idx, type, fail, ...) \
	return table[idx] ? ((type)table[idx])(__VA_ARGS__) : (fail)

int FEISC_0x72_SetOutput(int hnd, u8 bus, u8 mode, u8 numOut, u8 *data)
{
	CALL(F_0x72, int (*)(int, u8, u8, u8, u8 *), UNKNOWN_HANDLE, hnd, bus, mode, numOut, data);
}

int FEISC_0xB0_ISOCmd(int hnd, u8 bus, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xB0, int (*)(int, u8, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xB1_ISOCustAndPropCmd(int hnd, u8 bus, int mode, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xB1, int (*)(int, u8, int, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, mode, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xB2_ISOCmd(int hnd, u8 bus, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xB2, int (*)(int, u8, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xB3_EPCCmd(int hnd, u8 bus, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xB3, int (*)(int, u8, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xBD_ISOTranspCmd(int hnd, int bus, u8 mode, int rspLength, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xBD, int (*)(int, int, u8, int, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, mode, rspLength, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xBF_ISOTranspCmd(int hnd, u8 bus, int mode, int rspLength, u8 *req, int reqLen, u8 *rsp, int *rspLen, int fmt)
{
	CALL(F_0xBF, int (*)(int, u8, int, int, u8 *, int, u8 *, int *, int), UNKNOWN_HANDLE, hnd, bus, mode, rspLength, req, reqLen, rsp, rspLen, fmt);
}

int FEISC_0xC0_SAMCmd_Sync(int hnd, u8 bus, int slot, int timeout, u8 *snd, int sndLen, u8 *rec, int *recLen)
{
	CALL(F_0xC0, int (*)(int, u8, int, int, u8 *, int, u8 *, int *), UNKNOWN_HANDLE, hnd, bus, slot, timeout, snd, sndLen, rec, recLen);
}

int FEISC_AddEventHandler4DotNet(int hnd, void *d, int evt)
{
	CALL(F_ISC_ADD, int (*)(int, void *, int), UNKNOWN_HANDLE, hnd, d, evt);
}

int FEISC_DelEventHandler4DotNet(int hnd, void *d, int evt)
{
	CALL(F_ISC_DEL, int (*)(int, void *, int), UNKNOWN_HANDLE, hnd, d, evt);
}

int FETCP_GetSocketState(const char *host, int port)
{
	CALL(F_TCP_STATE, int (*)(const char *, int), NO_CONNECTION, host, port);
}

int FETCP_GetErrorText(int error, char *text)
{
	if (table[F_TCP_TEXT])
		return ((int (*)(int, char *))table[F_TCP_TEXT])(error, text);
	strcpy(text, error == NO_CONNECTION ? "no connection" : "unknown error code");
	return 0;
}

int FEUSB_AddEventHandler4DotNet(int hnd, void *d, int evt)
{
	CALL(F_USB_ADD, int (*)(int, void *, int), USB_NO_HANDLE, hnd, d, evt);
}

int FEUSB_DelEventHandler4DotNet(int hnd, void *d, int evt)
{
	CALL(F_USB_DEL, int (*)(int, void *, int), USB_NO_HANDLE, hnd, d, evt);
}
