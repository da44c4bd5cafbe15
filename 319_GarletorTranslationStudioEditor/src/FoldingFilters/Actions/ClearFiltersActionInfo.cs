/*
 * Describes the clear-filters command for the editor view's command bar. It gives a fixed id,
 * resource-based name and description, the clear-folding-filters icon, a large size and a
 * changeable shortcut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	internal class ClearFiltersActionInfo : IActionMetaData
	{
		public string Id => "FoldingToolBar_ClearFiltersAction";
		public string Text => StringResources.ClearFiltersAction_Name;
		public string TooltipText => StringResources.ClearFiltersAction_Description;
		public string Category => StringResources.Category_Editor;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public bool VisibleToUsers => true;
		public Icon Icon => ImageResources.ClearFoldingFilters;
		public ActionSize Size => ActionSize.Large;
		public bool CanChangeShortcut => true;
		/// <summary>
		/// ActionType links this metadata to ClearFiltersAction. Locations is empty, so the site id
		/// and site type are the only placement given.
		/// </summary>
		public Type ActionType => typeof(ClearFiltersAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
