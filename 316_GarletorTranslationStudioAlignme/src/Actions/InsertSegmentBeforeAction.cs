using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for inserting a segment before the current position.
    /// </summary>
    internal class InsertSegmentBeforeActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_InsertSegmentBeforeAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.InsertSegmentBeforeAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.InsertSegmentBeforeAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.InsertBefore_Icon;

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
        /// Links to InsertSegmentBeforeAction.
        /// </summary>
        public Type ActionType => typeof(InsertSegmentBeforeAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Uses the same insert condition as the after action, so availability never differs between
    /// them.
    /// </summary>
    internal class InsertSegmentBeforeAction : AbstractAction
	{
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IInsertSegmentCondition _condition;


        public InsertSegmentBeforeAction(IAlignmentEditorService alignmentEditorService, IInsertSegmentCondition condition)
        {
            _alignmentEditorService = alignmentEditorService;
            _condition = condition;
        }

        /// <summary>
        /// Base init, then the event hook, then the initial read, which sets the state even if no
        /// change event follows.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Reads the injected condition's value, not the parameter.
        /// </summary>
        private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Passes true for "before"; the after action passes false to the same service method.
        /// </summary>
        public override void Execute()
        {
            _alignmentEditorService.InsertSegment(true);
        }
	}
}
