/*
 * Registers the copy-from-navigation-pane command with the command bar host under the shared
 * constant id. It sits on the editor view's view-level site, with no icon and small size only.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.Shared.Actions
{
	/// <summary>
	/// Metadata for copying from the navigation pane, on the editor view's command bar site.
	/// </summary>
	class CopyFromNavigationPaneActionInfo : IActionMetaData
	{
		/// <summary>
		/// CopyFromNavigationPaneAction's constructor sets its Id from the same constant, which
		/// keeps this metadata and the action matched.
		/// </summary>
		public string Id => TranslationStudioConstants.CopyFromNavigationPaneAction;
		public System.Drawing.Icon Icon => null;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public string Text => StringResources.CopyFromNavigationPaneAction_Name;
		public string TooltipText => StringResources.CopyFromNavigationPaneAction_Description;
		public ActionSize Size => ActionSize.SmallOnly;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(CopyFromNavigationPaneAction);
		/// <summary>
		/// An empty location list places the command in no menu or ribbon entry.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
