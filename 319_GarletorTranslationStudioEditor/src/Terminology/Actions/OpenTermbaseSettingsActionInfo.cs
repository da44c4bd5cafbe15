/*
 * Metadata for OpenTermbaseSettingsAction. It places the action as a large settings-folder button
 * under the Project Management category, using the term recognition icon, a separate name and
 * description string, and a user-changeable shortcut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class OpenTermbaseSettingsActionInfo : IActionMetaData
	{
		public string Id => "MultiTermSettingsAction";

		public Icon Icon => ImageResources.TermRecognitionViewPart_Icon;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.SettingsFolder;

		/// <summary>
		/// With a SettingsFolder target, no specific site id is given.
		/// </summary>
		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_ProjectManagement;

		public string Text => StringResources.MultiTermSettingsAction_Name;

		public string TooltipText => StringResources.MultiTermSettingsAction_Description;

		public Type ActionType => typeof(OpenTermbaseSettingsAction);

		public ActionSize Size => ActionSize.Large;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		/// <summary>
		/// An empty array declares no additional placements beyond the settings folder.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
