/*
 * Fills the home ribbon in the given command bars, using the editor service and the studio window.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons.Factories;

internal interface ITranslationRibbonFactory
{
		void FillHomeRibbon(ICommandBars commandBars, IEditorService editorService, IStudioWindow studioWindow);
}
