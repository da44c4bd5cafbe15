using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared.Actions
{
	/// <summary>
	/// Copies the name of the node selected in the editor's navigation pane (the document explorer the editor's
	/// <see cref="IDocumentExplorerProvider"/> holds) to the clipboard. With no navigation pane, or no node selected
	/// in it, there is nothing to copy and the clipboard is left as it is.
	/// </summary>
	class CopyFromNavigationPaneAction : AbstractAction
	{
		private readonly IDocumentExplorerProvider _documentExplorerProvider;

		public CopyFromNavigationPaneAction(IDocumentExplorerProvider documentExplorerProvider)
		{
			Id = TranslationStudioConstants.CopyFromNavigationPaneAction;
			_documentExplorerProvider = documentExplorerProvider;
		}

		public override void Execute()
		{
			var node = _documentExplorerProvider.DocumentExplorer?.SelectedNode;
			if (node != null && !string.IsNullOrEmpty(node.Name))
			{
				Clipboard.SetText(node.Name);
			}
		}
	}
}
