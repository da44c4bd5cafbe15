/*
 * Menu action that builds a new project-locations view model, with a help command and a
 * single-folder picker, and hands it to the display service's ShowDialog.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.DefaultProjectLocations
{
    internal class ManageProjectLocationsAction : AbstractAction
    {
        private readonly IDisplayService _displayService;

        public ManageProjectLocationsAction(IDisplayService displayService)
        {
            _displayService = displayService;
        }

        public override void Execute()
        {
            var helpCommand = new HelpCommand();
            // A new view model is built on each run, and its constructor reloads the saved
            // locations, so the dialog always opens on the current settings.
            var viewModel = new ProjectLocationsWindowModel(helpCommand, new SinglePathSelector());
            _displayService.ShowDialog<IWindow<IProjectLocationsWindowModel>, IProjectLocationsWindowModel>(viewModel);
        }
    }
}
