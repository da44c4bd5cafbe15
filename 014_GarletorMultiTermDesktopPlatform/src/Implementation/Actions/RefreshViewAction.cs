/*
 * Window command on F5 that refreshes the active view and then tells the window that an explicit
 * refresh happened.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [Action(Id = "refresh",
            Name = nameof(RefreshViewAction),
            Description = "RefreshViewAction_ToolTip",
            Icon = "RefreshViewAction_Icon",
            TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
            Category = "Category_Window")]
    [Shortcut(Keys.F5)]
    class RefreshViewAction : AbstractAction
    {
        protected override void OnInit(IStudioWindow window)
        {
            // Enabled tracks whether an active view exists, set here and again on each
            // ActiveViewChanged, so Execute only runs when ActiveView is not null.
            Enabled = window.ActiveView != null;
            window.ActiveViewChanged += _window_ActiveViewChanged;
        }

        private void _window_ActiveViewChanged(object sender, System.EventArgs e)
        {
            Enabled = Window.ActiveView != null;
        }

        public override void Execute()
        {
            // The view is refreshed first, so listeners of the explicit refresh see the refreshed
            // view.
            Window.ActiveView.View.Refresh();
            Window.RaiseExplicitRefresh();
        }
    }
}
