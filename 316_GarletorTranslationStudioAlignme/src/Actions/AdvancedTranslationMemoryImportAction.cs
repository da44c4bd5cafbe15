using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Imports the active alignment's pairs through the memory import wizard, whatever memory the session has.
	/// </summary>
	internal class AdvancedTranslationMemoryImportAction : AbstractTranslationMemoryImportAction
	{
		public AdvancedTranslationMemoryImportAction(IStudioWindow studioWindow, IAlignmentEditorService alignmentEditorService, IMessageService messageService,
			IJobService jobService, IActiveAlignmentSessionInAlignmentModeCondition condition)
			: base(studioWindow, alignmentEditorService, messageService, jobService, condition)
		{
		}

		public override void Execute()
		{
			AdvancedTranslationMemoryImport();
		}
	}
}
