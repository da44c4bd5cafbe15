/*
 * Registers the add comment action with the command bars. It gives the action's id, resource texts
 * and icon, a large button on the editor view's command bar site, and a shortcut the user can
 * change. It also names the action type to create when the button runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	internal class AddCommentActionMetaData : IActionMetaData
	{
		public string Id => TranslationStudioConstants.AdvancedDisplayFilter_AddCommentToFilteredSegments;
		public string Text => StringResources.AddCommentAction_Name;
		public string TooltipText => StringResources.AddCommentAction_Description;
		public Icon Icon => ImageResources.AddComment;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_AdvancedDisplayFilter;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(AddCommentAction);
		/// <summary>
		/// Empty: unlike the filter selection and location actions, this action gets no entry in
		/// the document context menu.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
