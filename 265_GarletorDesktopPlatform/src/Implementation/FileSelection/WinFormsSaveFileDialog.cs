using System;
using System.Windows.Forms;
using System.Xml;
using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.Desktop.Platform.Implementation.FileSelection
{
	/// <summary>
	/// Windows Forms save file dialog behind ISaveFileDialog.
	/// </summary>
	public class WinFormsSaveFileDialog : WinFormsFileDialog<SaveFileDialog>, ISaveFileDialog
	{
		public WinFormsSaveFileDialog()
			: base(new SaveFileDialog { OverwritePrompt = true })
		{
		}

		public int FilterIndex => Dialog.FilterIndex;

		/// <summary>
		/// The extension of the pattern at the 1-based <paramref name="filterIndex"/> of a
		/// "Name|*.ext|Name|*.ext" filter, with its dot as Path.GetExtension gives it; empty when the index is out of range
		/// or the pattern has no extension.
		/// </summary>
		public string GetFileExtensionFromFilter(string filter, int filterIndex)
		{
			if (string.IsNullOrEmpty(filter) || filterIndex < 1)
			{
				return string.Empty;
			}

			var parts = filter.Split('|');
			var patternIndex = (filterIndex * 2) - 1;
			if (patternIndex >= parts.Length)
			{
				return string.Empty;
			}

			var pattern = parts[patternIndex].Split(';')[0].Trim();
			var dot = pattern.LastIndexOf('.');
			return dot < 0 || pattern.EndsWith(".*", StringComparison.Ordinal) ? string.Empty : pattern.Substring(dot);
		}

		public void WriteSelectedFileToXml(XmlDocument doc)
		{
			doc.Save(Dialog.FileName);
		}
	}
}
