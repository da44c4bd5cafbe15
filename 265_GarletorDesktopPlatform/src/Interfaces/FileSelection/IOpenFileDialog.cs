/*
 * File-open dialog that can also load the selected file as an XmlDocument.
 */
using System.Xml;

namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	public interface IOpenFileDialog : IFileDialog
	{
		XmlDocument ReadSelectedFileToXml();
	}
}
