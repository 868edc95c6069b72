/*
 * Starts the application on an STA thread, running Form1 as its main window.
 */
using System;
using System.Windows.Forms;

namespace Launcher
{
	internal static class Bootstrap
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new PSTMerge.Form1());
		}
	}
}
