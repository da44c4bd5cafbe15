/*
 * Describes the filter source action for the command bars. It is a large, user-visible button on
 * the editor view site, with a changeable shortcut and FilterSourceAction as its type. It also has
 * an entry in the document context menu, placed right after the filter selection entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	internal class FilterSourceActionMetaData : IActionMetaData
	{
		public string Id => TranslationStudioConstants.AdvancedDisplayFilter_FilterSource;
		public string Text => StringResources.FilterSourceAction_Name;
		public string TooltipText => StringResources.FilterSourceAction_Description;
		public Icon Icon => ImageResources.filter_source;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_AdvancedDisplayFilter;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(FilterSourceAction);
		/// <summary>
		/// InsertAfter chains the context menu entries into selection, source, target; the target
		/// entry in turn names this action's id as its anchor.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => new List<IActionLocation>
		{
			new ContextMenulocation(@"EditorView_DocumentContextMenu", string.Empty) { InsertAfter = TranslationStudioConstants.AdvancedDisplayFilter_FilterSelection }
		};
	}
}
