using System;
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Opens a file-based translation memory the user picks in the manager: it is listed (and kept in the manager's
    /// repository) and selected in the manager's explorer when the view is open. A file that can't be opened as a
    /// memory is reported to the user.
    /// </summary>
    internal class OpenTranslationMemoryAction : AbstractAction
    {
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly ITranslationMemoryManagementService _service;

        [ImportingConstructor]
        public OpenTranslationMemoryAction(ITelemetryService telemetryService, IMessageService messageService, IStudioWindow studioWindow,
            IWizardBuilder wizardBuilder, ITranslationProviderService translationProviderService, IEventAggregator eventAggregator,
            ITranslationMemoryManagementService service)
        {
            _messageService = messageService;
            _studioWindow = studioWindow;
            _service = service;
        }

        public override void Execute()
        {
            Execute(_studioWindow);
        }

        /// <summary>
        /// Asks for the memory's file with the window as owner; nothing happens when the user cancels.
        /// </summary>
        public void Execute(IStudioWindow window)
        {
            string filePath = CommonPaths.OpenTranslationMemory(window?.NativeWindow);
            if (filePath != null)
            {
                Open(filePath);
            }
        }

        /// <summary>
        /// The memory in the file, listed in the manager; null when it could not be opened (the user was told why).
        /// </summary>
        internal ITranslationMemoryManagementObject Open(string filePath)
        {
            ITranslationMemoryManagementObject translationMemory;
            try
            {
                translationMemory = _service.OpenFileBasedTranslationMemory(filePath);
            }
            catch (Exception ex)
            {
                _messageService.ShowError(ex.Message, StringResources.OpenTranslationMemory_TMNotAvailable);
                return null;
            }

            ITranslationMemoryExplorer explorer = _service.TranslationMemoryManagerView?.TranslationMemoryExplorer;
            if (explorer != null)
            {
                explorer.SelectedManagementObject = translationMemory;
            }
            return translationMemory;
        }
    }
}
