/*
 * Describes the remove-alignment action to the command-bar host. It gives the resource name and
 * description, the icon, normal size, a menu-or-toolbar site with no site id, and the alignment
 * editor category.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class RemoveAlignmentActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_RemoveAlignmentAction";

		public string Text => StringResources.RemoveAlignmentAction_Name;

		public string TooltipText => StringResources.RemoveAlignmentAction_Description;

		public System.Drawing.Icon Icon => ImageResources.RemoveAlignmentAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		/// <summary>
		/// ActionType connects this entry to RemoveAlignmentAction; shortcut changes and user
		/// visibility are both allowed.
		/// </summary>
		public Type ActionType => typeof(RemoveAlignmentAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
