/*
 * Holds the remove-all-alignments metadata: the resource name and description, the same icon as
 * the single remove action, and default size. It also sets a menu-or-toolbar site with no site id
 * and the alignment editor category.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class RemoveAllAlignmentsActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_RemoveAllAlignmentsActionAction";

		public string Text => StringResources.RemoveAllAlignmentsAction_Name;

		public string TooltipText => StringResources.RemoveAllAlignmentsAction_Description;

		public System.Drawing.Icon Icon => ImageResources.RemoveAlignmentAction_Icon;

		public ActionSize Size => ActionSize.Default;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		/// <summary>
		/// ActionType ties this metadata to RemoveAllAlignmentsAction; the empty Locations array
		/// declares no further placements.
		/// </summary>
		public Type ActionType => typeof(RemoveAllAlignmentsAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
