/*
 * Describes FileSettingsAction for the command bar: its id, resource name and description,
 * preferences icon, large size, editor category and placement on the EditorView dynamic site.
 * Users can see the action and change its shortcut.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the FileSettingsAction.
	/// </summary>
	internal class FileSettingsActionInfo : IActionMetaData
	{
		public string Id => "FileSettingsAction";

		public string Text => StringResources.FileSettingsAction;

		public string TooltipText => StringResources.FileSettingsAction_Description;

		public System.Drawing.Icon Icon => ImageResources.preferences;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public ActionSize Size => ActionSize.Large;

		public string Category => StringResources.Category_Editor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(FileSettingsAction);

		/// <summary>
		/// A new empty array on each read, so no fixed locations are declared.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}
}
