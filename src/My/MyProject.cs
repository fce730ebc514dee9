using Microsoft.VisualBasic.ApplicationServices;
using System;

namespace MIFARE.My
{
	/// <summary>
	/// The Visual Basic application model's My.MyProject: holds the running application.
	/// </summary>
	internal static class MyProject
	{
		internal static readonly MyApplication Application = new MyApplication();
	}

	/// <summary>
	/// The application: starts on MainForm and saves the settings when it shuts down.
	/// </summary>
	internal class MyApplication : WindowsFormsApplicationBase
	{
		public MyApplication()
		{
			SaveMySettingsOnExit = true;
		}

		[STAThread]
		internal static void Main(string[] Args)
		{
			MyProject.Application.Run(Args);
		}

		protected override void OnCreateMainForm()
		{
			MainForm = new MIFARE.MainForm();
		}
	}

	/// <summary>
	/// The Visual Basic application model's My.Settings.
	/// </summary>
	internal static class MySettingsProperty
	{
		internal static MySettings Settings
		{
			get
			{
				return MySettings.Default;
			}
		}
	}
}
