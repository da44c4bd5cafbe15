// Stand-in for Microsoft.WindowsAPICodePack.Shell.ShellObject (Windows API Code Pack): an item of the file system
// named by its path, with the few shell properties that callers read.
using System;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
	public class ShellObject : IDisposable
	{
		private ShellProperties _properties;

		private ShellObject(string parsingName)
		{
			ParsingName = parsingName;
		}

		public string ParsingName { get; }

		public string Name => Path.GetFileName(ParsingName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

		public ShellProperties Properties => _properties ?? (_properties = new ShellProperties(this));

		/// <summary>
		/// The item at <paramref name="parsingName"/>, a file or folder path; throws when there is none.
		/// </summary>
		public static ShellObject FromParsingName(string parsingName)
		{
			if (string.IsNullOrEmpty(parsingName))
			{
				throw new ArgumentNullException(nameof(parsingName));
			}
			if (!File.Exists(parsingName) && !Directory.Exists(parsingName))
			{
				throw new FileNotFoundException("No shell item has this name.", parsingName);
			}
			return new ShellObject(parsingName);
		}

		public void Dispose()
		{
		}
	}
}
