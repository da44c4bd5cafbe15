using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for inserting a segment after the current position.
    /// </summary>
    internal class InsertSegmentAfterActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_InsertSegmentAfterAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.InsertSegmentAfterAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.InsertSegmentAfterAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.InsertAfter_Icon;

        /// <summary>
        /// Gets the action size (Large or Regular)
        /// </summary>
        public ActionSize Size => ActionSize.Medium;

        /// <summary>
        /// Gets the target command bar site (MenuBar, Toolbar, etc)
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Any;

        /// <summary>
        /// Gets the target command bar site identifier.
        /// </summary>
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_AlignmentEditor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Links to InsertSegmentAfterAction.
        /// </summary>
        public Type ActionType => typeof(InsertSegmentAfterAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Shares IInsertSegmentCondition with the insert-before action, so both are always enabled or
    /// disabled together.
    /// </summary>
    internal class InsertSegmentAfterAction : AbstractAction
	{
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IInsertSegmentCondition _condition;

        public InsertSegmentAfterAction(IAlignmentEditorService service, IInsertSegmentCondition condition)
        {
            _alignmentEditorService = service;
            _condition = condition;
        }

        /// <summary>
        /// Subscribe first, then take the initial value, so the state is right from the start.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Every change of the shared condition updates this action's Enabled.
        /// </summary>
        private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The flag passed is false for "after"; the before action passes true. Swapping them
        /// reverses the insert position.
        /// </summary>
        public override void Execute()
        {
            _alignmentEditorService.InsertSegment(false);
        }
	}
}
