/*
 * Describes the filter selection action for the command bars: a large, user-visible button on the
 * editor view site whose shortcut can be changed. It also adds an entry to the editor document's
 * context menu. The source and target entries place themselves after this one through their own
 * InsertAfter settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	internal class FilterSelectionActionMetaData : IActionMetaData
	{
		/// <summary>
		/// The filter source metadata names this same constant in its InsertAfter, so the two stay
		/// linked if the constant's value changes.
		/// </summary>
		public string Id => TranslationStudioConstants.AdvancedDisplayFilter_FilterSelection;
		public string Text => StringResources.FilterSelectionAction_Name;
		public string TooltipText => StringResources.FilterSelectionAction_Description;
		public Icon Icon => ImageResources.filter_selection;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_AdvancedDisplayFilter;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(FilterSelectionAction);
		public IEnumerable<IActionLocation> Locations => new List<IActionLocation>
		{
			// In the document context menu, with the filter location entries after it.
			new ContextMenulocation(@"EditorView_DocumentContextMenu", string.Empty)
		};
	}
}
