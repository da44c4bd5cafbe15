/*
 * File-save dialog that exposes the chosen filter index, derives an extension from a filter, and
 * writes XML to the selected file.
 */
using System.Xml;

namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface ISaveFileDialog : IFileDialog
	{
		int FilterIndex { get; }

		string GetFileExtensionFromFilter(string filter, int filterIndex);

		void WriteSelectedFileToXml(XmlDocument doc);
	}
}
