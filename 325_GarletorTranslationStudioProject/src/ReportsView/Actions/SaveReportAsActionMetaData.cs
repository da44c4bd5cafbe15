using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	/// <summary>
	/// Metadata that places the save-as action on the reports view's own command bar, next to
	/// print.
	/// </summary>
	internal class SaveReportAsActionMetaData : IActionMetaData
	{
		/// <summary>
		/// Gets the unique identifier for this action.
		/// </summary>
		public string Id => "SaveReportAsAction";

		/// <summary>
		/// Gets the text the action displays in the user interface as its name. It can include mnemonics.
		/// </summary>
		public string Text => StringResources.SaveReportAsAction_Name;

		/// <summary>
		/// Gets the tooltip text the action displays in the user interface.
		/// </summary>
		public string TooltipText => StringResources.SaveReportAsAction_Description;

		/// <summary>
		/// Gets the icon the action displays in its user interface.
		/// </summary>
		public System.Drawing.Icon Icon => ImageResources.SaveReportAsAction_Icon;

		/// <summary>
		/// Gets the size in which the action's user interface should be displayed.
		/// </summary>
		public ActionSize Size => ActionSize.LargeWithTextAlwaysVisible;

		/// <summary>
		/// Gets the site in which the action's user interface should be displayed.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.SingleView;

		/// <summary>
		/// Gets the unique ID of the target command bar site.
		/// </summary>
		/// <remarks>
		/// This property should be used only when the TargetCommandBarSiteType property value is SingleView; otherwise it should return null.
		/// </remarks>
		public string TargetCommandBarSiteId => "ReportsView";

		/// <summary>
		/// Gets the category to which this action belongs.
		/// </summary>
		public string Category => StringResources.Category_Reports;

		/// <summary>
		/// Gets a value indicating whether this action allows its shortcut key combination to be changed by the user.
		/// </summary>
		public bool CanChangeShortcut => true;

		/// <summary>
		/// Gets a value indicating whether this action is visible to users.
		/// </summary>
		public bool VisibleToUsers => true;

		/// <summary>
		/// Gets the <see cref="T:System.Type"/> of the class that implements the action functionality.
		/// </summary>
		public Type ActionType => typeof(SaveReportAsAction);

		/// <summary>
		/// No extra locations: the action appears only on the single-view site named by
		/// TargetCommandBarSiteId.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
