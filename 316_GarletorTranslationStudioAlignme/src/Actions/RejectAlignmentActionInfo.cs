/*
 * Declares the reject-alignment action's metadata for the command-bar host. It gives the name and
 * description resources, the icon, normal size, a menu-or-toolbar target with no site id, and the
 * alignment editor category.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class RejectAlignmentActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_RejectAlignmentAction";

		public string Text => StringResources.RejectAlignmentAction_Name;

		public string TooltipText => StringResources.RejectAlignmentAction_Description;

		public System.Drawing.Icon Icon => ImageResources.RejectAlignmentAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		/// <summary>
		/// Users may rebind the Ctrl+Shift+J default set on RejectAlignmentAction.
		/// </summary>
		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(RejectAlignmentAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
