/*
 * Sets up quick-tag ribbon content on a given ribbon tab, using the editor service.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons;

public interface IQuickTagsRibbon
{
		void Init(IRibbonTab ribbonTab, IEditorService editorService);
}
