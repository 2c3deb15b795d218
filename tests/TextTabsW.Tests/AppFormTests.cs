/*
 * Drives the TextTabsW main form through its named controls. The tests check that settings are
 * loaded from a config file and saved back to it, and that a search converts the matching files
 * and lists them. Controls are found by name through all nested containers, so the tests depend on
 * the form's control names. Parallel runs are turned off for the whole assembly, so these tests
 * and the engine tests run one at a time.
 */
using System.IO;
using System.Windows.Forms;

using LR.App;
using LR.Shared;
using Shell.NET.TextTabsW;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextTabsW.Tests
{
	public class AppFormTests
	{
		private static Control Find(Form form, string name)
		{
			// Passing true searches nested containers, and [0] throws if no control has that name.
			return form.Controls.Find(name, true)[0];
		}

		private static AppForm ShowForm(string configFile)
		{
			// null is passed for the application argument.
			AppForm form = new AppForm(new AppConfig(configFile), null);
			form.Show();
			return form;
		}

		private static ListView Search(string dir, bool compress)
		{
			AppForm form = ShowForm(Path.Combine(dir, "settings.config"));
			Find(form, "m_inclFiles").Text = "*.txt";
			Find(form, "m_baseDirectory").Text = dir;
			((CheckBox)Find(form, "m_optCompress")).Checked = compress;
			((Button)Find(form, "m_btnSearch")).PerformClick();
			ListView list = (ListView)Find(form, "m_listResults");
			// Closing writes settings.config into the scanned folder only after the scan, and that
			// name does not match *.txt in any case.
			form.Close();
			return list;
		}

		[Fact]
		public void SettingsAreLoadedAndSavedOnClose()
		{
			string file = Path.GetTempFileName();
			// The test never touches Compress or IncludedFiles, yet the saved file must keep them,
			// so the form writes back what it loaded as well as what was edited.
			File.WriteAllLines(file, new string[] { "TabSize=8", "Compress=True", "Expand=False", "BaseDirectory=/src", "IncludedFiles=*.cs" });
			AppForm form = ShowForm(file);
			// 8m because NumericUpDown.Value is a decimal.
			Assert.Equal(8m, ((NumericUpDown)Find(form, "m_optTabSize")).Value);
			Assert.False(((CheckBox)Find(form, "m_optExpand")).Checked);
			Assert.Equal("/src", Find(form, "m_baseDirectory").Text);
			((NumericUpDown)Find(form, "m_optTabSize")).Value = 3;
			((CheckBox)Find(form, "m_optBackup")).Checked = false;
			Find(form, "m_exclFiles").Text = "*.g.cs";
			form.Close();

			AppConfig saved = new AppConfig(file);
			// The overloads that take a default parse the stored text and fall back to the default
			// only when the key is absent.
			Assert.Equal(3, saved.Get("TabSize", 0));
			Assert.False(saved.Get("Backup", true));
			Assert.True(saved.Get("Compress", false));
			Assert.Equal("*.cs", saved.Get("IncludedFiles"));
			Assert.Equal("*.g.cs", saved.Get("ExcludedFiles"));
		}

		[Fact]
		public void SearchExpandsTabsAndListsFiles()
		{
			string dir = TextTabsEngineTests.NewDirectory();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			// The tab in a.txt at column 0 and the tab in b.txt at column 2 should become four and
			// two spaces, which fits a tab size of 4. c.md is outside *.txt and keeps its tab.
			File.WriteAllText(Path.Combine(dir, "a.txt"), "\tx\n");
			File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "ab\tc\n");
			File.WriteAllText(Path.Combine(dir, "c.md"), "\tq\n");

			ListView list = Search(dir, false);

			Assert.Equal("    x\n", File.ReadAllText(Path.Combine(dir, "a.txt")));
			Assert.Equal("ab  c\n", File.ReadAllText(Path.Combine(dir, "sub", "b.txt")));
			Assert.Equal("\tq\n", File.ReadAllText(Path.Combine(dir, "c.md")));
			// Rows come in walk order, a.txt in the base folder before sub/b.txt, and are shown
			// relative to the base directory.
			Assert.Equal(2, list.Items.Count);
			Assert.Equal("a.txt", list.Items[0].Text);
			Assert.Equal(Path.Combine("sub", "b.txt"), list.Items[1].Text);
			// The message goes through Localizer, so the test compares it with the same lookup
			// rather than a fixed text.
			Assert.Equal(Localizer.GetString("msgExpanding"), list.Items[1].SubItems[1].Text);
		}

		[Fact]
		public void SearchCompressesLeadingSpaces()
		{
			string dir = TextTabsEngineTests.NewDirectory();
			File.WriteAllText(Path.Combine(dir, "a.txt"), "      x\n  \t  y\n");

			ListView list = Search(dir, true);

			// Six spaces are six columns, giving one tab and two spaces. '  \t  ' reaches column 4
			// at the tab and then 6, which gives the same result.
			Assert.Equal("\t  x\n\t  y\n", File.ReadAllText(Path.Combine(dir, "a.txt")));
			Assert.Equal(Localizer.GetString("msgUnexpanding"), list.Items[0].SubItems[1].Text);
		}
	}
}
