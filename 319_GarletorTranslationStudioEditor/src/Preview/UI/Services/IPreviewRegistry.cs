using Garletor.FileTypeSupport.Framework;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
	/// <summary>
	/// The previews shown of the open documents, one for each document and kind of preview, with the temporary files
	/// they show.
	/// </summary>
	public interface IPreviewRegistry
	{
		/// <summary>
		/// Keeps a preview shown; one shown before of the same document and kind is closed and its file deleted.
		/// </summary>
		void Register(ITranslatableDocument document, GenerateType generateType, object preview, TempFileManager previewFile);

		/// <summary>
		/// The file the preview of that document and kind shows; null when none is shown.
		/// </summary>
		TempFileManager GetPreviewFile(ITranslatableDocument document, GenerateType generateType);

		/// <summary>
		/// Closes the document's previews and deletes their files.
		/// </summary>
		void Close(ITranslatableDocument document);
	}
}
