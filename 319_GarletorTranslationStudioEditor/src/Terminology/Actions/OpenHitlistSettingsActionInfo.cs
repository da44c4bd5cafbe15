/*
 * Static metadata that describes OpenHitlistSettingsAction to the command bar system. It is a
 * large button placed in the settings folder under the Editor category, visible to users, and its
 * shortcut can be changed.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class OpenHitlistSettingsActionInfo : IActionMetaData
	{
		/// <summary>
		/// This id must match the one OpenHitlistSettingsAction passes to its base constructor.
		/// </summary>
		public string Id => "MultiTermHitListSettingsAction";

		public string Text => StringResources.MultiTermHitListSettings;

		public string TooltipText => StringResources.MultiTermHitListSettings;

		public System.Drawing.Icon Icon => ImageResources.HitListSettingsIcon;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.SettingsFolder;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_Editor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(OpenHitlistSettingsAction);

		/// <summary>
		/// No extra locations are declared; placement comes only from the settings-folder target.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
