/*
 * Stand-in for the FTDI USB driver FTD2XX.dll (ExtUsb.cs): lists the devices that the setting
 * FTD2XX_DEVICES names, as "serial:description" entries separated by ';' (none when unset).
 * No device can be opened here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { FT_OK = 0, FT_DEVICE_NOT_FOUND = 2, FT_INVALID_PARAMETER = 6 };
#define FT_LIST_NUMBER_ONLY 0x80000000u
#define FT_LIST_BY_INDEX 0x40000000u
#define FT_OPEN_BY_DESCRIPTION 2u

typedef struct {
    uint32_t Flags, Type, ID, LocId;
    char SerialNumber[16];
    char Description[64];
    uint32_t ftHandle;
} node_t;

/* Reads device i's serial and description from the setting; returns 0 when there is no such device. */
static int device(uint32_t i, char serial[16], char desc[64])
{
    const char *p = getenv("FTD2XX_DEVICES");
    while (p && *p && i--) {
        p = strchr(p, ';');
        p = p ? p + 1 : NULL;
    }
    if (!p || !*p)
        return 0;
    size_t n = strcspn(p, ";"), s = strcspn(p, ":;");
    memset(serial, 0, 16);
    memset(desc, 0, 64);
    memcpy(serial, p, s < 15 ? s : 15);
    if (s < n)
        memcpy(desc, p + s + 1, n - s - 1 < 63 ? n - s - 1 : 63);
    return 1;
}

static uint32_t count(void)
{
    char s[16], d[64];
    uint32_t n = 0;
    while (device(n, s, d))
        n++;
    return n;
}

int FT_ListDevices(void *arg1, char *arg2, uint32_t flags)
{
    char s[16], d[64];
    if (flags & FT_LIST_NUMBER_ONLY) {
        *(uint32_t *)arg1 = count();
        return FT_OK;
    }
    if (!(flags & FT_LIST_BY_INDEX))
        return FT_INVALID_PARAMETER;
    if (!device((uint32_t)(uintptr_t)arg1, s, d))
        return FT_DEVICE_NOT_FOUND;
    if ((flags & 3) == FT_OPEN_BY_DESCRIPTION)
        memcpy(arg2, d, 64);
    else
        memcpy(arg2, s, 16);
    return FT_OK;
}

int FT_CreateDeviceInfoList(uint32_t *num)
{
    *num = count();
    return FT_OK;
}

int FT_GetDeviceInfoList(node_t *list, uint32_t *num)
{
    uint32_t n = 0;
    while (n < *num && device(n, list[n].SerialNumber, list[n].Description)) {
        list[n].Flags = list[n].Type = list[n].ID = list[n].LocId = list[n].ftHandle = 0;
        n++;
    }
    *num = n;
    return FT_OK;
}
