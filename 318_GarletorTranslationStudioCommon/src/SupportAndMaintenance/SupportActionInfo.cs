using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	/// <summary>
	/// Ribbon metadata for the support button; unlike its sibling actions it places itself in the
	/// web resources group of the help ribbon.
	/// </summary>
	internal class SupportActionInfo : IActionMetaData
	{
		#region IItemMetaData

		/// <summary>
		/// Action unique identifier.
		/// </summary>
		public string Id => "Support";

		/// <summary>
		/// Text to be shown on the ribbon
		/// </summary>
		public string Text => StringResources.SupportAction_Name;

		/// <summary>
		/// Action tooltip text to be shown on the ribbon
		/// </summary>
		public string TooltipText => StringResources.SupportAction_Description;

		/// <summary>
		/// Icon to be shown on the ribbon
		/// </summary>
		public System.Drawing.Icon Icon => ImageResources.HelpWebResources;

		/// <summary>
		/// Size of the ribbon button (large or small)
		/// </summary>
		public ActionSize Size => ActionSize.Small;

		/// <summary>
		/// Type of the ribbon where the action is added + whether group creation is allowed.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

		/// <summary>
		/// Ribbon site identifier - null for the home site - only valid when the PluginTargetCommandBarSiteType is Ribbon.
		/// </summary>
		public string TargetCommandBarSiteId => null;

		/// <summary>
		/// Category to which the action should belong and where it will be grouped by default in the 
		/// keyboard shortcuts dialog of Studio.
		/// </summary>
		public string Category => StringResources.Category_Help;

		/// <summary>
		/// Whether the user can change the keyboard shortcut for the action. Shortcuts can
		/// be changed by users in the keyboard shortcuts dialog of Studio.
		/// </summary>
		public bool CanChangeShortcut => true;

		/// <summary>
		/// Whether the action can be found by users e.g. in the keyboard shortcuts dialog of Studio.
		/// If set to false, the action will not be shown to users.
		/// </summary>
		public bool VisibleToUsers => true;

		/// <summary>
		/// Type of the action plug-in which provides the ribbon button logic.
		/// Must implement IAction.
		/// </summary>
		public Type ActionType => typeof(SupportAction);

		#endregion

		#region IActionAppearance

		/// <summary>
		/// The location where the ribbon button should be added.
		/// </summary>
		public IEnumerable<IActionLocation> Locations { get; private set; }

		#endregion

		#region Constructors
		/// <summary>
		/// Locations is filled once here, so every instance reports the same placement.
		/// </summary>
		public SupportActionInfo()
		{
			// The path and InsertAfter must match ribbon and item ids defined elsewhere; if they
			// stop matching, the button loses its position after the community entry.
			var locations = new List<IActionLocation>
			{
				new RibbonGroupLocation { Path = "helpRibbon/webResourcesRibbonGroup", InsertAfter = "garletorCommunity", }
			};
			Locations = locations;
		}
		#endregion
	}
}
