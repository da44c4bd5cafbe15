/*
 * Lets the user pick a language resources template. It loads every template from a provider into
 * Templates, selects the first one, and offers a browse command that adds a template chosen
 * through a template selector. Whenever the selection changes, it raises a property change and
 * publishes a TemplateChangedEventArgs through the event aggregator. Templates are matched by
 * Name, so a template whose name is already listed reuses the listed instance.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class SelectFileBasedLanguageResourcesTemplateViewModel : ViewModelBase
    {
        private readonly ILanguageResourceTemplateSelector _languageResourceTemplateSelector;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private ILanguageResourcesTemplate _languageResourcesTemplate;
        private readonly ITemplateProvider _templateProvider;

        /// <summary>
        /// The parameterless form resolves its dependencies from the global services, the plugin
        /// manager and a new TemplateProvider.
        /// </summary>
        public SelectFileBasedLanguageResourcesTemplateViewModel() : this(new LanguageResourceTemplateSelector(null),
                GlobalServices.MessageService, GlobalServices.Context.GetService<IEventAggregator>(),
                StudioPluginManager.Resolve<Api.TranslationMemoryManager.ITranslationMemoryManagementService>(), new TemplateProvider())
        {
        }

        public SelectFileBasedLanguageResourcesTemplateViewModel(ILanguageResourceTemplateSelector languageResourceTemplateSelector, IMessageService messageService,  IEventAggregator eventAggregator, Api.TranslationMemoryManager.ITranslationMemoryManagementService translationMemoryManagementService, ITemplateProvider templateProvider)
        {
            BrowseCommand = new RelayCommand(() => BrowseLanguageResource());
            _languageResourceTemplateSelector = languageResourceTemplateSelector;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _templateProvider = templateProvider;
            TranslationMemoryManagementService = translationMemoryManagementService;
            // Must run last, because LoadTemplates reads _templateProvider and
            // TranslationMemoryManagementService, which are assigned above.
            LoadTemplates();
        }

        public Api.TranslationMemoryManager.ITranslationMemoryManagementService TranslationMemoryManagementService { get; set; }

        public ICommand BrowseCommand { get; }

        public ILanguageResourcesTemplate SelectedTemplate
        {
            get => _languageResourcesTemplate;
            set
            {
                // Compares by reference, so a different object carrying the same name still counts
                // as a change and publishes the event.
                if (_languageResourcesTemplate != value)
                {
                    if (value != null)
                    {
                        // Swaps in the listed template with the same name when there is one;
                        // otherwise the given object is kept.
                        _languageResourcesTemplate = Templates.FirstOrDefault(t => t.Name == value.Name) ?? value;
                    }
                    else
                    {
                        _languageResourcesTemplate = value;
                    }

                    RaisePropertyChanged(nameof(SelectedTemplate));
                    _eventAggregator.Publish(new TemplateChangedEventArgs(SelectedTemplate));
                }
            }
        }

        public ObservableCollection<ILanguageResourcesTemplate> Templates
        {
            get => Get<ObservableCollection<ILanguageResourcesTemplate>>("Templates");
            private set => Set("Templates", value);
        }

        private void LoadTemplates()
        {
            Templates = new ObservableCollection<ILanguageResourcesTemplate>(_templateProvider.GetAllTemplates(TranslationMemoryManagementService));
            // First throws if the provider returns no templates. Setting SelectedTemplate here
            // also publishes the first TemplateChangedEventArgs.
            SelectedTemplate = Templates.First();
        }

        private void BrowseLanguageResource()
        {
            var newTemplate = _languageResourceTemplateSelector.SelectTemplate(TranslationMemoryManagementService,
                _messageService);

            // A null result means nothing was chosen, so the list and the selection stay as they
            // were.
            if (newTemplate == null)
            {
                return;
            }

            // A template whose name is already listed is not added again; selecting it below then
            // resolves to the listed instance.
            if (!Templates.Any(a => a.Name == newTemplate.Name))
            {
                Templates.Add(newTemplate);
            }

            SelectedTemplate = newTemplate;
        }
    }
}
