/*
 * Defines two actions that save the active alignment session, plus the metadata for one of them.
 * SaveAlignmentAction (Ctrl+Shift+S) is enabled while the dirty-session condition holds and calls
 * the service's save. SaveAlignmentAsAction (Ctrl+Shift+Alt+S) is enabled while the
 * in-alignment-mode condition holds and calls save-as. Each action subscribes to its condition in
 * OnInit rather than in the constructor, so Enabled only starts tracking the condition once OnInit
 * has run.
 */
using System.Drawing;

using Garletor.Desktop.Platform.CommandBars;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)]
	class SaveAlignmentAction: AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IActiveAlignmentSessionIsDirtyCondition _condition;

		public SaveAlignmentAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentSessionIsDirtyCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			_condition.ValueChanged += _condition_ValueChanged;
			// Enabled is seeded with the current value so the action reflects the condition right
			// away instead of waiting for the first change.
			Enabled = _condition.Value;
		}

		/// <summary>
		/// The argument is ignored; the state is reread from the stored condition.
		/// </summary>
		private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			_alignmentEditorService.SaveAlignmnetSession();
		}
	}

	/// <summary>
	/// Metadata that describes SaveAlignmentAsAction to the command bars. ActionType ties it to
	/// that class. It targets the ribbon with a null site id, and Locations is an empty array.
	/// </summary>
	class SaveAlignmentAsActionInfo : IActionMetaData
	{
		public string Id => "AlignmentEditorView_SaveAlignmentAsAction";
		public string Text => StringResources.SaveAlignmentAsAction_Name;
		public string TooltipText => StringResources.SaveAlignmentAsAction_Description;
		public Icon Icon => ImageResources.SaveAlignmentMenu_Icon;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_AlignmentEditor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public System.Type ActionType => typeof(SaveAlignmentAsAction);
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
	}

	[Shortcut(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)]
	class SaveAlignmentAsAction: AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		public SaveAlignmentAsAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentSessionInAlignmentModeCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			_alignmentEditorService.SaveAlignmnetSessionAs();
		}
	}
}
