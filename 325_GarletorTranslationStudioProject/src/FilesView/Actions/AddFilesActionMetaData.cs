/*
 * Fixed metadata that registers the add-files action. It gives the action a constant id, localized
 * text, tooltip, icon and category, and a medium size on the FilesView ribbon-tab site. It also
 * names the action type to create. The id matches one of the ids the Files view add-files menu
 * lists.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	class AddFilesActionMetaData : IActionMetaData
	{
		public string Id
		{
			get { return "FilesView_FileListViewPart_AddFileAction"; }
		}

		public string Text => StringResources.AddFilesAction_Name;

		public string TooltipText => StringResources.AddFilesAction_Description;
	
		public System.Drawing.Icon Icon => ImageResources.AddFilesAction_Icon;

		public ActionSize Size => ActionSize.Medium;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonTab;

		public string TargetCommandBarSiteId => "FilesView";

		public string Category => StringResources.Category_Files;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(AddFilesAction);

		/// <summary>
		/// The action declares no extra locations.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
