/*
 * Describes and implements a command-bar action that asks the alignment editor service to add an
 * alignment. AddAlignmentActionInfo supplies the display metadata and names AddAlignmentAction
 * through ActionType. The action follows an injected condition, so it is enabled whenever that
 * condition's Value is true, and Execute forwards to the service.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    internal class AddAlignmentActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "AlignmentEditorView_AddAlignmentAction";

        public string Text => StringResources.AddAlignmentAction_Name;

        public string TooltipText => StringResources.AddAlignmentAction_Description;

        public Icon Icon => ImageResources.AddAlignmentAction_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Host;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_AlignmentEditor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(AddAlignmentAction);

        /// <summary>
        /// No explicit locations are declared, and an empty array is returned rather than null.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        #endregion IActionMetaData Members
    }

    /// <summary>
    /// Binds Ctrl+Shift+D to this action; the Info class sets CanChangeShortcut to true.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Shift | Keys.D)]
    internal class AddAlignmentAction : AbstractAction
    {
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IAddAlignmentCondition _condition;

        public AddAlignmentAction(IAlignmentEditorService alignmentEditorService, IAddAlignmentCondition condition)
        {
            _alignmentEditorService = alignmentEditorService;
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            // Reads the current value at init so the action starts in the right state instead of
            // waiting for the first ValueChanged event.
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            _alignmentEditorService.AddAlignment();
        }
    }
}
