/*
 * Ribbon action that opens the community forum window, giving it a new view model and a logger
 * created from the injected factory.
 */
using Garletor.TranslationStudio.Plugins.CommunityInside.Service;
using Garletor.TranslationStudio.Plugins.CommunityInside.View;
using Garletor.TranslationStudio.Plugins.CommunityInside.ViewModel;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	internal class CommunityInsideRibbonAction : AbstractAction
	{
        private readonly ILoggerFactory _loggerFactory;

        public CommunityInsideRibbonAction(ILoggerFactory loggerFactory)
		{
            _loggerFactory = loggerFactory;
        }

        public override void Execute()
		{
            // The view model and its ForumService are created here rather than resolved from the
            // container, so each click opens a separate window with its own state.
            var model = new MainWindowViewModel(new ForumService());
            var window = new MainWindow(model, _loggerFactory.CreateLogger<MainWindow>());
            // Show is not modal, so Execute returns at once and the window runs alongside the main
            // application.
            window.Show();
		}
	}
}
