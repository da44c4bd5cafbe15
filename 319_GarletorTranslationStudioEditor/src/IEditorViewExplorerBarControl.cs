/*
 * Explorer bar control for the editor view. It is a document explorer and an internal UI control,
 * is set up with command bars, and is disposable.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	public interface IEditorViewExplorerBarControl : IDocumentExplorer, IInternalUIControl, IDisposable
	{
		void Initialize(ISubCommandBars commandBars);
	}
}
