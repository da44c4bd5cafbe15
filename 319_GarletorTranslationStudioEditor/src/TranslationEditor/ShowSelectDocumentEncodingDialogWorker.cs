/*
 * Shows the encoding selection dialog for a document, starting from the current Encoding and
 * writing the choice back only when the user confirms with OK. Any other result sets Cancelled,
 * which stays set for later calls, and leaves Encoding unchanged.
 */
using System.Text;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	class ShowSelectDocumentEncodingDialogWorker
	{
		private readonly IDocument _document;
		private bool _cancelled;
		private readonly IWin32Window _owner;

		public ShowSelectDocumentEncodingDialogWorker(IWin32Window owner, IDocument document)
		{
			_owner = owner;
			_document = document;
		}

		public bool Cancelled
		{
			get { return _cancelled; }
		}

		public Encoding Encoding { get; set; }

		public void ShowDialog()
		{
			// The dialog is disposed when this method returns.
			using (SelectDocumentEncodingDialog selectDocumentEncodingDialog = new SelectDocumentEncodingDialog())
			{
				selectDocumentEncodingDialog.Document = _document;
				selectDocumentEncodingDialog.SelectedEncoding = Encoding;

				if (selectDocumentEncodingDialog.ShowDialog(_owner) == DialogResult.OK)
				{
					Encoding = selectDocumentEncodingDialog.SelectedEncoding;
				}
				else
				{
					_cancelled = true;
				}
			}
		}
	}
}
