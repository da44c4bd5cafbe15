/*
 * Pairs ribbon metadata with the action that splits the current segment in the alignment editor.
 * The metadata points at the action through ActionType. The action, bound to Shift+Alt+T, keeps
 * Enabled equal to the split condition's Value from OnInit onward and passes Execute straight to
 * the editor service.
 */
using System.Drawing;

using Garletor.Desktop.Platform.CommandBars;

using Garletor.Platform.Interfaces.CommandBars;

using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Describes a large ribbon button in the alignment editor category. TargetCommandBarSiteId is
	/// null and Locations is empty, so no extra placements are declared here.
	/// </summary>
	class SplitCurrentSegmentActionInfo: IActionMetaData
	{
		public string Id => "AlignmentEditorView_SplitCurrentSegmentAction";
		public string Text => StringResources.SplitCurrentSegmentAction_Name;
		public string TooltipText => StringResources.SplitCurrentSegmentAction_Description;
		public Icon Icon => ImageResources.SplitCurrentSegmentAction_Icon;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_AlignmentEditor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public System.Type ActionType => typeof(SplitCurrentSegmentAction);
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
	}

	[Shortcut(System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt)]
	class SplitCurrentSegmentAction: AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly ISplitCurrentSegmentCondition _condition;

		public SplitCurrentSegmentAction(IAlignmentEditorService alignmentEditorService, ISplitCurrentSegmentCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Because subscription happens in OnInit, Enabled only follows the condition after
			// initialization.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
		{
			Enabled = _condition.Value;
		}

		/// <summary>
		/// Execute does not recheck the condition and calls the service unconditionally.
		/// </summary>
		public override void Execute()
		{
			_alignmentEditorService.SplitCurrentSegment();
		}
	}
}
