/*
 * Builds the app, titles message boxes with its name and passes the arguments to Enter; the
 * overridden Main then shows AppForm.
 */
using System;
using System.Windows.Forms;

using LR.App;
using LR.Windows.Forms;

using Shell.NET.Core.Engines;

namespace Shell.NET.TextTabsW {	
	public class App : CmdLineApp {

		[STAThread]
		static void Main(string[] args)
		{
			CmdLineApp app = new App();
			MsgBox.MSGBOX_TITLE = app.APP_NAME;
			app.Enter(args);
		}

		protected App() :base(false) {}

		protected override int Main()
		{				
			Application.Run(new AppForm(m_config, this));
			// Application.Run returns only after the form closes.
			return 0;
		}

	}

	/// <summary>
	/// The namespace documentation
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
