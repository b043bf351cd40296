/*
 * Stand-in for the board's native driver (CFPGADrv). The board cannot be had here, so this plain
 * replacement keeps it in one file, CFPGADrv.dev in the working directory, opened for each call:
 *   0x00000-0x0FFFF  the EEPROM
 *   0x10000-0x1001F  the 32 output levels of GPIO set 0, one byte each
 *   0x10020-0x1003F  the 32 input levels of GPIO set 0, one byte each
 * Bytes past the end of the file read 0. Only the functions the library calls are here; the
 * status codes are those of CFPGADrvBridge.STATUS.
 */
#include <stdio.h>
#include <string.h>

#define FD_SUCCESS 0
#define FD_READ_FAIL 4
#define FD_WRITE_FAIL 5
#define FD_PARAM_OUT_OF_RANGE 6

#define DEV_FILE "CFPGADrv.dev"
#define GPO_BASE 0x10000L
#define GPI_BASE 0x10020L
#define GPIO_COUNT 32

static int dev_read(long offset, unsigned char *data, unsigned int length)
{
    FILE *f = fopen(DEV_FILE, "rb");
    memset(data, 0, length);
    if (f == NULL)
        return FD_SUCCESS; /* no file yet: every byte reads 0 */
    if (fseek(f, offset, SEEK_SET) != 0) {
        fclose(f);
        return FD_READ_FAIL;
    }
    fread(data, 1, length, f);
    int failed = ferror(f);
    fclose(f);
    return failed ? FD_READ_FAIL : FD_SUCCESS;
}

static int dev_write(long offset, const unsigned char *data, unsigned int length)
{
    FILE *f = fopen(DEV_FILE, "r+b");
    if (f == NULL)
        f = fopen(DEV_FILE, "w+b");
    if (f == NULL)
        return FD_WRITE_FAIL;
    int ok = fseek(f, offset, SEEK_SET) == 0 && fwrite(data, 1, length, f) == length;
    ok = fclose(f) == 0 && ok;
    return ok ? FD_SUCCESS : FD_WRITE_FAIL;
}

int FpgaPic_Init(void)
{
    return FD_SUCCESS;
}

int FpgaPic_Close(void)
{
    return FD_SUCCESS;
}

int FD_SetGPOByIndex(unsigned char set_num, unsigned char index, unsigned char value)
{
    if (set_num != 0 || index >= GPIO_COUNT)
        return FD_PARAM_OUT_OF_RANGE;
    return dev_write(GPO_BASE + index, &value, 1);
}

int FD_GetGPIByIndex(unsigned char set_num, unsigned char index, unsigned char *data)
{
    if (set_num != 0 || index >= GPIO_COUNT)
        return FD_PARAM_OUT_OF_RANGE;
    return dev_read(GPI_BASE + index, data, 1);
}

int FD_ReadEEPROM16(unsigned short offset, unsigned short length, unsigned char *data)
{
    return dev_read(offset, data, length);
}

int FD_WriteEEPROM16(unsigned short offset, unsigned short length, const unsigned char *data)
{
    return dev_write(offset, data, length);
}
