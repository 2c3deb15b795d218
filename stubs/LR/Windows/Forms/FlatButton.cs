// Stand-in for the LR library: a flat button with hover colours and an icon at its left.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class FlatButton : Button
	{
		private Color m_normalBackColor;
		private Color m_normalForeColor;
		private Color m_normalBorderColor;
		private Color m_hoverBackColor;
		private Color m_hoverForeColor;
		private Color m_hoverBorderColor;
		private Icon m_icon;

		public FlatButton()
		{
			FlatStyle = FlatStyle.Flat;
		}

		public Color NormalBackColor
		{
			get { return m_normalBackColor; }
			set { m_normalBackColor = value; BackColor = value; }
		}

		public Color NormalForeColor
		{
			get { return m_normalForeColor; }
			set { m_normalForeColor = value; ForeColor = value; }
		}

		public Color NormalBorderColor
		{
			get { return m_normalBorderColor; }
			set { m_normalBorderColor = value; FlatAppearance.BorderColor = value; }
		}

		public Color HoverBackColor
		{
			get { return m_hoverBackColor; }
			set { m_hoverBackColor = value; }
		}

		public Color HoverForeColor
		{
			get { return m_hoverForeColor; }
			set { m_hoverForeColor = value; }
		}

		public Color HoverBorderColor
		{
			get { return m_hoverBorderColor; }
			set { m_hoverBorderColor = value; }
		}

		public Icon Icon
		{
			get { return m_icon; }
			set { m_icon = value; Invalidate(); }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			ApplyColors(m_hoverBackColor, m_hoverForeColor, m_hoverBorderColor);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			ApplyColors(m_normalBackColor, m_normalForeColor, m_normalBorderColor);
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_icon != null)
				e.Graphics.DrawIcon(m_icon, 8, (Height - m_icon.Height) / 2);
		}

		private void ApplyColors(Color back, Color fore, Color border)
		{
			BackColor = back;
			ForeColor = fore;
			FlatAppearance.BorderColor = border;
		}
	}
}
