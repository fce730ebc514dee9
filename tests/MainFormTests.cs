/*
 * Drives the main form end to end: one test starts the application loop, closes the first open
 * form on the first idle tick, and checks that it was a visible MainForm and that settings saving
 * fired; a theory replays steps that set control text or click buttons, then searches the joined
 * Log list.
 */
using MIFARE.My;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MIFARE.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void RunOpensMainFormAndSavesSettingsWhenItCloses()
		{
			bool opened = false, saved = false;
			MySettings.Default.SettingsSaving += (sender, e) => saved = true;
			// Declared as null first so the lambda can refer to itself and unsubscribe, which
			// makes it run only once.
			EventHandler close = null;
			close = (sender, e) =>
			{
				Application.Idle -= close;
				Form form = Application.OpenForms[0];
				opened = form is MainForm && form.Visible;
				form.Close();
			};
			Application.Idle += close;
			// Run blocks until the form closes, so saved can only become true if saving happens
			// during shutdown.
			MyProject.Application.Run(new string[0]);
			Assert.True(opened && saved);
		}

		/// <summary>
		/// Each step fills a box (name=text) or clicks a button; the log must then hold the expected lines.
		/// </summary>
		[Theory]
		[InlineData("API_OpenComm API_CloseComm API_CloseComm", "API_OpenComm: 1|API_CloseComm: 0|API_CloseComm: 1")]
		[InlineData("API_OpenComm Buffer=07 API_SetDeviceAddress deviceAddr=7 API_SetBandrate Buffer=00 API_SetDeviceAddress", "Address: 0 Buffer 07|API_SetBandrate: 0 Buffer 07|API_SetDeviceAddress: 0 Buffer 00")]
		[InlineData("API_OpenComm API_ControlLED API_ControlBuzzer", "API_ControlLED: 0|API_ControlBuzzer: 0")]
		[InlineData("API_OpenComm Buffer=0102030405060708 API_SetSerNum API_GetSerNum", "API_SetSerNum: 0|API_GetSerNum: 0 Buffer 0102030405060708")]
		[InlineData("API_OpenComm GET_SNR API_PCDWrite API_PCDRead MF_Halt", "GET_SNR: 0 snr E0040150|API_PCDWrite: 0 snr E0040150|API_PCDRead: 0 snr E0040150 Buffer 00112233445566778899AABBCCDDEEFF|MF_Halt: 0")]
		[InlineData("API_OpenComm Buffer=0A000000 API_PCDInitVal API_PCDInc API_PCDDec", "Buffer 0A000000|API_PCDInc: 0 snr E0040150 Buffer 14000000|API_PCDDec: 0 snr E0040150 Buffer 0A000000")]
		[InlineData("API_OpenComm UL_Request blk_Addr=40 UL_HLWrite UL_HLRead", "UL_Request: 0 snr E0040150123456|UL_HLWrite: 0 snr E0040150123456|UL_HLRead: 0 snr E0040150123456 Buffer 00112233")]
		[InlineData("API_OpenComm ISO15693_Inventory blk_Addr=80 API_ISO15693Write API_ISO15693Read", "ISO15693_Inventory: 0 snr E004015012345678|API_ISO15693Write: 0|API_ISO15693Read: 0 Buffer 00112233")]
		[InlineData("API_GetSerNum API_OpenComm blk_Addr=64 API_PCDRead", "API_GetSerNum: 1|API_OpenComm: 1|API_PCDRead: 1")]
		public void JobRunsFromMainForm(string steps, string expected)
		{
			using (var form = new MainForm())
			{
				form.Show();
				foreach (string step in steps.Split(' '))
				{
					// A step with exactly one '=' sets the named control's text; any other step is
					// taken as a button name.
					string[] pair = step.Split('=');
					if (pair.Length == 2)
					{
						form.Controls[pair[0]].Text = pair[1];
					}
					else
					{
						((Button)form.Controls[step]).PerformClick();
					}
				}
				// This is a substring check on lines joined by "|", so the expected lines must be
				// consecutive, but other lines may come before or after them.
				Assert.Contains(expected, string.Join("|", ((ListBox)form.Controls["Log"]).Items.Cast<string>()));
			}
		}
	}
}
