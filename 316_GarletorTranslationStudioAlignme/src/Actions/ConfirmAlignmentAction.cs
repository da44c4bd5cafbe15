using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for confirming the active alignment, shown at medium size.
    /// </summary>
    internal class ConfirmAlignmentActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_ConfirmAlignmentAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.ConfirmAlignmentAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.ConfirmAlignmentAction_Description; } }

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
        /// Links this metadata to the action class created by the host.
        /// </summary>
        public Type ActionType => typeof(ConfirmAlignmentAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Default shortcut Ctrl+Shift+F. The confirm-all command uses Ctrl+Alt+F, so the two keep
    /// distinct chords.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Shift | Keys.F)]
    internal class ConfirmAlignmentAction : AbstractAction
	{
        /// <summary>
        /// Enabled by the active-alignment-rejected condition, so confirming is offered only when
        /// that condition reports true.
        /// </summary>
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IActiveAlignmentRejectedCondition _condition;

        public ConfirmAlignmentAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentRejectedCondition condition)
        {
            _alignmentEditorService = alignmentEditorService;
            _condition = condition;
        }

        /// <summary>
        /// The subscription comes before the initial read, and the initial read sets Enabled when
        /// the condition never changes afterwards.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Keeps Enabled in step with the condition for as long as the action lives; nothing
        /// unsubscribes.
        /// </summary>
        private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Acts on whatever alignment the service treats as active, with no argument passed.
        /// </summary>
        public override void Execute()
        {
            _alignmentEditorService.ConfirmAlignment();
        }
	}
}
