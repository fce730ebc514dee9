/*
 * A test window for the calls imported from MainModule. The constructor lays out a labelled text
 * box for each input and a button for each call, and each button hands its call lambda to Run. Run
 * re-reads every box into the shared fields, invokes the lambda, which reads those fields and
 * passes snr and Buffer by reference, then logs the status and, when it is zero, the returned
 * bytes in hex. handle is written only by the open call and reused by every later call.
 */
using System;
using System.Text;
using System.Windows.Forms;
using static MIFARE.MainModule;

namespace MIFARE
{
	/// <summary>
	/// The main window: a box for each input of MainModule's calls, a button for each call, and a log
	/// of each call's status and the bytes that it returned, in hex.
	/// </summary>
	internal class MainForm : Form
	{
		/// <summary>
		/// handle keeps its value between clicks, while deviceAddr is re-read from its box by Run
		/// before each call.
		/// </summary>
		private int handle, deviceAddr;
		private byte mode, blk_Addr, Num_blk;
		/// <summary>
		/// Both arrays are replaced on every Run, and the lambdas pass element 0 by ref so the call
		/// works from the start of the array.
		/// </summary>
		private byte[] snr, Buffer;
		private readonly ListBox Log = new ListBox { Name = "Log", Top = 210, Width = 760, Height = 250 };

		public MainForm()
		{
			// Each entry is name=default; the name becomes both the label and the TextBox Name
			// that Run looks up through Controls[name].
			string[] boxes = { "comm=COM1", "nBaudrate=9600", "deviceAddr=0", "mode=0", "blk_Addr=1", "Num_blk=1", "snr=FFFFFFFFFFFF", "Buffer=00112233445566778899AABBCCDDEEFF" };
			for (int i = 0; i < boxes.Length; i++)
			{
				string[] pair = boxes[i].Split('=');
				// Rows sit 25 pixels apart, so i=2 is placed at Top 60.
				Controls.Add(new Label { Text = pair[0], Left = 10, Top = 10 + 25 * i, Width = 80 });
				Controls.Add(new TextBox { Name = pair[0], Text = pair[1], Left = 90, Top = 10 + 25 * i, Width = 250 });
			}
			// Each call, with how many bytes of snr and of Buffer it returns; a negative count is per block.
			var calls = new (string, Func<int>, int, int)[]
			{
				("API_OpenComm", () => handle = OpenComm(ref Encoding.ASCII.GetBytes(Controls["comm"].Text + "\0")[0], int.Parse(Controls["nBaudrate"].Text)), 0, 0),
				("API_CloseComm", () => CloseComm(handle), 0, 0),
				("API_SetDeviceAddress", () => API_SetDeviceAddress(handle, deviceAddr, Buffer[0], ref Buffer[0]), 0, 1),
				("API_SetBandrate", () => API_SetBandrate(handle, deviceAddr, Buffer[0], ref Buffer[0]), 0, 1),
				("API_ControlLED", () => API_ControlLED(handle, deviceAddr, Buffer[0], Buffer[1], ref Buffer[0]), 0, 0),
				("API_ControlBuzzer", () => API_ControlBuzzer(handle, deviceAddr, Buffer[0], Buffer[1], ref Buffer[0]), 0, 0),
				("API_GetSerNum", () => API_GetSerNum(handle, deviceAddr, ref Buffer[0]), 0, 8),
				("API_SetSerNum", () => API_SetSerNum(handle, deviceAddr, ref Buffer[0], ref Buffer[0]), 0, 0),
				("GET_SNR", () => GET_SNR(handle, deviceAddr, mode, 0, ref snr[0], ref Buffer[0]), 4, 0),
				("API_PCDWrite", () => API_PCDWrite(handle, deviceAddr, mode, blk_Addr, Num_blk, ref snr[0], ref Buffer[0]), 4, 0),
				("API_PCDRead", () => API_PCDRead(handle, deviceAddr, mode, blk_Addr, Num_blk, ref snr[0], ref Buffer[0]), 4, -16),
				("MF_Halt", () => MF_Halt(handle, deviceAddr), 0, 0),
				("API_PCDInitVal", () => API_PCDInitVal(handle, deviceAddr, mode, Num_blk, ref snr[0], ref Buffer[0]), 4, 4),
				("API_PCDInc", () => API_PCDInc(handle, deviceAddr, mode, Num_blk, ref snr[0], ref Buffer[0]), 4, 4),
				("API_PCDDec", () => API_PCDDec(handle, deviceAddr, mode, Num_blk, ref snr[0], ref Buffer[0]), 4, 4),
				("UL_Request", () => UL_Request(handle, deviceAddr, mode, ref snr[0]), 7, 0),
				("UL_HLWrite", () => UL_HLWrite(handle, deviceAddr, mode, blk_Addr, ref snr[0], ref Buffer[0]), 7, 0),
				("UL_HLRead", () => UL_HLRead(handle, deviceAddr, mode, blk_Addr, ref snr[0], ref Buffer[0]), 7, 16),
				("ISO15693_Inventory", () => ISO15693_Inventory(handle, deviceAddr, ref snr[0], ref Buffer[0]), 8, 0),
				("API_ISO15693Write", () => API_ISO15693Write(handle, deviceAddr, mode, blk_Addr, Num_blk, ref snr[0], ref Buffer[0]), 0, 0),
				("API_ISO15693Read", () => API_ISO15693Read(handle, deviceAddr, mode, blk_Addr, Num_blk, ref snr[0], ref Buffer[0]), 0, -4),
			};
			for (int i = 0; i < calls.Length; i++)
			{
				// Copying into a local gives each click handler its own entry; capturing calls[i]
				// would read i after the loop has ended.
				var call = calls[i];
				// Three buttons per row: i=7 lands at Left 490, Top 60.
				var button = new Button { Name = call.Item1, Text = call.Item1, Left = 350 + 140 * (i % 3), Top = 10 + 25 * (i / 3), Width = 135 };
				button.Click += (sender, e) => Run(call.Item1, call.Item2, call.Item3, call.Item4);
				Controls.Add(button);
			}
			Controls.Add(Log);
			Text = "MIFARE";
			ClientSize = new System.Drawing.Size(780, 470);
		}

