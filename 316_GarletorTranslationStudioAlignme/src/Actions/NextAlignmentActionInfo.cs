/*
 * Describes the next-alignment action to the command-bar host: its id, resource text and icon. It
 * places the action as a large button in the view part whose site id is
 * "AlignmentEditorGoToViewPart".
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class NextAlignmentActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_NextAlignmentAction";

		public string Text => StringResources.AlignmentNavigationNext;

		/// <summary>
		/// The tooltip reuses the same resource string as Text.
		/// </summary>
		public string TooltipText => StringResources.AlignmentNavigationNext;

		public System.Drawing.Icon Icon => ImageResources.MoveToNextAlignment_Icon;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;

		public string TargetCommandBarSiteId => "AlignmentEditorGoToViewPart";

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		/// <summary>
		/// ActionType ties this metadata to the NextAlignmentAction class it describes.
		/// </summary>
		public Type ActionType => typeof(NextAlignmentAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
