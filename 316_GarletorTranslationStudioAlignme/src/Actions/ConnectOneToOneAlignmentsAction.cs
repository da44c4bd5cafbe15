using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for linking selected source and target segments one to one. It has no default
    /// shortcut.
    /// </summary>
    internal class ConnectOneToOneAlignmentsActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_ConnectOneToOneAlignmentsAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.ConnectOneToOneAlignmentsAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.ConnectOneToOneAlignmentsAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.AddAlignmentAction_Icon;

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
        /// Names the action class the host instantiates.
        /// </summary>
        public Type ActionType => typeof(ConnectOneToOneAlignmentsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Enabled by the connect-one-to-one condition but still guards against a missing session when
    /// it runs.
    /// </summary>
    internal class ConnectOneToOneAlignmentsAction : AbstractAction
	{
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly IConnectOneToOneAlignmentsCondition _condition;


        public ConnectOneToOneAlignmentsAction(IAlignmentEditorService service, IConnectOneToOneAlignmentsCondition condition)
        {
            _alignmentEditorService = service;
            _condition = condition;
        }

        /// <summary>
        /// Base setup first, then the event hook, then the initial state from the current value.
        /// </summary>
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

        /// <summary>
        /// Execute can be reached while the condition is stale, so it checks for a session and its
        /// view itself.
        /// </summary>
        public override void Execute() 
		{
            // With no active session or no view, there is no selection to read, so the method
            // returns silently instead of throwing.
            if (_alignmentEditorService.ActiveAlignmentSession == null ||
                _alignmentEditorService.ActiveAlignmentSession.ViewPart == null)
            {
                return;
            }

            // Both selections come from the same view, so source and target belong to one session.
            var viewPart = _alignmentEditorService.ActiveAlignmentSession.ViewPart;
            // How mismatched or empty selections are handled is left to the service.
            _alignmentEditorService.ConnectOneToOne(viewPart.SourceSelectedSegments, viewPart.TargetSelectedSegments);
        }
	}
}
