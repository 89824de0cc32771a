using IntelligentPlanning;
using System;
using System.Windows.Forms;

internal static class Program
{
	public static Form MainForm;

	[STAThread]
	private static void Main(string[] args)
	{
		// Startup exceptions are written to the console and then swallowed.
		try
		{
			// These settings must be applied before any form is created, or
			// SetCompatibleTextRenderingDefault throws.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm = new AutoBetsWindow(args);
			// A second copy is refused unless it runs in data-opening mode.
			if (CommonHelper.IsAlreadyRunning() && !(AppSettings.CurrentAppType == ConfigurationStatus.AppType.OpenData))
			{
				CommonHelper.ShowMessage("同目录下程序禁止多开，想多开请复制目录！", true, MessageBoxIcon.Asterisk, "");
			}
			else
			{
				Application.Run(MainForm);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.ToString());
		}
	}
}
