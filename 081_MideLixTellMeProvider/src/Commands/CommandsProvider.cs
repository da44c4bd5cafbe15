/*
 * Supplies command actions from the Commands JSON file for the active studio window. The reader is
 * built lazily for the UI language. Each JSON entry becomes a CommandAction bound to the window's
 * action service.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.Services;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMeProvider.Implementation;

namespace MideLix.TellMeProvider.Commands
{
    [TellMeProvider]
    class CommandsProvider : AbstractTellMeProvider<CommandAction>
    {
        private IJsonReader<CommandAction> _jsonService;
        private const string CommandsProviderName = "CommandsProvider";
        private IStudioWindow _studioWindow;
        private readonly IResourceService _resourceService;

        /// <summary>
        /// The first active window seen is kept for the provider's lifetime.
        /// </summary>
        internal IStudioWindow StudioWindow => _studioWindow ?? (_studioWindow = StudioPlatform.Studio.ActiveWindow);

        public override IJsonReader<CommandAction> JsonService { get => _jsonService ?? (_jsonService = GetReader());
            set => _jsonService = value;
        }

        public CommandsProvider(IResourceService resourceService)
        {
            ProviderName = CommandsProviderName;
            FilePrefix = TellMeConstants.CommandsFilePrefix;
            _resourceService = resourceService;
            
        }

        protected override IEnumerable<CommandAction> GetActions()
        {
            // The factory runs once per entry as the sequence is enumerated, so StudioWindow is
            // read at that point rather than here.
            return JsonService.Read(FilePrefix, jsonData => new CommandAction(jsonData, StudioWindow.ActionService));
        }

        private TellMeJsonReader<CommandAction> GetReader()
        {
            var uiLanguage = _resourceService.UILanguage.Name;

            // An unsupported UI language falls back to en-US, so a UI language missing from
            // SupportedLanguages reads Commands.en-US.json.
            if (!_resourceService.SupportedLanguages.Contains(uiLanguage))
            {
                uiLanguage = "en-US";
            }

            var fileServiceWrapper = new FileServiceWrapper();
            return new TellMeJsonReader<CommandAction>(fileServiceWrapper, uiLanguage);
        }
    }
}
