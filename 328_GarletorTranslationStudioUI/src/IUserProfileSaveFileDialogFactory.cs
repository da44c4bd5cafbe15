/*
 * Abstracts creation of an `ISaveFileDialog`, so callers can substitute the dialog implementation.
 */
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.UI
{
	public interface IUserProfileSaveFileDialogFactory
	{
		ISaveFileDialog CreateDialog();
	}
}
