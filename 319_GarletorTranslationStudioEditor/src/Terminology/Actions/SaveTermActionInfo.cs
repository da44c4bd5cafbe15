/*
 * Metadata for the SaveTerm action. It places the action in the custom command bar site
 * "EditorView" under the Editor category, with no icon and the same string for both its label and
 * tooltip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class SaveTermActionInfo : IActionMetaData
	{
		public string Id => "MultiTermSaveTermAction";

		/// <summary>
		/// The icon is null, so this action supplies no image of its own.
		/// </summary>
		public Icon Icon => null;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CustomCommandBarSite;

		/// <summary>
		/// This id names the custom site that CustomCommandBarSiteType refers to.
		/// </summary>
		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor;

		public string Text => StringResources.SaveTermAction_Name;

		public string TooltipText => StringResources.SaveTermAction_Name;

		public ActionSize Size => ActionSize.Large;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(SaveTerm);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
