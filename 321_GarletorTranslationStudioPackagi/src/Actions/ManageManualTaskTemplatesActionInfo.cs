/*
 * Describes the ribbon command for managing manual task templates. It supplies a fixed id, a
 * label, tooltip and category taken from string resources, and a reused batch-processing icon. It
 * also gives the one application-menu location where the command appears, and links all of this to
 * ManageManualTaskTemplatesAction through ActionType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Packaging.Actions
{
	class ManageManualTaskTemplatesActionInfo : IActionMetaData
	{
		[ImportingConstructor]
		public ManageManualTaskTemplatesActionInfo()
		{
			// Locations is built once here and its setter is private. The command therefore keeps
			// a single placement in the Setup section of the application menu, right after the
			// complex tasks entry.
			Locations = new List<IActionLocation>
			{
				new RibbonApplicationMenuLocation
				{
					Path = "ApplicationMenu.Setup",
					InsertAfter = "ManageComplexTasksAction"
				}
			};
		}

		public string Id => "ManageManualTaskTemplatesAction";
		public string Text => StringResources.ManageManualTaskTemplatesAction_Name;
		public string TooltipText => StringResources.ManageManualTaskTemplatesAction_Description;
		public System.Drawing.Icon Icon => ImageResources.BatchProcessing;
		/// <summary>
		/// default(ActionSize) leaves the size at the enum's zero value rather than naming a
		/// specific size.
		/// </summary>
		public ActionSize Size => default(ActionSize);
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => string.Empty;
		public string Category => StringResources.Category_Projects;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(ManageManualTaskTemplatesAction);
		public IEnumerable<IActionLocation> Locations { get; private set; }
	}
}
