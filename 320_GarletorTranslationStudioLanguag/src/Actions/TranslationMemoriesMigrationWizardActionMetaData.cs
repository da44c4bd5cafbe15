/*
 * Describes the action that opens the translation memory migration wizard. It gives a fixed id,
 * resource-backed text, tooltip, icon and category, and a context-menu target, and its ActionType
 * points at TranslationMemoriesMigrationWizardAction.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class TranslationMemoriesMigrationWizardActionMetaData : IActionMetaData
	{
		public string Id => "MigrateLocalTmsToCloud";
		public string Text => StringResources.MigrateLocalTmsToCloud_Text;
		public string TooltipText => StringResources.MigrateLocalTmsToCloud_ToolTip;
		public Icon Icon => ImageResources.MigrateLocalTmsToCloud_Icon;
		public ActionSize Size => ActionSize.NormalShowImage;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_TMManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public System.Type ActionType => typeof(TranslationMemoriesMigrationWizardAction);
		/// <summary>
		/// Returns an empty array, so no IActionLocation entries are listed.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
	}
}
