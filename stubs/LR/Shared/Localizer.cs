// Stand-in for the LR library: the texts of the program's string table (Strings.resx) in the current UI culture.
using System.Reflection;
using System.Resources;

namespace LR.Shared
{
	public class Localizer
	{
		private static ResourceManager s_strings;

		public static string GetString(string key)
		{
			Assembly entry = Assembly.GetEntryAssembly();
			if (entry == null)
				return key;
			if (s_strings == null)
				s_strings = new ResourceManager(entry.GetName().Name + ".Strings", entry);
			try
			{
				string text = s_strings.GetString(key);
				return text == null ? key : text;
			}
			catch (MissingManifestResourceException)
			{
				return key;
			}
		}
	}
}
