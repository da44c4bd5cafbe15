/*
 * Makes sure a file name has an extension. GetFileNameWithExtension returns the name unchanged if
 * it already ends with the default extension or with any extension taken from a
 * semicolon-separated filter. Otherwise it appends the default extension with exactly one dot.
 */
using System;

namespace Garletor.Desktop.Platform.Implementation
{
	public static class FileUtil
	{
		public static string GetFileNameWithExtension(string fileName, string defaultFileExtension, string fileFilterExpression)
		{
			// fileName must be non-empty, because its last character is read before anything else.
			bool nameEndsWithDot = fileName[fileName.Length - 1] == '.';
			if (MatchesFilter(fileName, defaultFileExtension, fileFilterExpression))
			{
				return fileName;
			}
			if (!string.IsNullOrEmpty(defaultFileExtension))
			{
				bool extensionStartsWithDot = defaultFileExtension[0] == '.';
				// Joins the two parts with exactly one dot, so "report." + "txt" and "report" +
				// ".txt" both give "report.txt".
				if (nameEndsWithDot)
				{
					if (!extensionStartsWithDot)
					{
						return fileName + defaultFileExtension;
					}
					return fileName + defaultFileExtension.Substring(1);
				}
				else
				{
					if (!extensionStartsWithDot)
					{
						return fileName + "." + defaultFileExtension;
					}
					return fileName + defaultFileExtension;
				}
			}
			return fileName;
		}

		private static bool MatchesFilter(string fileName, string defaultFileExtension, string fileFilterExpression)
		{
			string fileNameLower = fileName.ToLowerInvariant();
			return Array.Exists(GetFilterExtensions(defaultFileExtension, fileFilterExpression), delegate(string s)
			{
				// The comparison ignores case, and a leading dot on the extension is dropped, so
				// ".txt" and "txt" match the same names.
				return fileNameLower.EndsWith("." + s.TrimStart('.'), StringComparison.OrdinalIgnoreCase);
			});
		}

		private static string[] GetFilterExtensions(string defaultFileExtension, string fileFilterExpression)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			if (defaultFileExtension != null)
			{
				list.Add(defaultFileExtension);
			}
			if (fileFilterExpression != null)
			{
				string[] array = fileFilterExpression.Split(new char[] { ';' });
				foreach (string pattern in array)
				{
					// Takes the text after the first dot, so "*.doc;*.txt" yields "doc" and "txt";
					// a pattern without a dot adds nothing.
					int index = pattern.IndexOf('.');
					if (index >= 0)
					{
						list.Add(pattern.Substring(index + 1, pattern.Length - (index + 1)));
					}
				}
			}
			return list.ToArray();
		}
	}
}
