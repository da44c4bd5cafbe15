/*
 * Supplies the command-bar metadata for the previous-alignment action. It places the action as a
 * large button in the "AlignmentEditorGoToViewPart" view site, the same site the next-alignment
 * entry uses.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class PreviousAlignmentActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_PreviousAlignmentAction";

		public string Text => StringResources.AlignmentNavigationPrevious;

		public string TooltipText => StringResources.AlignmentNavigationPrevious;

		public System.Drawing.Icon Icon => ImageResources.MoveToPreviousAlignment_Icon;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;

		public string TargetCommandBarSiteId => "AlignmentEditorGoToViewPart";

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		/// <summary>
		/// ActionType links this entry to PreviousAlignmentAction. Locations is empty, so no
		/// placements beyond the target site are declared.
		/// </summary>
		public Type ActionType => typeof(PreviousAlignmentAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
