using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Makes the editors documents are opened with: the plug-ins' editors and the translatable document editor,
	/// each started with its own settings.
	/// </summary>
	internal interface IEditorsBuilder
	{
		IEnumerable<IAbstractEditor> BuildEditors(IEditorService editorService, ITranslatableDocumentEditor translatableDocumentEditor, IUserSettingsService userSettingsService);
	}
}
