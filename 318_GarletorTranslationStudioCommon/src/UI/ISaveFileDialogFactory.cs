/*
 * Creates save file dialogs exposed through the ISaveFileDialog interface.
 */
namespace Garletor.TranslationStudio.Common.UI
{
	using Garletor.TranslationStudio.Common.TranslationMemory;

	public interface ISaveFileDialogFactory
	{
		ISaveFileDialog CreateDialog();
	}
}
