/*
 * Base window for scanning tools: a Main tab and an Options tab above a result list, with a Search
 * button that is swapped for Stop while the subclass's Scan runs on the UI thread. Settings are
 * loaded before the form is first shown and saved when it closes. Subclasses set m_engine and call
 * SetupEngine so that each reported file name reaches the status label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LR.App;
using LR.Windows.Forms;

using Shell.NET.Core.Engines;

namespace Shell.NET.Core.Forms
{
	public abstract class ScannerAppBaseForm : Form
	{
		protected AppConfig				m_config;
		protected ScannerEngine			m_engine;
		protected TabControl			m_tabHeader;
		protected TabPage				m_tabMain;
		protected TabPage				m_tabOptions;
		protected Panel					m_pnlMainFooter;
		protected Panel					m_pnlStartStop;
		protected Panel					m_pnlOptionsFooter;
		protected FlatButton			m_btnSearch;
		protected FlatButton			m_btnStop;
		protected CultureSelector		m_selnCulture;
		protected ResultListView		m_listResults;
		protected Label					m_lblCurrentFile;

		protected ScannerAppBaseForm(AppConfig config, CmdLineApp app)
		{
			m_config = config;
			InitializeComponent();
		}

		protected virtual void LoadConfig()
		{
		}

		protected virtual void SaveConfig()
		{
			m_config.Save();
		}

		protected abstract void Scan();

		protected void SetupEngine()
		{
			m_engine.ProcessingFile += new ProcessingFileHandler(this.OnProcessingFile);
		}

		protected virtual void OnProcessingFile(string fname)
		{
			m_lblCurrentFile.Text = fname;
			// DoEvents lets the window repaint and handle clicks such as Stop during a scan that
			// blocks the UI thread.
			Application.DoEvents();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Settings are applied before the Load event is raised.
			LoadConfig();
			base.OnLoad(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			SaveConfig();
			base.OnClosing(e);
		}

		private void InitializeComponent()
		{
			this.m_tabHeader = new TabControl();
			this.m_tabMain = new TabPage();
			this.m_tabOptions = new TabPage();
			this.m_pnlMainFooter = new Panel();
			this.m_pnlStartStop = new Panel();
			this.m_pnlOptionsFooter = new Panel();
			this.m_btnSearch = new FlatButton();
			this.m_btnStop = new FlatButton();
			this.m_selnCulture = new CultureSelector();
			this.m_listResults = new ResultListView();
			this.m_lblCurrentFile = new Label();
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.AutoScaleMode = AutoScaleMode.None;
			this.m_btnSearch.Click += new EventHandler(this.m_btnSearch_Click);
			this.m_btnStop.Text = "Stop";
			this.m_btnStop.Visible = false;
			this.m_btnStop.Click += new EventHandler(this.m_btnStop_Click);
			this.m_pnlStartStop.Dock = DockStyle.Right;
			this.m_pnlStartStop.Width = 208;
			this.m_pnlStartStop.Controls.Add(this.m_btnSearch);
			this.m_pnlStartStop.Controls.Add(this.m_btnStop);
			this.m_pnlMainFooter.Dock = DockStyle.Bottom;
			this.m_pnlMainFooter.Controls.Add(this.m_pnlStartStop);
			this.m_tabMain.Text = "Main";
			this.m_tabMain.Controls.Add(this.m_pnlMainFooter);
			this.m_pnlOptionsFooter.Dock = DockStyle.Bottom;
			this.m_pnlOptionsFooter.Controls.Add(this.m_selnCulture);
			this.m_tabOptions.Text = "Options";
			this.m_tabOptions.Controls.Add(this.m_pnlOptionsFooter);
			this.m_tabHeader.Dock = DockStyle.Top;
			this.m_tabHeader.Size = new System.Drawing.Size(632, 258);
			this.m_tabHeader.Controls.Add(this.m_tabMain);
			this.m_tabHeader.Controls.Add(this.m_tabOptions);
			this.m_listResults.Dock = DockStyle.Fill;
			this.m_lblCurrentFile.Dock = DockStyle.Bottom;
			this.Controls.Add(this.m_listResults);
			this.Controls.Add(this.m_tabHeader);
			this.Controls.Add(this.m_lblCurrentFile);
		}

		private void m_btnSearch_Click(object sender, EventArgs e)
		{
			m_btnSearch.Visible = false;
			m_btnStop.Visible = true;
			try
			{
				// Any exception from Scan ends the scan with a message box, and finally brings the
				// Search button back either way.
				Scan();
			}
			catch (Exception ex)
			{
				MsgBox.Show(ex.Message);
			}
			finally
			{
				m_btnStop.Visible = false;
				m_btnSearch.Visible = true;
			}
		}

		private void m_btnStop_Click(object sender, EventArgs e)
		{
			m_engine.Stop();
		}
	}
}
