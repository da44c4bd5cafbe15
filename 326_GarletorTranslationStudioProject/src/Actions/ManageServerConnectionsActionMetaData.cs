/*
 * Describes the manage-server-connections action to the command bar system: its texts, icon, size
 * and category, and the single ribbon location in the application menu's setup section where it
 * appears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class ManageServerConnectionsActionMetaData : IActionMetaData
    {
		/// <summary>
		/// nameof makes the Id the action class name, so it follows a rename of that class.
		/// </summary>
		public string Id => nameof(ManageServerConnectionsAction);

		public string Text => StringResources.ManageServerConnectionsAction_Text;

		public string TooltipText => StringResources.ManageServerConnectionsAction_ToolTip;

		public Icon Icon => ImageResources.server;

		public ActionSize Size => ActionSize.NormalWithText;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Main;

		public string TargetCommandBarSiteId => string.Empty;

		public string Category => StringResources.Category_Window;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(ManageServerConnectionsAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public ManageServerConnectionsActionMetaData()
		{
			// The ribbon path is set once in the constructor, and Locations cannot be replaced
			// from outside.
			Locations = new List<IActionLocation> { new RibbonApplicationMenuLocation {Path= "ApplicationMenu.Setup"} };
		}
    }
}
