using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Searches the session's language direction again through its current filter, from the first page. A filter
    /// whose expression doesn't hold for the memory's fields is not applied: the user is told why. A session with
    /// changes not committed tells the user so and stays on its page.
    /// </summary>
    internal class ApplyFilterCommand
    {
        private readonly IMaintenanceSession _maintenanceSession;
        private readonly IMessageService _messageService;

        public ApplyFilterCommand(IMaintenanceSession maintenanceSession, IMessageService messageService)
        {
            _maintenanceSession = maintenanceSession;
            _messageService = messageService;
        }

        public void Execute()
        {
            if (_maintenanceSession == null)
            {
                return;
            }

            var languageDirection = _maintenanceSession.TmLanguageDirectionManagementObject;
            try
            {
                languageDirection.CurrentFilter?.Expression?.Validate(languageDirection.TranslationMemory.FieldDefinitions, true);
            }
            catch (Exception ex)
            {
                _messageService.ShowError(ex.Message);
                return;
            }

            _maintenanceSession.SearchFirstPage(true);
        }
    }
}
