/*
 * Describes the termbase migration action. It has a medium icon and the TM management category.
 * The target site id is null and the Locations list is empty, so it names neither a specific
 * command bar site nor any context menu entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class TermbaseMigrationWizardActionMetaData : IActionMetaData
	{
		public string Id => "MigrateTbsToCloud";
		public string Text => StringResources.MigrateLocalTbsToCloud_Text;
		public string TooltipText => StringResources.MigrateLocalTbsToCloud_ToolTip;
		public Icon Icon => ImageResources.MigrateLocalTbsToCloud_Icon;
		public ActionSize Size => ActionSize.Medium;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_TMManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(TermbaseMigrationWizardAction);
		public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
	}
}
