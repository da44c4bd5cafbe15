using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for closing every alignment session. The Id is spelled correctly even though the
    /// type name is not; the Id, not the type name, is the registration key.
    /// </summary>
    internal class CloseAllAignmentSessionsActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_CloseAllAlignmentSessionsAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.CloseAllAlignmentSessionsAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.CloseAllAlignmentSessionsAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.CloseAllAlignmentSessionsAction_Icon;

        /// <summary>
        /// Gets the action size (Large or Regular)
        /// </summary>
        public ActionSize Size => default(ActionSize);

        /// <summary>
        /// Gets the target command bar site (MenuBar, Toolbar, etc)
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Any;

        /// <summary>
        /// Gets the target command bar site identifier.
        /// </summary>
        public string TargetCommandBarSiteId => null;

        /// <summary>
        /// Same category as the other alignment editor commands, so they list together.
        /// </summary>
        public string Category => StringResources.Category_AlignmentEditor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Points at the action class below; its name differs in spelling from this metadata type's
        /// name.
        /// </summary>
        public Type ActionType => typeof(CloseAllAlignmentSessionsAction);

        /// <summary>
        /// An empty location list means no built-in menu or toolbar placement.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Default shortcut Ctrl+Shift+Alt+W; CanChangeShortcut lets users rebind it.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.W)]
    internal class CloseAllAlignmentSessionsAction : AbstractAction
	{

        /// <summary>
        /// Enabled only while the active-session condition holds, and the close itself is delegated
        /// to the service.
        /// </summary>
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IActiveAlignmentSessionCondition _condition;

        public CloseAllAlignmentSessionsAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentSessionCondition condition)
        {
            _alignmentEditorService = alignmentEditorService;
            _condition = condition;
        }

        /// <summary>
        /// Base initialisation runs first, then the handler is subscribed before the current value
        /// is read. The initial read covers a condition that is already true when no change event
        /// will fire.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Re-reads the stored condition instead of the argument, so the state always comes from
        /// the injected instance.
        /// </summary>
        private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Runs no checks of its own and relies on Enabled having blocked calls when no session is
        /// active.
        /// </summary>
        public override void Execute()
        {
            _alignmentEditorService.CloseAllAlignmentSessions();
        }
	}
}
