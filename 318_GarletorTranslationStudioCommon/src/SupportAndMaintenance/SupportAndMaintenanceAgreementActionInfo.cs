using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	/// <summary>
	/// Ribbon metadata for the support and maintenance agreement button; with no locations,
	/// placement is left to host defaults.
	/// </summary>
	internal class SupportAndMaintenanceAgreementActionInfo : IActionMetaData
	{
		#region IItemMetaData

		/// <summary>
		/// Action unique identifier.
		/// </summary>
		public string Id => "SupportAndMaintenanceAgreement";

		/// <summary>
		/// Text to be shown on the ribbon
		/// </summary>
		public string Text => StringResources.SupportAndMaintenanceAgreementAction_Name;

		/// <summary>
		/// Action tooltip text to be shown on the ribbon
		/// </summary>
		public string TooltipText => StringResources.SupportAndMaintenanceAgreementAction_Desctiption;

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
		public Type ActionType => typeof(SupportAndMaintenanceAgreementAction);

		#endregion

		#region IActionAppearance

		/// <summary>
		/// The location where the ribbon button should be added.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}
}
