/*
 * Walks a directory tree depth-first and hands each file whose name passes the include and exclude
 * patterns to the subclass's ProcessFile, raising ProcessingFile just before. A folder's files are
 * visited in sorted order before its subfolders, which are also sorted. A subclass starts the walk
 * by calling ScanFiles from its own entry point. Stop sets a flag that is checked before each file
 * and each subfolder, so a run ends after the current file.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;

namespace Shell.NET.Core.Engines
{
	public delegate void ProcessingFileHandler(string fname);

	public abstract class ScannerEngine
	{
		private string m_baseDirectory;
		private StringCollection m_includes = new StringCollection();
		private StringCollection m_excludes = new StringCollection();
		private bool m_stop;

		public event ProcessingFileHandler ProcessingFile;

		public string BaseDirectory
		{
			get { return m_baseDirectory; }
			set { m_baseDirectory = value; }
		}

		public StringCollection Includes
		{
			get { return m_includes; }
		}

		public StringCollection Excludes
		{
			get { return m_excludes; }
		}

		public void Stop()
		{
			m_stop = true;
		}

		protected void ScanFiles()
		{
			// Path.GetFullPath throws ArgumentException for an empty path, and Directory.GetFiles
			// throws DirectoryNotFoundException for a folder that does not exist.
			ScanDirectory(Path.GetFullPath(m_baseDirectory));
		}

		protected abstract void ProcessFile(string file);

		private void ScanDirectory(string dir)
		{
			string[] files = Directory.GetFiles(dir);
			Array.Sort(files);
			foreach (string file in files)
			{
				if (m_stop)
					return;
				string name = Path.GetFileName(file);
				// A file needs at least one include match and no exclude match, so an empty
				// Includes list selects nothing.
				if (!Matches(m_includes, name) || Matches(m_excludes, name))
					continue;
				if (ProcessingFile != null)
					ProcessingFile(file);
				ProcessFile(file);
			}
			string[] dirs = Directory.GetDirectories(dir);
			Array.Sort(dirs);
			foreach (string subdir in dirs)
			{
				if (m_stop)
					return;
				ScanDirectory(subdir);
			}
		}

		/// <summary>
		/// Each entry may hold several ';'-separated patterns, and blank ones are skipped. A
		/// pattern is escaped, * becomes .* and ? becomes one character, and it is anchored and
		/// matched ignoring case, so '*.CS' matches 'b.cs'.
		/// </summary>
		private static bool Matches(StringCollection patterns, string name)
		{
			foreach (string entry in patterns)
			{
				foreach (string pattern in entry.Split(';'))
				{
					string trimmed = pattern.Trim();
					if (trimmed.Length > 0 && Regex.IsMatch(name, "^" + Regex.Escape(trimmed).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase))
						return true;
				}
			}
			return false;
		}
	}
}
