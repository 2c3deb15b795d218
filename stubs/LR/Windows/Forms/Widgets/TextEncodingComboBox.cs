// Stand-in for the LR library: a list of the machine's text encodings, the default one selected.
using System.Text;
using System.Windows.Forms;

namespace LR.Windows.Forms.Widgets
{
	public class TextEncodingComboBox : ComboBox
	{
		public TextEncodingComboBox()
		{
			DisplayMember = "EncodingName";
			foreach (EncodingInfo info in Encoding.GetEncodings())
				Items.Add(info.GetEncoding());
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			foreach (Encoding encoding in Items)
			{
				if (encoding.CodePage == Encoding.Default.CodePage)
				{
					SelectedItem = encoding;
					break;
				}
			}
		}
	}
}
