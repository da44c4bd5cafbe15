/*
 * Pairs ribbon metadata with an action that imports the active alignment session into a
 * translation memory. The action builds on AbstractTranslationMemoryImportAction, handing the
 * window, service, message service, job service and in-alignment-mode condition to the base. It
 * also keeps its own reference to the service. Execute chooses the import path from the active
 * session's TranslationMemory.
 */
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class TranslationMemoryImportActionInfo: IActionMetaData
	{
		public string Id => "AlignmentEditorView_TranslationMemoryImportAction";
		public string Text => StringResources.TranslationMemoryImportAction_Name;
		public string TooltipText => StringResources.TranslationMemoryImportAction_Description;
		public Icon Icon => ImageResources.ImportInTranslationMemoryAction_Icon;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_AlignmentEditor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public System.Type ActionType => typeof(TranslationMemoryImportAction);
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
	}

	[Shortcut(System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)]
	internal class TranslationMemoryImportAction: AbstractTranslationMemoryImportAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;

		/// <summary>
		/// The same service instance goes to the base and into _alignmentEditorService, so both
		/// work against one service.
		/// </summary>
		public TranslationMemoryImportAction(IStudioWindow studioWindow, IAlignmentEditorService alignmentEditorService, IMessageService messageService, IJobService jobService, IActiveAlignmentSessionInAlignmentModeCondition condition) : base(studioWindow, alignmentEditorService, messageService, jobService, condition)
		{
			_alignmentEditorService = alignmentEditorService;
		}

		public override void Execute()
		{
			// This is read on every Execute, so the choice follows whichever session is active at
			// that moment. For example, a session whose TranslationMemory is null takes the
			// advanced import path.
			if(_alignmentEditorService.ActiveAlignmentSession.TranslationMemory != null)
			{
				DefaultTranslationMemoryImport();
			}
			else
			{
				AdvancedTranslationMemoryImport();
			}
		}
	}
}
