// Stand-in for the LR library: a text box with a "..." button that browses for its value.
using System;
using System.Drawing;
using System.Windows.Forms;

using LR.Shared;

namespace LR.Windows.Forms
{
	public abstract class BrowseTextBox : UserControl
	{
		private TextBox m_text = new TextBox();
		private Button m_browse = new Button();
		private ToolTip m_toolTip = new ToolTip();
		private bool m_saveFileMode;
		private string m_tooltip;

		protected BrowseTextBox()
		{
			m_text.Dock = DockStyle.Fill;
			m_browse.Text = "...";
			m_browse.Width = 32;
			m_browse.Font = new Font(Font.FontFamily, 7);
			m_browse.Dock = DockStyle.Right;
			m_browse.Click += new EventHandler(m_browse_Click);
			Controls.Add(m_text);
			Controls.Add(m_browse);
		}

		public override string Text
		{
			get { return m_text.Text; }
			set { m_text.Text = value; }
		}

		public bool SaveFileMode
		{
			get { return m_saveFileMode; }
			set { m_saveFileMode = value; }
		}

		public string Tooltip
		{
			get { return m_tooltip; }
			set
			{
				m_tooltip = value;
				m_toolTip.SetToolTip(m_text, Localizer.GetString(value));
			}
		}

		protected abstract void Browse();

		private void m_browse_Click(object sender, EventArgs e)
		{
			Browse();
		}
	}
}
