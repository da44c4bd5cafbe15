/*
 * Describes the quick-tag list command for the editor-view menu, created as
 * ApplyQuickTagFromListToSelection, shown as an icon only and filed under the quick-tags category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	public class ApplyQuickTagFromListToSelectionActionInfo : IActionMetaData
	{
		/// <summary>
		/// The id differs from the type name, so lookups by id must use this exact string.
		/// </summary>
		public string Id => "QuickTagListButton";
		public string Text => StringResources.ApplyQuickTagFromListToSelection_Name;
		/// <summary>
		/// The tooltip reuses the name resource, so it shows the same text as the label.
		/// </summary>
		public string TooltipText => StringResources.ApplyQuickTagFromListToSelection_Name;
		public System.Drawing.Icon Icon => ImageResources.quickTagList;

		public ActionSize Size => ActionSize.AlwaysAsJustIcon;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor_QuickTags;

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(ApplyQuickTagFromListToSelection);
		/// <summary>
		/// An empty sequence rather than null, so no extra locations are declared.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
	}
}
