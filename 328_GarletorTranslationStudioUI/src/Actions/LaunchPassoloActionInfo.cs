using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.UI.Actions
{
	/// <summary>
	/// The action that launches the Passolo application.
	/// </summary>
	internal class LaunchPassoloActionInfo : IActionMetaData
	{
		#region IActionMetaData Members

		/// <summary>
		/// The identifier of the action.
		/// </summary>
		public string Id
		{
			// This id is the key the action framework uses, so changing it breaks anything that
			// refers to the action by id.
			get { return "LaunchPassoloAction"; }
		}

		/// <summary>
		/// The text of the action.
		/// </summary>
		public string Text
		{
			get { return StringResources.LaunchPassoloAction_Name; }
		}

		/// <summary>
		/// The tooltip of the action.
		/// </summary>
		public string TooltipText
		{
			get { return StringResources.LaunchPassoloAction_Description; }
		}

		/// <summary>
		/// The icon of the action.
		/// </summary>
		public System.Drawing.Icon Icon
		{
			get { return ImageResources.Passolo; }
		}

		/// <summary>
		/// The size of the action button.
		/// </summary>
		public ActionSize Size
		{
			get { return ActionSize.OneHundredPercent; }
		}

		/// <summary>
		/// The target command bar site type.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get { return PluginTargetCommandBarSiteType.Application; }
		}

		/// <summary>
		/// The target command bar site id.
		/// </summary>
		public string TargetCommandBarSiteId
		{
			get { return null; }
		}

		/// <summary>
		/// The action category.
		/// </summary>
		public string Category
		{
			get { return StringResources.Category_Window; }
		}

		/// <summary>
		/// Returns if the action is visible to users (can be included in ribbon or
		/// context menus bar.)
		/// </summary>
		public bool VisibleToUsers
		{
			get { return true; }
		}

		/// <summary>
		/// The locations of the control in the toolbars.
		/// </summary>
		public IEnumerable<IActionLocation> Locations
		{
			// No fixed toolbar locations are declared, so the action appears only where it is
			// added by id.
			get { return Enumerable.Empty<IActionLocation>(); }
		}

		/// <summary>
		/// Gets the action type for this meta data
		/// </summary>
		public Type ActionType
		{
			// Links this metadata to LaunchPassoloAction, which the framework creates when the
			// action runs.
			get { return typeof(LaunchPassoloAction); }
		}

		/// <summary>
		/// Indicates whether this action allows the keyboard shortcut to be changed. True by default.
		/// </summary>
		public bool CanChangeShortcut => true;

		#endregion
	}
}
