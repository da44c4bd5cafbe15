using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    /// <summary>
    /// Toggle action, also on Ctrl+Shift+H, that switches filter highlighting on the active
    /// termbase. It is disabled unless a filter is active.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.FilterModeAction",
        Name = "Menu_FilterMode_Name",
        Description = "Menu_FilterMode_Description",
        Style = ActionStyle.Toggle,
        Icon = "FilterMode_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Shortcut(Keys.H | Keys.Shift | Keys.Control)]
    [Condition(typeof(ActiveFilterCondition), ConditionResult.Disable)]
    class FilterModeAction : AbstractStaticAction
    {
        /// <summary>
        /// This is a static flag, so setting it affects every instance until it is reset.
        /// </summary>
        private static bool _DoNotExecute = false;

        /// Indicates whether this object's execute method shouldn't actually execute or whether it should execute as normal.
        /// Useful method for stopping this execute method from running when it shouldn't (i.e. Edit Concept Window can not 
        /// properly handle the server connection so this property is set to true).
        public static bool DoNotExecute
        {
            get { return _DoNotExecute; }
            set { _DoNotExecute = value; }
        }

        public override void Execute()
        {
            // While the flag is set, the toggle is ignored entirely.
            if (DoNotExecute == true)
            {
                return;
            }

            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            var filterMode = termbaseService.ActiveTermbase.FilterHighlight;
            // The flag on the termbase and the service's mode are both flipped from the same old
            // value, so they stay equal.
            termbaseService.ActiveTermbase.FilterHighlight = !filterMode;
            termbaseService.SetFilterMode(!filterMode);
        }
    }
}
