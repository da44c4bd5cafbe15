/*
 * Describes the open-server-project action to the command bar system and links its id, texts,
 * category, icon and large size to the OpenServerProjectAction type.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	class OpenServerProjectActionMetaData : IActionMetaData
	{
		/// <summary>
		/// The Id carries a ProjectServer prefix, unlike the manage-connections metadata, whose Id
		/// is the bare class name.
		/// </summary>
		public string Id => "ProjectServer.OpenServerProjectAction";

		public string Text => StringResources.ProjectServer_OpenServerProject_Name;

		public string TooltipText => StringResources.ProjectServer_OpenServerProject_Description;

		public string Category => StringResources.ProjectServer_ActionCategory;

		public System.Drawing.Icon Icon => ImageResources.ProjectServer_OpenProject_Icon;

		public ActionSize Size => ActionSize.LargeWithText;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Main;

		public string TargetCommandBarSiteId => null;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(OpenServerProjectAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public OpenServerProjectActionMetaData()
		{
			// Locations is an empty list rather than null, so callers that enumerate it see no
			// entries.
			Locations = new List<IActionLocation>();
		}
	}
}
