using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.UI.Actions
{
	/// <summary>
	/// The action that launches the MultiTerm application.
	/// </summary>
	internal class LaunchMultiTermActionInfo : IActionMetaData
	{
		#region IActionMetaData Members

		/// <summary>
		/// The identifier of the action.
		/// </summary>
		public string Id => "LaunchMultiTermAction";

		/// <summary>
		/// The text of the action.
		/// </summary>
		public string Text => StringResources.LaunchMultiTermAction_Name;

		/// <summary>
		/// The tooltip of the action.
		/// </summary>
		public string TooltipText => StringResources.LaunchMultiTermAction_Description;

		/// <summary>
		/// The icon of the action.
		/// </summary>
		public System.Drawing.Icon Icon => ImageResources.LaunchMultiTermAction;

		/// <summary>
		/// The size of the action button.
		/// </summary>
		public ActionSize Size => ActionSize.OneHundredPercent;

		/// <summary>
		/// The target command bar site type.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;

		/// <summary>
		/// The target command bar site id.
		/// </summary>
		public string TargetCommandBarSiteId => null;

		/// <summary>
		/// The action category.
		/// </summary>
		public string Category => StringResources.Category_Window;

		/// <summary>
		/// Returns if the action is visible to users (can be included in ribbon or
		/// context menus bar.)
		/// </summary>
		public bool VisibleToUsers => true;

		/// <summary>
		/// The locations of the control in the toolbars.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();

		/// <summary>
		/// Gets the action type for this meta data
		/// </summary>
		public System.Type ActionType => typeof(LaunchMultiTermAction);

		/// <summary>
		/// Indicates whether this action allows the keyboard shortcut to be changed. True by default.
		/// </summary>
		public bool CanChangeShortcut => true;

		#endregion
	}
}
