/*
 * Supplies the save-aligned-document action's metadata: name and description resources, icon,
 * normal size, a menu-or-toolbar site with no site id, and the alignment editor category.
 * ActionType points at SaveAlignedDocumentAction.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class SaveAlignedDocumentActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_SaveAlignedDocumentAction";

		public string Text => StringResources.SaveAlignedDocumentsAction_Name;

		public string TooltipText => StringResources.SaveAlignedDocumentsAction_Description;

		public System.Drawing.Icon Icon => ImageResources.SaveAlignedDocumentsAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		/// <summary>
		/// Shortcut rebinding and user visibility are both enabled, matching every other entry in
		/// this folder.
		/// </summary>
		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(SaveAlignedDocumentAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
