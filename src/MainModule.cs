/*
 * Declares the managed signatures for functions exported by the native library mi.dll, covering
 * connection open and close, block read and write, value operations, device settings, LED and
 * buzzer control, and ISO15693 calls. Every function returns an int from native code. Apart from
 * OpenComm and CloseComm, each call takes an int handle and an int device address first, followed
 * by command bytes and by-reference byte buffers.
 */
using System.Runtime.InteropServices;

namespace MIFARE
{
	/// <summary>
	/// StandardModule makes this static class behave as a Visual Basic module, so Visual Basic code
	/// can call these members without naming the class.
	/// </summary>
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal static class MainModule
	{
		/// <summary>
		/// EntryPoint maps the managed names OpenComm and CloseComm to the exported API_OpenComm
		/// and API_CloseComm. ExactSpelling means the loader looks up that exact name, with no A or
		/// W suffix added.
		/// </summary>
		[DllImport("mi.dll", EntryPoint = "API_OpenComm", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int OpenComm(ref byte comm, int nBaudrate);
		[DllImport("mi.dll", EntryPoint = "API_CloseComm", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int CloseComm(int handle);
		/// <summary>
		/// A ref byte parameter is passed to native code as a pointer to that one byte. Callers
		/// pass the first element of an array so the native side can read or write the bytes after
		/// it. That array must be long enough for whatever the native function reads or writes,
		/// because nothing here passes or checks a length.
		/// </summary>
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_PCDRead(int handle, int deviceAddr, byte mode, byte blk_Addr, byte Num_blk, ref byte snr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_PCDWrite(int handle, int deviceAddr, byte mode, byte blk_Addr, byte Num_blk, ref byte snr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_SetDeviceAddress(int handle, int deviceAddr, byte new_Addr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_SetBandrate(int handle, int deviceAddr, byte newBaud, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_ControlLED(int handle, int deviceAddr, byte freq, byte duration, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_ControlBuzzer(int handle, int deviceAddr, byte freq, byte duration, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_GetSerNum(int handle, int deviceAddr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_SetSerNum(int handle, int deviceAddr, ref byte newvalue, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int UL_Request(int handle, int deviceAddr, byte mode, ref byte snr);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int MF_Halt(int handle, int deviceAddr);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int UL_HLRead(int handle, int deviceAddr, byte mode, byte blk_Addr, ref byte snr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int UL_HLWrite(int handle, int deviceAddr, byte mode, byte blk_Addr, ref byte snr, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int ISO15693_Inventory(int handle, int deviceAddr, ref byte snr, ref byte Buffer);
		/// <summary>
		/// Unlike API_PCDRead, these ISO15693 calls pass the block address and block count as
		/// 32-bit ints. The native export must take the same widths, or the arguments after them
		/// are read wrongly.
		/// </summary>
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_ISO15693Read(int handle, int deviceAddr, byte flags, int blk_Addr, int Num_blk, ref byte uid, ref byte Buffer);
		[DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int API_ISO15693Write(int handle, int deviceAddr, byte flags, int blk_Addr, int Num_blk, ref byte uid, ref byte Buffer);
        /// <summary>
        /// These three value calls share API_PCDRead's parameters except that they take no block
        /// address.
        /// </summary>
        [DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int API_PCDInitVal(int handle, int deviceAddr, byte mode, byte Num_blk, ref byte snr, ref byte Buffer);
        [DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int API_PCDDec(int handle, int deviceAddr, byte mode, byte Num_blk, ref byte snr, ref byte Buffer);
        [DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int API_PCDInc(int handle, int deviceAddr, byte mode, byte Num_blk, ref byte snr, ref byte Buffer);
        [DllImport("mi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int GET_SNR(int handle, int deviceAddr, byte mode, byte half, ref byte snr, ref byte Buffer);
	}
}
