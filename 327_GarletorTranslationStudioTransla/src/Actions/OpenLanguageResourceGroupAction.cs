using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Opens the file-based language resource groups the user picks in the manager: each is listed (and kept in the
    /// manager's repository) in the explorer's language resources folder, and the last one opened is selected there
    /// when the view is open. A file that holds no group is reported to the user.
    /// </summary>
    internal class OpenLanguageResourceGroupAction : AbstractAction
    {
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly ITranslationMemoryManagementService _service;

        [ImportingConstructor]
        public OpenLanguageResourceGroupAction(IMessageService messageService, IStudioWindow studioWindow,
            ITranslationMemoryManagementService service)
        {
            _messageService = messageService;
            _studioWindow = studioWindow;
            _service = service;
        }

        public override void Execute()
        {
            string[] filePaths = CommonPaths.OpenLanguageResourceGroups(_studioWindow?.NativeWindow);
            if (filePaths != null)
            {
                Open(filePaths);
            }
        }

        /// <summary>
        /// The groups in the files, listed in the manager; a file that could not be opened is left out (the user
        /// was told why).
        /// </summary>
        internal IList<ILanguageResourceGroupTemplateManagementObject> Open(params string[] filePaths)
        {
            var opened = new List<ILanguageResourceGroupTemplateManagementObject>();
            foreach (string filePath in filePaths)
            {
                try
                {
                    opened.Add(_service.OpenLanguageResourceGroup(filePath));
                }
                catch (Exception ex)
                {
                    _messageService.ShowError(ex.Message, StringResources.OpenLanguageResourceGroupAction_Text);
                }
            }

            ITranslationMemoryExplorer explorer = _service.TranslationMemoryManagerView?.TranslationMemoryExplorer;
            if (explorer != null && opened.Count > 0)
            {
                explorer.SelectedManagementObject = opened[opened.Count - 1];
            }
            return opened;
        }
    }
}
