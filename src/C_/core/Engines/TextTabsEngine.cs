/*
 * Rewrites selected text files in place, turning tabs into spaces or turning leading whitespace
 * into tabs, through the directory walk of ScannerEngine. DoTextTabs starts the walk, and
 * ProcessFile runs for each selected file. ProcessFile decodes the bytes, keeps a leading byte
 * order mark out of the conversion, and writes the file back only when the text changed, making an
 * optional .bak copy first. Compress wins when both options are set, and with neither set every
 * file is left as it is.
 */
using System.IO;
using System.Text;

namespace Shell.NET.Core.Engines
{
	public class TextTabsEngine : ScannerEngine
	{
		private bool m_optExpand;
		private bool m_optCompress;
		private bool m_optBackup;
		private Encoding m_optEncoding;
		private int m_tabSize;

		public bool OptExpand
		{
			get { return m_optExpand; }
			set { m_optExpand = value; }
		}

		public bool OptCompress
		{
			get { return m_optCompress; }
			set { m_optCompress = value; }
		}

		public bool OptBackup
		{
			get { return m_optBackup; }
			set { m_optBackup = value; }
		}

		public Encoding OptEncoding
		{
			get { return m_optEncoding; }
			set { m_optEncoding = value; }
		}

		public int TabSize
		{
			get { return m_tabSize; }
			set { m_tabSize = value; }
		}

		public void DoTextTabs()
		{
			ScanFiles();
		}

		protected override void ProcessFile(string file)
		{
			Encoding encoding = m_optEncoding != null ? m_optEncoding : Encoding.Default;
			string text = encoding.GetString(File.ReadAllBytes(file));
			// GetString keeps a byte order mark as U+FEFF. It is split off so that Expand does not
			// count it as a column, and it is put back unchanged.
			string bom = text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(0, 1) : "";
			string body = text.Substring(bom.Length);
			string result = bom + (m_optCompress ? Compress(body) : m_optExpand ? Expand(body) : body);
			// Files that are already converted are not rewritten, so their timestamp stays and no
			// backup is made.
			if (result == text)
				return;
			if (m_optBackup)
				File.Copy(file, file + ".bak", true);
			File.WriteAllBytes(file, encoding.GetBytes(result));
		}

		private string Expand(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			int column = 0;
			foreach (char c in text)
			{
				if (c == '\t')
				{
					// TabSize must be above zero or the modulo throws. With size 4, a tab at
					// column 2 adds 2 spaces and a tab at column 4 adds 4.
					int spaces = m_tabSize - column % m_tabSize;
					result.Append(' ', spaces);
					column += spaces;
				}
				else
				{
					result.Append(c);
					column = c == '\n' ? 0 : column + 1;
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// For each line, measures the leading run of spaces and tabs as a column width and
		/// rewrites it as whole tabs plus leftover spaces. The rest of the line is copied as is.
		/// With size 4, '  \t  ' reaches column 4 at the tab and then 6, which gives one tab and
		/// two spaces.
		/// </summary>
		private string Compress(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			int start = 0;
			while (start < text.Length)
			{
				int column = 0;
				int pos = start;
				for (; pos < text.Length && (text[pos] == ' ' || text[pos] == '\t'); pos++)
					column = text[pos] == '\t' ? (column / m_tabSize + 1) * m_tabSize : column + 1;
				result.Append('\t', column / m_tabSize).Append(' ', column % m_tabSize);
				int end = text.IndexOf('\n', pos);
				// end points past the '\n' so the newline is copied with its line; a last line
				// without one runs to the end of the text.
				end = end < 0 ? text.Length : end + 1;
				result.Append(text, pos, end - pos);
				start = end;
			}
			return result.ToString();
		}
	}
}
