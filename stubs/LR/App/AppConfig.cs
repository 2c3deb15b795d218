// Stand-in for the LR library: a program's settings, kept as key=value lines in a file.
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace LR.App
{
	public class AppConfig
	{
		private string m_file;
		private SortedList m_values = new SortedList();

		public AppConfig(string file)
		{
			m_file = file;
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					m_values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		public string Get(string key)
		{
			return (string)m_values[key];
		}

		public bool Get(string key, bool defaultValue)
		{
			string value = Get(key);
			return value == null ? defaultValue : bool.Parse(value);
		}

		public int Get(string key, int defaultValue)
		{
			string value = Get(key);
			return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public void Set(string key, object value)
		{
			m_values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_file)));
			using (StreamWriter writer = new StreamWriter(m_file))
			{
				foreach (DictionaryEntry entry in m_values)
					writer.WriteLine(entry.Key + "=" + entry.Value);
			}
		}
	}
}
