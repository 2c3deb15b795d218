/*
 * Collects file patterns, a base directory and tab options, keeps them in m_config through
 * LoadConfig and SaveConfig, and on Scan copies them into a new TextTabsEngine and runs it. Each
 * file the engine reports is added to the results list with a message for the chosen direction.
 * Two change handlers keep the expand and compress boxes opposite, so only one direction is
 * checked once either box is toggled.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using LR.App;
using LR.Shared;
using LR.Windows.Forms;

using Shell.NET.Core.Engines;
using Shell.NET.Core.Forms;

namespace Shell.NET.TextTabsW
{
	public class AppForm : ScannerAppBaseForm
	{
		private LR.Windows.Forms.FilePatternTextBox	m_exclFiles;
		private LR.Windows.Forms.DirectoryTextBox	m_baseDirectory;
		private LR.Windows.Forms.FilePatternTextBox	m_inclFiles;
		private System.Windows.Forms.CheckBox		m_optExpand;
		private System.Windows.Forms.CheckBox		m_optCompress;
		private System.Windows.Forms.CheckBox		m_optBackup;
		private System.Windows.Forms.NumericUpDown	m_optTabSize;
		private System.Windows.Forms.Label			m_lblExcludePatterns;
		private System.Windows.Forms.Label			m_lblBaseDirectory;
		private System.Windows.Forms.Label			m_lblTabSize;
		private LR.Windows.Forms.Widgets.TextEncodingComboBox cboTextEncoding;
		private System.Windows.Forms.Label lblTextEncoding;
		private System.Windows.Forms.Label			m_lblIncludePatterns;

		
		public AppForm() : this(null, null)
		{
		}

		public AppForm(AppConfig config, CmdLineApp app) : base(config, app)
		{					
			InitializeComponent();  		
			
			this.Name = "Shell.NET.TextTabsW.AppForm";				
		}


		/// <summary>
		/// Defaults apply when a key is missing. Compress is assigned before Expand, so through the
		/// change handlers the stored Expand value decides both boxes: stored Compress true and
		/// Expand true ends with Expand checked and Compress cleared.
		/// </summary>
		protected override void LoadConfig()
		{
			base.LoadConfig();
			m_optBackup.Checked				= m_config.Get("Backup", true);
			m_optCompress.Checked			= m_config.Get("Compress", false);
			m_optExpand.Checked				= m_config.Get("Expand", true);
			// The stored value must lie within the control's range of 1 to 99, or NumericUpDown
			// throws.
			m_optTabSize.Value				= m_config.Get("TabSize", 4);			
			m_baseDirectory.Text			= m_config.Get("BaseDirectory");
			m_inclFiles.Text				= m_config.Get("IncludedFiles");
			m_exclFiles.Text				= m_config.Get("ExcludedFiles");
		}


		protected override void SaveConfig()
		{
			m_config.Set("Backup",			m_optBackup.Checked);
			m_config.Set("Compress",		m_optCompress.Checked);
			m_config.Set("Expand",			m_optExpand.Checked);
			m_config.Set("TabSize",			m_optTabSize.Value);			
			m_config.Set("BaseDirectory",	m_baseDirectory.Text);
			m_config.Set("IncludedFiles",	m_inclFiles.Text);
			m_config.Set("ExcludedFiles",	m_exclFiles.Text);
			base.SaveConfig();
		}



		protected override void Scan()
		{
			// A new engine is made for every scan and kept in m_engine.
			TextTabsEngine engine = new TextTabsEngine();
			m_engine = engine;			
			engine.OptBackup	= m_optBackup.Checked;
			engine.OptCompress	= m_optCompress.Checked;
			engine.OptExpand	= m_optExpand.Checked;
			// With no encoding selected this passes null.
			engine.OptEncoding  = (Encoding)cboTextEncoding.SelectedItem;
			engine.TabSize		= (int)m_optTabSize.Value;
			
			// Options are set before SetupEngine, and the list is rebased and cleared before
			// DoTextTabs starts.
			this.SetupEngine();

			m_listResults.BaseDirectory = m_baseDirectory.Text;
			m_listResults.Clear();
			engine.BaseDirectory = m_baseDirectory.Text;
			engine.Includes.Add(m_inclFiles.Text);
			engine.Excludes.Add(m_exclFiles.Text);
			engine.DoTextTabs();
		}


		protected override void OnProcessingFile(string fname)
		{
			base.OnProcessingFile(fname);
			if (m_optCompress.Checked)
				m_listResults.AddLine(fname, Localizer.GetString("msgUnexpanding"), fname);
			else
				m_listResults.AddLine(fname, Localizer.GetString("msgExpanding"), fname);
		}


		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(AppForm));
			
			this.m_exclFiles = new LR.Windows.Forms.FilePatternTextBox();
			this.m_lblExcludePatterns = new System.Windows.Forms.Label();
			this.m_baseDirectory = new LR.Windows.Forms.DirectoryTextBox();
			this.m_inclFiles = new LR.Windows.Forms.FilePatternTextBox();
			this.m_lblBaseDirectory = new System.Windows.Forms.Label();
			this.m_lblIncludePatterns = new System.Windows.Forms.Label();
			this.m_optExpand = new System.Windows.Forms.CheckBox();
			this.m_optCompress = new System.Windows.Forms.CheckBox();
			this.m_optBackup = new System.Windows.Forms.CheckBox();
			this.m_optTabSize = new System.Windows.Forms.NumericUpDown();
			this.m_lblTabSize = new System.Windows.Forms.Label();
			this.cboTextEncoding = new LR.Windows.Forms.Widgets.TextEncodingComboBox();
			this.lblTextEncoding = new System.Windows.Forms.Label();
			this.m_tabHeader.SuspendLayout();
			this.m_tabMain.SuspendLayout();
			this.m_tabOptions.SuspendLayout();
			this.m_pnlOptionsFooter.SuspendLayout();
			this.m_pnlMainFooter.SuspendLayout();
			this.m_pnlStartStop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_optTabSize)).BeginInit();
			this.SuspendLayout();
			// 
			// m_listResults
			// 
			this.m_listResults.Name = "m_listResults";
			this.m_listResults.Size = new System.Drawing.Size(632, 160);
			this.m_listResults.TabIndex = 9;
			// 
			// m_tabHeader
			// 
			this.m_tabHeader.Name = "m_tabHeader";
			this.m_tabHeader.Size = new System.Drawing.Size(632, 258);

		
			// 
			// m_tabMain
			// 
			this.m_tabMain.Controls.Add(this.m_exclFiles);
			this.m_tabMain.Controls.Add(this.m_lblExcludePatterns);
			this.m_tabMain.Controls.Add(this.m_baseDirectory);
			this.m_tabMain.Controls.Add(this.m_inclFiles);
			this.m_tabMain.Controls.Add(this.m_lblBaseDirectory);
			this.m_tabMain.Controls.Add(this.m_lblIncludePatterns);
			this.m_tabMain.Name = "m_tabMain";
			this.m_tabMain.Size = new System.Drawing.Size(624, 226);
			this.m_tabMain.TabIndex = 6;
			this.m_tabMain.Text = "Main";
			this.m_tabMain.Controls.SetChildIndex(this.m_pnlMainFooter, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_lblIncludePatterns, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_lblBaseDirectory, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_inclFiles, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_baseDirectory, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_lblExcludePatterns, 0);
			this.m_tabMain.Controls.SetChildIndex(this.m_exclFiles, 0);

		
			// 
			// m_tabOptions
			// 
			this.m_tabOptions.Controls.Add(this.cboTextEncoding);
			this.m_tabOptions.Controls.Add(this.lblTextEncoding);
			this.m_tabOptions.Controls.Add(this.m_lblTabSize);
			this.m_tabOptions.Controls.Add(this.m_optTabSize);
			this.m_tabOptions.Controls.Add(this.m_optBackup);
			this.m_tabOptions.Controls.Add(this.m_optCompress);
			this.m_tabOptions.Controls.Add(this.m_optExpand);
			this.m_tabOptions.Name = "m_tabOptions";
			this.m_tabOptions.Size = new System.Drawing.Size(624, 226);
			this.m_tabOptions.Controls.SetChildIndex(this.m_pnlOptionsFooter, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.m_optExpand, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.m_optCompress, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.m_optBackup, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.m_optTabSize, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.m_lblTabSize, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.lblTextEncoding, 0);
			this.m_tabOptions.Controls.SetChildIndex(this.cboTextEncoding, 0);

		
			// 
			// m_lblCurrentFile
			// 
			this.m_lblCurrentFile.Name = "m_lblCurrentFile";
			this.m_lblCurrentFile.Size = new System.Drawing.Size(603, 28);
			this.m_lblCurrentFile.TabIndex = 17;
			// 
			// m_pnlOptionsFooter
			// 
			this.m_pnlOptionsFooter.Name = "m_pnlOptionsFooter";
			this.m_pnlOptionsFooter.Size = new System.Drawing.Size(624, 40);
			this.m_pnlOptionsFooter.TabIndex = 2;
			// 
			// m_pnlMainFooter
			// 
			this.m_pnlMainFooter.Name = "m_pnlMainFooter";
			this.m_pnlMainFooter.Size = new System.Drawing.Size(624, 56);
			this.m_pnlMainFooter.TabIndex = 8;
			// 
			// m_pnlStartStop
			// 
			this.m_pnlStartStop.Location = new System.Drawing.Point(416, 0);
			this.m_pnlStartStop.Name = "m_pnlStartStop";
			this.m_pnlStartStop.TabIndex = 9;
			// 
			// m_btnStop
			// 
			this.m_btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_btnStop.Location = new System.Drawing.Point(8, 8);
			this.m_btnStop.Name = "m_btnStop";
			this.m_btnStop.Size = new System.Drawing.Size(184, 40);
			this.m_btnStop.TabIndex = 7;
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_btnSearch.HoverBackColor = System.Drawing.Color.SlateBlue;
			this.m_btnSearch.HoverBorderColor = System.Drawing.Color.SlateBlue;
			this.m_btnSearch.HoverForeColor = System.Drawing.Color.White;
			this.m_btnSearch.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnSearch.Icon")));
			this.m_btnSearch.Image = null;
			this.m_btnSearch.Location = new System.Drawing.Point(8, 8);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.NormalBackColor = System.Drawing.Color.Transparent;
			this.m_btnSearch.NormalBorderColor = System.Drawing.Color.DarkBlue;
			this.m_btnSearch.NormalForeColor = System.Drawing.Color.DarkBlue;
			this.m_btnSearch.Size = new System.Drawing.Size(184, 40);
			this.m_btnSearch.TabIndex = 8;
			this.m_btnSearch.Text = "Search";
			// 
			// m_selnCulture
			// 
			this.m_selnCulture.AutoSet = true;
			this.m_selnCulture.BackColor = System.Drawing.Color.Transparent;
			this.m_selnCulture.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_selnCulture.Location = new System.Drawing.Point(504, 0);
			this.m_selnCulture.Name = "m_selnCulture";
			this.m_selnCulture.Size = new System.Drawing.Size(120, 40);
			this.m_selnCulture.TabIndex = 2;
		
			// 
			// m_exclFiles
			// 
			this.m_exclFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_exclFiles.BackColor = System.Drawing.SystemColors.Window;
			this.m_exclFiles.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_exclFiles.Location = new System.Drawing.Point(128, 40);
			this.m_exclFiles.Name = "m_exclFiles";
			this.m_exclFiles.SaveFileMode = false;
			this.m_exclFiles.Size = new System.Drawing.Size(488, 21);
			this.m_exclFiles.TabIndex = 17;
			this.m_exclFiles.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";

		
			// 
			// m_lblExcludePatterns
			// 
			this.m_lblExcludePatterns.BackColor = System.Drawing.Color.Transparent;
			this.m_lblExcludePatterns.Location = new System.Drawing.Point(8, 40);
			this.m_lblExcludePatterns.Name = "m_lblExcludePatterns";
			this.m_lblExcludePatterns.Size = new System.Drawing.Size(120, 22);
			this.m_lblExcludePatterns.TabIndex = 21;
			this.m_lblExcludePatterns.Text = "Excluded files:";
			this.m_lblExcludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblExcludePatterns.UseMnemonic = false;
			// 
			// m_baseDirectory
			// 
			this.m_baseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_baseDirectory.BackColor = System.Drawing.SystemColors.Window;
			this.m_baseDirectory.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_baseDirectory.Location = new System.Drawing.Point(128, 72);
			this.m_baseDirectory.Name = "m_baseDirectory";
			this.m_baseDirectory.SaveFileMode = false;
			this.m_baseDirectory.Size = new System.Drawing.Size(488, 21);
			this.m_baseDirectory.TabIndex = 18;
			this.m_baseDirectory.Tooltip = "LR.Windows.Forms.DirectoryTextBox.Tooltip";

		
			// 
			// m_inclFiles
			// 
			this.m_inclFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_inclFiles.BackColor = System.Drawing.SystemColors.Window;
			this.m_inclFiles.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_inclFiles.Location = new System.Drawing.Point(128, 8);
			this.m_inclFiles.Name = "m_inclFiles";
			this.m_inclFiles.SaveFileMode = false;
			this.m_inclFiles.Size = new System.Drawing.Size(488, 21);
			this.m_inclFiles.TabIndex = 16;
			this.m_inclFiles.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";

		
			// 
			// m_lblBaseDirectory
			// 
			this.m_lblBaseDirectory.BackColor = System.Drawing.Color.Transparent;
			this.m_lblBaseDirectory.Location = new System.Drawing.Point(8, 72);
			this.m_lblBaseDirectory.Name = "m_lblBaseDirectory";
			this.m_lblBaseDirectory.Size = new System.Drawing.Size(120, 22);
			this.m_lblBaseDirectory.TabIndex = 20;
			this.m_lblBaseDirectory.Text = "Base directory:";
			this.m_lblBaseDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblBaseDirectory.UseMnemonic = false;
			// 
			// m_lblIncludePatterns
			// 
			this.m_lblIncludePatterns.BackColor = System.Drawing.Color.Transparent;
			this.m_lblIncludePatterns.Location = new System.Drawing.Point(8, 8);
			this.m_lblIncludePatterns.Name = "m_lblIncludePatterns";
			this.m_lblIncludePatterns.Size = new System.Drawing.Size(120, 22);
			this.m_lblIncludePatterns.TabIndex = 19;
			this.m_lblIncludePatterns.Text = "Included files:";
			this.m_lblIncludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblIncludePatterns.UseMnemonic = false;
			// 
			// m_optExpand
			// 
			this.m_optExpand.Checked = true;
			this.m_optExpand.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_optExpand.Location = new System.Drawing.Point(8, 16);
			this.m_optExpand.Name = "m_optExpand";
			this.m_optExpand.Size = new System.Drawing.Size(264, 32);
			this.m_optExpand.TabIndex = 24;
			this.m_optExpand.Text = "Expands tabs to spaces";
			this.m_optExpand.CheckedChanged += new System.EventHandler(this.m_optExpand_CheckedChanged);
			// 
			// m_optCompress
			// 
			this.m_optCompress.Location = new System.Drawing.Point(8, 48);
			this.m_optCompress.Name = "m_optCompress";
			this.m_optCompress.Size = new System.Drawing.Size(264, 32);
			this.m_optCompress.TabIndex = 25;
			this.m_optCompress.Text = "Compress spaces to tabs";
			this.m_optCompress.CheckedChanged += new System.EventHandler(this.m_optCompress_CheckedChanged);
			// 
			// m_optBackup
			// 
			this.m_optBackup.Checked = true;
			this.m_optBackup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_optBackup.Location = new System.Drawing.Point(376, 16);
			this.m_optBackup.Name = "m_optBackup";
			this.m_optBackup.Size = new System.Drawing.Size(240, 32);
			this.m_optBackup.TabIndex = 26;
			this.m_optBackup.Text = "Create backup files";
			// 
			// m_optTabSize
			// 
			this.m_optTabSize.Location = new System.Drawing.Point(112, 104);
			this.m_optTabSize.Maximum = new System.Decimal(new int[] {
			                                                         	99,
			                                                         	0,
			                                                         	0,
			                                                         	0});
			this.m_optTabSize.Minimum = new System.Decimal(new int[] {
			                                                         	1,
			                                                         	0,
			                                                         	0,
			                                                         	0});
			this.m_optTabSize.Name = "m_optTabSize";
			this.m_optTabSize.Size = new System.Drawing.Size(48, 20);
			this.m_optTabSize.TabIndex = 28;
			this.m_optTabSize.Value = new System.Decimal(new int[] {
			                                                       	4,
			                                                       	0,
			                                                       	0,
			                                                       	0});
			
			// 
			// m_lblTabSize
			// 
			this.m_lblTabSize.Location = new System.Drawing.Point(8, 106);
			this.m_lblTabSize.Name = "m_lblTabSize";
			this.m_lblTabSize.Size = new System.Drawing.Size(96, 16);
			this.m_lblTabSize.TabIndex = 29;
			this.m_lblTabSize.Text = "Tab size :";
			this.m_lblTabSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lblTabSize.UseMnemonic = false;
			// 
			// cboTextEncoding
			// 
			this.cboTextEncoding.BackColor = System.Drawing.SystemColors.Window;
			this.cboTextEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTextEncoding.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboTextEncoding.Location = new System.Drawing.Point(112, 128);
			this.cboTextEncoding.Name = "cboTextEncoding";
			this.cboTextEncoding.Size = new System.Drawing.Size(144, 21);
			this.cboTextEncoding.Sorted = true;
			this.cboTextEncoding.TabIndex = 31;
			// 
			// lblTextEncoding
			// 
			this.lblTextEncoding.BackColor = System.Drawing.Color.Transparent;
			this.lblTextEncoding.Location = new System.Drawing.Point(24, 128);
			this.lblTextEncoding.Name = "lblTextEncoding";
			this.lblTextEncoding.Size = new System.Drawing.Size(80, 24);
			this.lblTextEncoding.TabIndex = 30;
			this.lblTextEncoding.Text = "Encoding:";
			this.lblTextEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		
			// 
			// AppForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AppForm";
			this.Text = "Shell.NET - TextTabs";
			this.m_tabHeader.ResumeLayout(false);
			this.m_tabMain.ResumeLayout(false);
			this.m_tabOptions.ResumeLayout(false);
			this.m_pnlOptionsFooter.ResumeLayout(false);
			this.m_pnlMainFooter.ResumeLayout(false);
			this.m_pnlStartStop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_optTabSize)).EndInit();
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Setting Checked to its present value raises no event, so the two handlers stop after one
		/// round.
		/// </summary>
		private void m_optCompress_CheckedChanged(object sender, System.EventArgs e)
		{
			m_optExpand.Checked = !m_optCompress.Checked;
		}

		private void m_optExpand_CheckedChanged(object sender, System.EventArgs e)
		{
			m_optCompress.Checked = !m_optExpand.Checked;
		}
	}
}
