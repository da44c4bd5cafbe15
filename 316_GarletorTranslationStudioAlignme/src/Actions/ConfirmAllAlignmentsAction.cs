using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for confirming all alignments. It reuses the single-confirm icon, so the two look
    /// alike and differ by text and shortcut.
    /// </summary>
    internal class ConfirmAllAlignmentsActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_ConfirmAllAlignmentsAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.ConfirmAllAlignments_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.ConfirmAllAlignments_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.ConfirmAlignmentAction_Icon;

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
        /// Connects this metadata to ConfirmAllAlignmentsAction.
        /// </summary>
        public Type ActionType => typeof(ConfirmAllAlignmentsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Default shortcut Ctrl+Alt+F, paired with Ctrl+Shift+F for the single confirm.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Alt| Keys.F)]
    internal class ConfirmAllAlignmentsAction : AbstractAction
	{
        /// <summary>
        /// Enabled only while the alignments-to-confirm condition is true, so the command is greyed
        /// out when nothing awaits confirmation.
        /// </summary>
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IAlignmentsToConfirmCondition _condition;

        public ConfirmAllAlignmentsAction(IAlignmentEditorService service, IAlignmentsToConfirmCondition condition)
        {
            _alignmentEditorService = service;
            _condition = condition;
        }

        /// <summary>
        /// Reading the value right after subscribing makes the starting state match the condition
        /// without waiting for an event.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The argument is ignored; the injected condition's current Value is what counts.
        /// </summary>
        private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The service does the bulk confirmation; this class adds no per-item logic.
        /// </summary>
        public override void Execute()
        {
            _alignmentEditorService.ConfirmAllAlignments();
        }
	}
}