		/// <summary>
		/// Reads the boxes, makes the call and logs its status and, on success, the bytes it returned.
		/// </summary>
		private void Run(string caption, Func<int> call, int snrLength, int BufferLength)
		{
			// Parsing on every click makes edits take effect, and a non-numeric box throws before
			// the call is made.
			deviceAddr = int.Parse(Controls["deviceAddr"].Text);
			mode = byte.Parse(Controls["mode"].Text);
			blk_Addr = byte.Parse(Controls["blk_Addr"].Text);
			Num_blk = byte.Parse(Controls["Num_blk"].Text);
			snr = Hex(Controls["snr"].Text);
			Buffer = Hex(Controls["Buffer"].Text);
			// For API_OpenComm this both returns the status and stores the new handle.
			int status = call();
			string line = caption + ": " + status;
			if (status == 0)
			{
				// A negative count is per block: API_PCDRead with Num_blk=2 logs 16*2=32 Buffer
				// bytes, and a zero count logs nothing.
				line += Hex(" snr ", snr, snrLength) + Hex(" Buffer ", Buffer, BufferLength < 0 ? -BufferLength * Num_blk : BufferLength);
			}
			Log.Items.Add(line);
		}

		/// <summary>
		/// The bytes that the hex text gives, in an array large enough for all that the reader returns.
		/// </summary>
		private static byte[] Hex(string text)
		{
			// The size is fixed whatever the text holds, so bytes beyond the text stay zero, and
			// an odd final hex digit is ignored.
			var bytes = new byte[1024];
			for (int i = 0; i < text.Length / 2; i++)
			{
				// Each two-digit pair is read as base 16, so "FF" gives 255.
				bytes[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
			}
			return bytes;
		}

		private static string Hex(string name, byte[] bytes, int length)
		{
			// Bytes 0x12 and 0xAB with length 2 give "12AB".
			return length > 0 ? name + BitConverter.ToString(bytes, 0, length).Replace("-", "") : "";
		}
	}
}
