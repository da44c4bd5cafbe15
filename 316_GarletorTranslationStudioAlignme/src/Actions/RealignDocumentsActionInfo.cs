/*
 * Provides the metadata for the realign-documents action: name and description resources, icon,
 * normal size and the alignment editor category. Unlike the go-to entries, it targets a menu or
 * toolbar site and gives no site id, so its placement is not tied to a named view part.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class RealignDocumentsActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_RealignDocumentsAction";

		public string Text => StringResources.RealignDocumentsAction_Name;

		public string TooltipText => StringResources.RealignDocumentsAction_Description;

		public System.Drawing.Icon Icon => ImageResources.RealignDocumentsAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(RealignDocumentsAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
