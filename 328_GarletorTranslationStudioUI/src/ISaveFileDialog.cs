/*
 * Abstracts a save-file dialog: the settings to configure, the chosen FileName and a modal show.
 * Callers dispose it after use.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI
{
	public interface ISaveFileDialog: IDisposable
	{
		bool AddExtension { get; set; }
		bool CheckFileExists { get; set; }
		string DefaultExt { get; set; }
		string Filter { get; set; }
		bool OverwritePrompt { get; set; }
		bool SupportMultiDottedExtensions { get; set; }
		string FileName { get; set; }
		DialogResult ShowDialog();
	}
}
