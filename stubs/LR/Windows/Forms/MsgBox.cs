// Stand-in for the LR library: message boxes under the program's title.
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class MsgBox
	{
		public static string MSGBOX_TITLE;

		public static void Show(string text)
		{
			MessageBox.Show(text, MSGBOX_TITLE);
		}
	}
}
