/*
 * Builds explorer-bar controls for the editor view. Each call creates a new control from the
 * caller's event aggregator and editor service, plus a new typed logger made from the stored
 * logger factory.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	public class EditorViewExplorerBarControlFactory : IEditorViewExplorerBarControlFactory
	{
		/// <summary>
		/// Set once in the constructor and reused to make a logger for each new control.
		/// </summary>
		private readonly ILoggerFactory _loggerFactory;

		public EditorViewExplorerBarControlFactory(ILoggerFactory loggerFactory)
		{
			_loggerFactory = loggerFactory;
		}

		public IEditorViewExplorerBarControl MakeExplorerBarControl(IEventAggregator eventAggregator, IEditorService editorService)
		{
			return new EditorViewExplorerBarControl(eventAggregator, editorService, _loggerFactory.CreateLogger<EditorViewExplorerBarControl>());
		}
	}
}
