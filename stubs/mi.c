/* Stand-in for the reader's driver mi.dll: one reader and one card, kept in memory. Status 0 is success. */
#include <stdint.h>
#include <string.h>

typedef unsigned char u8;
static int port;
static int address;
static u8 serial[8] = { 0, 0, 0, 0, 0, 0, 0, 1 }, uid[8] = { 0xE0, 4, 1, 0x50, 0x12, 0x34, 0x56, 0x78 }, memory[1024];

static int bad(int handle, int deviceAddr)
{
	return !port || handle != port || deviceAddr != address;
}

/* Gives the card's serial in snr and moves n blocks between the card and Buffer. */
static int io(int handle, int deviceAddr, int blk, int n, int size, u8 *snr, int snrLength, u8 *Buffer, int write)
{
	if (bad(handle, deviceAddr) || (blk + n) * size > sizeof memory)
		return 1;
	memcpy(snr, uid, snrLength);
	memcpy(write ? memory + blk * size : Buffer, write ? Buffer : memory + blk * size, n * size);
	return 0;
}

/* Sets the value block to the amount in Buffer, or adds it times sign, and gives the new value. */
static int value(int handle, int deviceAddr, u8 blk, u8 *snr, u8 *Buffer, int sign)
{
	int32_t block[4], amount;
	if (io(handle, deviceAddr, blk, 1, 16, snr, 4, (u8 *)block, 0))
		return 1;
	memcpy(&amount, Buffer, 4);
	block[0] = sign ? block[0] + sign * amount : amount;
	memcpy(Buffer, block, 4);
	return io(handle, deviceAddr, blk, 1, 16, snr, 4, (u8 *)block, 1);
}

int API_OpenComm(const char *comm, int nBaudrate)
{
	return *comm ? (port = 1) : -1;
}

int API_CloseComm(int handle)
{
	return bad(handle, address) || (port = 0);
}

int API_PCDRead(int handle, int deviceAddr, u8 mode, u8 blk_Addr, u8 Num_blk, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, Num_blk, 16, snr, 4, Buffer, 0);
}

int API_PCDWrite(int handle, int deviceAddr, u8 mode, u8 blk_Addr, u8 Num_blk, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, Num_blk, 16, snr, 4, Buffer, 1);
}

int API_SetDeviceAddress(int handle, int deviceAddr, u8 new_Addr, u8 *Buffer)
{
	return bad(handle, deviceAddr) || (*Buffer = address = new_Addr, 0);
}

int API_SetBandrate(int handle, int deviceAddr, u8 newBaud, u8 *Buffer)
{
	return bad(handle, deviceAddr) || (*Buffer = newBaud, 0);
}

int API_ControlLED(int handle, int deviceAddr, u8 freq, u8 duration, u8 *Buffer)
{
	return bad(handle, deviceAddr);
}

int API_ControlBuzzer(int handle, int deviceAddr, u8 freq, u8 duration, u8 *Buffer)
{
	return bad(handle, deviceAddr);
}

int API_GetSerNum(int handle, int deviceAddr, u8 *Buffer)
{
	return bad(handle, deviceAddr) || !memcpy(Buffer, serial, 8);
}

int API_SetSerNum(int handle, int deviceAddr, u8 *newvalue, u8 *Buffer)
{
	return bad(handle, deviceAddr) || !memcpy(serial, newvalue, 8);
}

int UL_Request(int handle, int deviceAddr, u8 mode, u8 *snr)
{
	return io(handle, deviceAddr, 0, 0, 0, snr, 7, snr, 0);
}

int MF_Halt(int handle, int deviceAddr)
{
	return bad(handle, deviceAddr);
}

int UL_HLRead(int handle, int deviceAddr, u8 mode, u8 blk_Addr, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, 4, 4, snr, 7, Buffer, 0);
}

int UL_HLWrite(int handle, int deviceAddr, u8 mode, u8 blk_Addr, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, 1, 4, snr, 7, Buffer, 1);
}

int ISO15693_Inventory(int handle, int deviceAddr, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, 0, 0, 0, snr, 8, Buffer, 0);
}

int API_ISO15693Read(int handle, int deviceAddr, u8 flags, int blk_Addr, int Num_blk, u8 *uid, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, Num_blk, 4, uid, 0, Buffer, 0);
}

int API_ISO15693Write(int handle, int deviceAddr, u8 flags, int blk_Addr, int Num_blk, u8 *uid, u8 *Buffer)
{
	return io(handle, deviceAddr, blk_Addr, Num_blk, 4, uid, 0, Buffer, 1);
}

int API_PCDInitVal(int handle, int deviceAddr, u8 mode, u8 Num_blk, u8 *snr, u8 *Buffer)
{
	return value(handle, deviceAddr, Num_blk, snr, Buffer, 0);
}

int API_PCDDec(int handle, int deviceAddr, u8 mode, u8 Num_blk, u8 *snr, u8 *Buffer)
{
	return value(handle, deviceAddr, Num_blk, snr, Buffer, -1);
}

int API_PCDInc(int handle, int deviceAddr, u8 mode, u8 Num_blk, u8 *snr, u8 *Buffer)
{
	return value(handle, deviceAddr, Num_blk, snr, Buffer, 1);
}

int GET_SNR(int handle, int deviceAddr, u8 mode, u8 half, u8 *snr, u8 *Buffer)
{
	return io(handle, deviceAddr, 0, 0, 0, snr, 4, Buffer, 0);
}
