/*
 * Runs a permission check and, if it passes, shows the RFEM_Link form, owned by TeklaMainWindow
 * when its handle is nonzero, then runs the message loop on it.
 */
using System;
using System.Windows.Forms;

using cs_net_lib;
using CS_TeklaStructures_RFEM_Link;

using System.Runtime;
using System.Resources;

static class Startup
{
	/// <summary>
	/// Der Haupteinstiegspunkt für die Anwendung.
	/// </summary>
	[STAThread]
	static void Main()
	{


		Security S = Security.GetInstance();
		S.SecretProgramNameString = StringResolver.GetString(27587);
		S.SecretVersionNumberString = StringResolver.GetString(27608);
		// A false result ends Main before any window exists.
		if (!S.ObtainPermission(true)) return;


		// SetCompatibleTextRenderingDefault throws once any window has been created, so both calls
		// precede the forms below.
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		var teklaMainWindow = new CS_TeklaStructures_RFEM_Link.TeklaMainWindow();
		RFEM_Link rfem_link;
		if (teklaMainWindow.Handle != IntPtr.Zero)
		{
			rfem_link = new RFEM_Link();
			rfem_link.Show(teklaMainWindow);
		}
		else
		{
			rfem_link = new RFEM_Link();
			rfem_link.Show();
		}

		// Run blocks until rfem_link closes, which ends the application.
		Application.Run(rfem_link);


	}


}
