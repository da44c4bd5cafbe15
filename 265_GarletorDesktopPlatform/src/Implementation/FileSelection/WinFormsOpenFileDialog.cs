using System.Windows.Forms;
using System.Xml;
using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.Desktop.Platform.Implementation.FileSelection
{
	/// <summary>
	/// Windows Forms open file dialog behind IOpenFileDialog.
	/// </summary>
	public class WinFormsOpenFileDialog : WinFormsFileDialog<OpenFileDialog>, IOpenFileDialog
	{
		public WinFormsOpenFileDialog()
			: base(new OpenFileDialog { CheckFileExists = true })
		{
		}

		/// <summary>
		/// Loads the chosen file as XML; an unreadable or malformed file throws.
		/// </summary>
		public XmlDocument ReadSelectedFileToXml()
		{
			var doc = new XmlDocument();
			doc.Load(Dialog.FileName);
			return doc;
		}
	}
}
