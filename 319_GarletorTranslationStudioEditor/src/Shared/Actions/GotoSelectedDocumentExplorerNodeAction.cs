/*
 * A view action that moves the document explorer to its selected node, and is enabled only while a
 * node is selected. When the view initializes, it subscribes to the explorer's selection-changed
 * event and sets its initial enabled state, so the state then follows each selection change.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions
{
	[Action(
		Id = "DocumentExplorerBrowseAction",
		Name = "GotoSelectedDocumentExplorerNodeAction",
		Description = "GotoSelectedDocumentExplorerNodeAction_Description",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.View,
		TargetCommandBarSiteId = "EditorView",
		Category = "Category_Editor")]
	class GotoSelectedDocumentExplorerNodeAction : AbstractViewAction
	{
		private readonly IDocumentExplorerProvider _documentExplorerProvider;

		public GotoSelectedDocumentExplorerNodeAction(IStudioWindow studioWindow, IDocumentExplorerProvider documentExplorerProvider)
			: base(studioWindow)
		{
			_documentExplorerProvider = documentExplorerProvider;
		}

		protected override void OnInitView(IView view)
		{
			base.OnInitView(view);

			_documentExplorerProvider.DocumentExplorer.SelectedNodeChanged += DocumentExplorer_SelectedNodeChanged;

			UpdateEnabled();
		}

		public override void Execute()
		{
			_documentExplorerProvider.DocumentExplorer.GotoSelectedNode(true);
		}

		private void UpdateEnabled()
		{
			// Called on init and on every selection change, so Enabled mirrors whether the
			// explorer has a selected node.
			Enabled = _documentExplorerProvider.DocumentExplorer.SelectedNode != null;
		}

		private void DocumentExplorer_SelectedNodeChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}
	}
}
