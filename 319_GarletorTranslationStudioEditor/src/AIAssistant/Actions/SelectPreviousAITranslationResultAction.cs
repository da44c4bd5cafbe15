/*
 * Adds a ribbon command to the editor view that moves back to the previous AI translation result.
 * The metadata class gives the command's id, label, tooltip, icon, size, category and ribbon site,
 * and names the action through ActionType. The action holds the navigation bridge passed to its
 * constructor, and Execute does nothing but call SelectPrevious, so the bridge decides which
 * companion's list moves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Actions
{
	public class SelectPreviousAITranslationResultActionMetaData : IActionMetaData
	{
		public string Id => TranslationStudioConstants.SelectPreviousAITranslationResultAction;
		public string Text => StringResources.SelectPreviousAITranslationResult;
		public string TooltipText => StringResources.SelectPreviousAITranslationResult;
		public Icon Icon => ImageResources.SelectPreviousMatchAction;
		public ActionSize Size => ActionSize.Size16;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(SelectPreviousAITranslationResultAction);
		/// <summary>
		/// An empty sequence, so this metadata declares no locations.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
	}

	internal class SelectPreviousAITranslationResultAction : AbstractAction
	{
		private readonly IAIShortcutNavigationBridge _navigationBridge;

		public SelectPreviousAITranslationResultAction(IAIShortcutNavigationBridge navigationBridge)
		{
			_navigationBridge = navigationBridge;
		}

		public override void Execute()
		{
			_navigationBridge.SelectPrevious();
		}
	}
}
