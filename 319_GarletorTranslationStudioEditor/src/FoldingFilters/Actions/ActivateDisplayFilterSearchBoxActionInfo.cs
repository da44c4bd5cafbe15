/*
 * Describes a command for the editor view's command bar: its id, display text, category, large
 * size and changeable shortcut. It has no icon and no extra locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	internal class ActivateDisplayFilterSearchBoxActionInfo : IActionMetaData
	{
		public string Id => "ActivateDisplayFilterSearchBoxAction";
		public string Text => StringResources.ActivateDisplayFilterSearchBoxAction_Name;
		public string TooltipText => StringResources.ActivateDisplayFilterSearchBoxAction_Name;
		public string Category => StringResources.Category_Editor;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public bool VisibleToUsers => true;
		public Icon Icon => null;
		public ActionSize Size => ActionSize.Large;
		public bool CanChangeShortcut => true;
		/// <summary>
		/// ActionType ties this metadata to ActivateDisplayFilterSearchBoxAction. Text and
		/// TooltipText both read the same resource string, so the tooltip repeats the name.
		/// </summary>
		public Type ActionType => typeof(ActivateDisplayFilterSearchBoxAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
