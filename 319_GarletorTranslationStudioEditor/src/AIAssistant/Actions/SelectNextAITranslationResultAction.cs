/*
 * Adds a ribbon command to the editor view that moves to the next AI translation result. The
 * metadata class supplies the command's id, label, tooltip, 16-pixel icon, category and ribbon
 * site, and links to the action through ActionType. The action keeps the navigation bridge passed
 * to its constructor, and its Execute only forwards to SelectNext, so the bridge decides which
 * list and item move.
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
	public class SelectNextAITranslationResultActionMetaData : IActionMetaData
	{
		public string Id => TranslationStudioConstants.SelectNextAITranslationResultAction;
		public string Text => StringResources.SelectNextAITranslationResult;
		public string TooltipText => StringResources.SelectNextAITranslationResult;
		public Icon Icon => ImageResources.SelectNextMatchAction;
		public ActionSize Size => ActionSize.Size16;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		/// <summary>
		/// Lets users rebind this command's keyboard shortcut.
		/// </summary>
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(SelectNextAITranslationResultAction);
		public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
	}

	internal class SelectNextAITranslationResultAction : AbstractAction
	{
		private readonly IAIShortcutNavigationBridge _navigationBridge;

		public SelectNextAITranslationResultAction(IAIShortcutNavigationBridge navigationBridge)
		{
			_navigationBridge = navigationBridge;
		}

		public override void Execute()
		{
			_navigationBridge.SelectNext();
		}
	}
}
