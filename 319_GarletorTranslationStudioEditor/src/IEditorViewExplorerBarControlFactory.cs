/*
 * Creates the editor view's explorer bar control from an event aggregator and the editor service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	public interface IEditorViewExplorerBarControlFactory
	{
		IEditorViewExplorerBarControl MakeExplorerBarControl(IEventAggregator eventAggregator, IEditorService editorService);
	}
}
