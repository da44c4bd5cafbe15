/*
 * Supplies only the metadata for the advanced translation memory import action: its id, resource
 * texts, icon, size, category and placement in the host command bar. ActionType names
 * AdvancedTranslationMemoryImportAction as the class to run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class AdvancedTranslationMemoryImportActionInfo : IActionMetaData
	{
		#region IActionMetaData Members

		public string Id => "AlignmentEditorView_AdvancedTranslationMemoryImportAction";

		public string Text => StringResources.AdvancedTranslationMemoryImportAction_Name;

		public string TooltipText => StringResources.AdvancedTranslationMemoryImportAction_Description;

		/// <summary>
		/// The icon comes from the ImportInTranslationMemoryAction resource, not from one named
		/// after this action.
		/// </summary>
		public Icon Icon => ImageResources.ImportInTranslationMemoryAction_Icon;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Host;

		/// <summary>
		/// No specific command bar site id is given; only the Host site type is set.
		/// </summary>
		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(AdvancedTranslationMemoryImportAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion IActionMetaData Members
	}
}
