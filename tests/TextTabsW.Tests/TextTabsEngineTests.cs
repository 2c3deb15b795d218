/*
 * Tests TextTabsEngine directly on fresh folders under the temp path: expansion, compression,
 * pattern selection across subfolders, backups, encodings with byte order marks, stopping, and bad
 * base directories. NewEngine builds an engine that includes every file and records each file it
 * is about to process in m_processed. When m_stopping is set, the same handler also stops that
 * engine. Convert runs one conversion on a single file named f and returns its new text.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using Shell.NET.Core.Engines;
using Xunit;

namespace TextTabsW.Tests
{
	public class TextTabsEngineTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts with an empty list and
		/// no stopping engine.
		/// </summary>
		private ArrayList m_processed = new ArrayList();
		private TextTabsEngine m_stopping;

		/// <summary>
		/// A random name under the temp folder gives each test its own empty tree.
		/// </summary>
		public static string NewDirectory()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		private TextTabsEngine NewEngine(string dir, bool compress, int tabSize)
		{
			TextTabsEngine engine = new TextTabsEngine();
			engine.BaseDirectory = dir;
			engine.OptExpand = !compress;
			engine.OptCompress = compress;
			engine.TabSize = tabSize;
			// '*' matches every name, since an empty Includes list would select nothing.
			engine.Includes.Add("*");
			engine.ProcessingFile += new ProcessingFileHandler(OnProcessingFile);
			return engine;
		}

		private void OnProcessingFile(string fname)
		{
			m_processed.Add(fname);
			// Stop runs inside the event, before ProcessFile for that file, so that file is still
			// converted and the next check ends the walk.
			if (m_stopping != null)
				m_stopping.Stop();
		}

		private string Convert(string text, bool compress, int tabSize)
		{
			string dir = NewDirectory();
			File.WriteAllText(Path.Combine(dir, "f"), text);
			NewEngine(dir, compress, tabSize).DoTextTabs();
			return File.ReadAllText(Path.Combine(dir, "f"));
		}

		[Fact]
		public void ExpandFillsToTheNextTabStop()
		{
			// With size 4, 'ab' leaves column 2, so its tab adds 2 spaces, and the tab after 'c'
			// goes from column 5 to 8; '\n' resets the column. With size 3, 'x' leaves one tab of
			// two spaces, and '\r' counts as a column, but '\n' resets it before the next tabs.
			Assert.Equal("ab  c   d\n    e", Convert("ab\tc\td\n\te", false, 4));
			Assert.Equal("x  y\r\n      z", Convert("x\ty\r\n\t\tz", false, 3));
		}

		[Fact]
		public void CompressRewritesOnlyTheLeadingRun()
		{
			// Only leading runs change. Six spaces become a tab and two spaces, ' \t' after a tab
			// reaches column 8 for two tabs, and four spaces before w become one tab. The spaces
			// and the tab between x and y stay, and the '\r' stays with its line.
			Assert.Equal("\t  x    y\ty\n\t\tz\r\n\tw", Convert("      x    y\ty\n\t \tz\r\n    w", true, 4));
		}

		[Fact]
		public void PatternsSelectFilesInSubfolders()
		{
			string dir = NewDirectory();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			foreach (string name in new string[] { "A.TXT", "b.cs", "c.md", "x.gen.cs", "sub/d.txt", "sub/e.md" })
				File.WriteAllText(Path.Combine(dir, name), "\t");
			TextTabsEngine engine = NewEngine(dir, false, 4);
			engine.Includes.Clear();
			// One entry holds two patterns, the blank entry matches nothing, and '*.CS' matches
			// b.cs because case is ignored.
			engine.Includes.Add("*.txt; *.CS");
			engine.Includes.Add("");
			// x.gen.cs passes *.CS but is removed by *.gen.*, and ?.zip matches nothing here.
			engine.Excludes.Add("*.gen.*;?.zip");
			engine.DoTextTabs();

			// The base folder's sorted files come before the subfolder's d.txt, and excluded or
			// unmatched files are never reported.
			Assert.Equal(new string[] { "A.TXT", "b.cs", "d.txt" }, Names(m_processed));
			Assert.Equal("\t", File.ReadAllText(Path.Combine(dir, "c.md")));
			Assert.Equal("\t", File.ReadAllText(Path.Combine(dir, "x.gen.cs")));
		}

		private static string[] Names(ArrayList files)
		{
			string[] names = new string[files.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = Path.GetFileName((string)files[i]);
			return names;
		}

		[Fact]
		public void BackupIsMadeOnlyForChangedFiles()
		{
			string dir = NewDirectory();
			string changed = Path.Combine(dir, "changed");
			string same = Path.Combine(dir, "same");
			File.WriteAllText(changed, "\tx");
			File.WriteAllText(same, "x");
			// An old timestamp on the file that needs no change shows whether it was rewritten.
			DateTime old = new DateTime(2000, 1, 1);
			File.SetLastWriteTime(same, old);
			TextTabsEngine engine = NewEngine(dir, false, 4);
			engine.OptBackup = true;
			engine.DoTextTabs();

			// The backup holds the text from before the conversion.
			Assert.Equal("\tx", File.ReadAllText(changed + ".bak"));
			Assert.False(File.Exists(same + ".bak"));
			Assert.Equal(old, File.GetLastWriteTime(same));

			File.Delete(changed + ".bak");
			File.WriteAllText(changed, "\ty");
			// A second run without OptBackup still converts the file but leaves no .bak.
			NewEngine(dir, false, 4).DoTextTabs();
			Assert.Equal("    y", File.ReadAllText(changed));
			Assert.False(File.Exists(changed + ".bak"));
		}

		[Fact]
		public void EncodingAndByteOrderMarkAreKept()
		{
			string dir = NewDirectory();
			Encoding latin = Encoding.GetEncoding(1252);
			// UTF-16 with its preamble: GetString keeps U+FEFF and ProcessFile puts it back, so
			// the output starts with the same mark.
			File.WriteAllBytes(Path.Combine(dir, "utf16"), Concat(Encoding.Unicode.GetPreamble(), Encoding.Unicode.GetBytes("\t\u00e9")));
			TextTabsEngine engine = NewEngine(dir, false, 4);
			engine.OptEncoding = Encoding.Unicode;
			engine.DoTextTabs();
			Assert.Equal(Concat(Encoding.Unicode.GetPreamble(), Encoding.Unicode.GetBytes("    \u00e9")), File.ReadAllBytes(Path.Combine(dir, "utf16")));

			File.Delete(Path.Combine(dir, "utf16"));
			// A code page 1252 file without a mark: its non-ASCII character must survive decoding
			// and encoding with the chosen encoding.
			File.WriteAllBytes(Path.Combine(dir, "latin"), latin.GetBytes("\t\u00e9"));
			engine = NewEngine(dir, false, 4);
			engine.OptEncoding = latin;
			engine.DoTextTabs();
			Assert.Equal(latin.GetBytes("    \u00e9"), File.ReadAllBytes(Path.Combine(dir, "latin")));
		}

		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			first.CopyTo(result, 0);
			second.CopyTo(result, first.Length);
			return result;
		}

		[Fact]
		public void StopEndsTheRunAfterTheCurrentFile()
		{
			string dir = NewDirectory();
			File.WriteAllText(Path.Combine(dir, "1"), "\t");
			File.WriteAllText(Path.Combine(dir, "2"), "\t");
			// Setting m_stopping makes the handler stop this engine on the first file it reports.
			m_stopping = NewEngine(dir, false, 4);
			m_stopping.DoTextTabs();

			// Only file 1 is reported and converted, and file 2 keeps its tab.
			Assert.Single(m_processed);
			Assert.Equal("    ", File.ReadAllText(Path.Combine(dir, "1")));
			Assert.Equal("\t", File.ReadAllText(Path.Combine(dir, "2")));
		}

		[Fact]
		public void MissingOrEmptyBaseDirectoryFails()
		{
			// A missing folder fails in Directory.GetFiles, while an empty path already fails in
			// Path.GetFullPath.
			Assert.Throws<DirectoryNotFoundException>(new Action(NewEngine(Path.Combine(NewDirectory(), "none"), false, 4).DoTextTabs));
			Assert.ThrowsAny<ArgumentException>(new Action(NewEngine("", false, 4).DoTextTabs));
		}
	}
}
