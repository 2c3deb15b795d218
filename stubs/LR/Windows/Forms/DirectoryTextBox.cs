// Stand-in for the LR library: a text box whose "..." button picks a folder.
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class DirectoryTextBox : BrowseTextBox
	{
		protected override void Browse()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Text = dialog.SelectedPath;
			}
		}
	}
}
