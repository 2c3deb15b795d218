// Stand-in for the LR library: the base of a program, which loads its settings and reports its errors.
using System;
using System.IO;

using LR.Windows.Forms;

namespace LR.App
{
	public abstract class CmdLineApp
	{
		public readonly string APP_NAME;
		protected AppConfig m_config;
		private bool m_console;

		protected CmdLineApp(bool console)
		{
			m_console = console;
			APP_NAME = GetType().Assembly.GetName().Name;
		}

		public int Enter(string[] args)
		{
			try
			{
				m_config = new AppConfig(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_NAME + ".config"));
				return Main();
			}
			catch (Exception e)
			{
				if (m_console)
					Console.Error.WriteLine(e.Message);
				else
					MsgBox.Show(e.Message);
				return 1;
			}
		}

		protected abstract int Main();
	}
}
