/*
 * Moves focus between source and target in the active document view, as a ribbon action on
 * EditorView bound to F6. The action is enabled only while the active-document-view condition
 * holds. OnInit reads the condition's value and subscribes to its changes, and Execute asks the
 * condition's active view to switch focus.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ToggleSourceTargetActionInfo : IActionMetaData
    {
        public string Id => "ToggleSourceTargetAction";
        public string Text => StringResources.ToggleSourceTargetAction_Name;
        public string TooltipText => StringResources.ToggleSourceTargetAction_Description;
        /// <summary>
        /// No icon is supplied for this ribbon entry.
        /// </summary>
        public Icon Icon => null;
        public ActionSize Size => ActionSize.Normal;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(ToggleSourceTargetAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.F6)]
    internal class ToggleSourceTargetAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;

        public ToggleSourceTargetAction(IActiveDocumentViewCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            // The base initialization runs before the condition is wired and read.
            base.OnInit();
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // Execute relies on the condition's ActiveView, and the action is enabled only while
            // that condition is true.
            _condition.ActiveView.ToggleSourceTargetFocus();
        }
    }
}
