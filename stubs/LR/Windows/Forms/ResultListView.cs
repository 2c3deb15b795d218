// Stand-in for the LR library: a list of files, shown relative to a base directory, with a message each.
using System.IO;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
	public class ResultListView : ListView
	{
		private string m_baseDirectory;

		public ResultListView()
		{
			View = View.Details;
			FullRowSelect = true;
			Columns.Add("File", 400, HorizontalAlignment.Left);
			Columns.Add("Message", 200, HorizontalAlignment.Left);
		}

		public string BaseDirectory
		{
			get { return m_baseDirectory; }
			set { m_baseDirectory = value; }
		}

		public new void Clear()
		{
			Items.Clear();
		}

		public void AddLine(string file, string message, object data)
		{
			string dir = Path.GetFullPath(m_baseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			ListViewItem item = new ListViewItem(new string[] { file.StartsWith(dir) ? file.Substring(dir.Length) : file, message });
			item.Tag = data;
			Items.Add(item);
		}
	}
}
