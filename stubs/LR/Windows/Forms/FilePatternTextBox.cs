// Stand-in for the LR library: a text box of ';'-separated file patterns whose "..." button adds a chosen file's name.
using System.IO;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class FilePatternTextBox : BrowseTextBox
	{
		protected override void Browse()
		{
			using (FileDialog dialog = SaveFileMode ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				string name = Path.GetFileName(dialog.FileName);
				Text = Text.Length == 0 ? name : Text + ";" + name;
			}
		}
	}
}
