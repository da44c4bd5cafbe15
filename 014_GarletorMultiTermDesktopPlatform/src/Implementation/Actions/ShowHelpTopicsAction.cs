/*
 * F1 window command that opens context help for the active view's topic through the global help
 * service.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [Action(Id = "helptopics",
            Name = "HelpTopicsAction",
            Description = "HelpTopicsAction_ToolTip",
            Icon = "Help",
            Size = ActionSize.Large,
            TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
            Category = "Category_Window")]
    [Shortcut(Keys.F1)]
    class ShowHelpTopicsAction : AbstractAction
    {
        public ShowHelpTopicsAction()
        {
            this.Size = ActionSize.Large;
        }

        private IStudioWindow _window;

        protected override void OnInit(IStudioWindow window)
        {
            // The window is stored only here, so Execute depends on OnInit having run first.
            _window = window;
        }

        public override void Execute()
        {
            IHelpService helpService = GlobalServices.HelpService;
            // The topic is read from the active view at the moment of the call, so help follows
            // whichever view is current.
            helpService.ShowContextHelp(_window.ActiveView.HelpTopic);
        }
    }
}
