// Stand-in for the LR library: a list of the UI cultures that can set the thread's UI culture.
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class CultureSelector : UserControl
	{
		private ComboBox m_cultures = new ComboBox();
		private bool m_autoSet;

		public CultureSelector()
		{
			m_cultures.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cultures.Dock = DockStyle.Top;
			m_cultures.DropDownWidth = 240;
			m_cultures.DisplayMember = "DisplayName";
			m_cultures.Sorted = true;
			m_cultures.Items.AddRange(CultureInfo.GetCultures(CultureTypes.AllCultures));
			m_cultures.SelectedItem = CultureInfo.CurrentUICulture;
			m_cultures.SelectedIndexChanged += new EventHandler(m_cultures_SelectedIndexChanged);
			Padding = new Padding(4, 8, 4, 0);
			Controls.Add(m_cultures);
		}

		public bool AutoSet
		{
			get { return m_autoSet; }
			set { m_autoSet = value; }
		}

		private void m_cultures_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_autoSet)
				Thread.CurrentThread.CurrentUICulture = (CultureInfo)m_cultures.SelectedItem;
		}
	}
}
