/*
 * Describes the update file action for the command bars: a fixed id, resource text and icon, small
 * size, the files view's control part bar as its site, and UpdateFileAction as the type it
 * describes.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	internal class UpdateFileActionMetaData : IActionMetaData
	{
		public string Id => "FilesView_FileListViewPart_UpdateFileAction";

		public string Text => PluginResources.UpdateFileAction_Name;

		/// <summary>
		/// The tooltip reads the same resource as Text, so both show the action's name.
		/// </summary>
		public string TooltipText => PluginResources.UpdateFileAction_Name;

		public System.Drawing.Icon Icon => ImageResources.UpdateFileAction_Icon;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ControlPart;

		public string TargetCommandBarSiteId => "FilesView";

		public string Category => StringResources.Category_Files;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(UpdateFileAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
