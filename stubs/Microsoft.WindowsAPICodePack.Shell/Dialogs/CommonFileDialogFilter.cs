// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter (Windows API Code Pack): a named list of
// file extensions.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public class CommonFileDialogFilter
	{
		public CommonFileDialogFilter()
		{
			Extensions = new Collection<string>();
		}

		/// <summary>
		/// The extensions are separated by commas or semicolons, each with or without a leading "*." ("txt,doc" or "*.txt;*.doc").
		/// </summary>
		public CommonFileDialogFilter(string rawDisplayName, string extensionList) : this()
		{
			DisplayName = rawDisplayName;
			if (!string.IsNullOrEmpty(extensionList))
			{
				foreach (var extension in extensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(e => e.Trim().TrimStart('*').TrimStart('.'))
					.Where(e => e.Length > 0))
				{
					Extensions.Add(extension);
				}
			}
		}

		public string DisplayName { get; set; }

		public Collection<string> Extensions { get; }

		/// <summary>
		/// The filter in Windows Forms form: "Text files|*.txt;*.log".
		/// </summary>
		internal string ToFormsFilter()
		{
			var patterns = Extensions.Count == 0 ? "*.*" : string.Join(";", Extensions.Select(e => "*." + e));
			return (DisplayName ?? patterns) + "|" + patterns;
		}

		public override string ToString() => DisplayName;
	}
}
