/*
 * Describes the revert to XLIFF action for the command bars: a fixed id, text, tooltip and icon
 * from the resources, small size, and the files view's control part bar as its site; ActionType
 * links it to RevertToXliffAction.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	internal class RevertToXliffActionMetaData : IActionMetaData
	{
		public string Id => "RevertToXliffAction";

		public string Text => PluginResources.RevertToXliffAction_Name;

		public string TooltipText => PluginResources.RevertToXliffAction_Description;

		public System.Drawing.Icon Icon => ImageResources.RevertToXliffAction_Icon;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ControlPart;

		public string TargetCommandBarSiteId => "FilesView";

		public string Category => StringResources.Category_Files;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(RevertToXliffAction);

		/// <summary>
		/// Array.Empty returns one shared empty array, so no further locations are listed and
		/// nothing is allocated on each read.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
