using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.FoldingFilters;
using Garletor.TranslationStudio.Editor.SpellChecker;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The editor of translatable documents: it opens a document of bilingual files, shows it in a document view
    /// part of the editor view, and keeps the editor's menus the document actions fill.
    /// </summary>
    public class TranslatableDocumentEditor : ITranslatableDocumentEditor, IInternalEditor
    {
        public const string EditorId = "TranslatableDocumentEditor";

        private readonly IEditorPreferences _editorPreferences;
        private readonly ISpellCheckerProvider _spellCheckerProvider;
        private readonly ILoggerFactory _loggerFactory;
        private readonly TranslationMemory.IInteractiveTmUpdateImportSettingsBuilder _importSettingsBuilder;
        private readonly IEditorConfiguration _defaultConfiguration;
        private readonly EditorConfigurationCollection _configurations;

        public TranslatableDocumentEditor(IEditorPreferences editorPreferences, ISpellCheckerProvider spellCheckerProvider, ILoggerFactory loggerFactory,
            TranslationMemory.IInteractiveTmUpdateImportSettingsBuilder importSettingsBuilder)
        {
            _importSettingsBuilder = importSettingsBuilder;
            _editorPreferences = editorPreferences;
            _spellCheckerProvider = spellCheckerProvider;
            _loggerFactory = loggerFactory;
            _defaultConfiguration = new EditorConfiguration("Default", this);
            _configurations = new EditorConfigurationCollection(new List<IEditorConfiguration>
            {
                _defaultConfiguration,
                new EditorConfiguration("SpecificEncoding", this)
            });
        }

        public string Id => EditorId;

        public string Name => StringResources.TranslatableDocumentEditor_DefaultConfiguration_Name;

        public string Description => StringResources.TranslatableDocumentEditor_DefaultConfiguration_Description;

        public IEditorService EditorService { get; private set; }

        /// <summary>
        /// The editor's settings group, given when the editor service starts it.
        /// </summary>
        public ISettingsGroup Settings { get; private set; }

        public IEditorConfiguration DefaultConfiguration => _defaultConfiguration;

        public EditorConfigurationCollection Configurations => _configurations;

        /// <summary>
        /// The quality assessment menu of the editor's command bars, once they are filled.
        /// </summary>
        public ISubCommandBar TQAMenu { get; private set; }

        /// <summary>
        /// The menu of the input method behaviours, once the command bars are filled.
        /// </summary>
        public ISubCommandBar ImeBehaviorBarMenu { get; private set; }

        public void Init(IEditorService editorService, ISettingsGroup settings)
        {
            EditorService = editorService;
            Settings = settings;
        }

        public void SaveState(ISettingsGroup settings)
        {
            if (Settings != null && settings != null && !ReferenceEquals(settings, Settings))
            {
                settings.ImportSettings(Settings);
            }
        }

        /// <summary>
        /// Keeps the menus of the editor's command bars that the document actions add their items to.
        /// </summary>
        public void FillCommandBars(ICommandBars editorCommandBars)
        {
            TQAMenu = editorCommandBars?.Ribbon?.FindByPath(TranslationStudioConstants.TQA_Menu) as ISubCommandBar
                ?? FillTQAMenu(editorCommandBars?.Ribbon) ?? TQAMenu;
            ImeBehaviorBarMenu = editorCommandBars?.Ribbon?.FindByPath(ImeBehaviorMenuId) as ISubCommandBar ?? ImeBehaviorBarMenu;
            BatchProcessingMenu = FillBatchProcessingMenu(editorCommandBars?.Ribbon) ?? BatchProcessingMenu;
        }

        /// <summary>
        /// The batch tasks menu of the editor's home tab, once the command bars are filled: the tasks of the active
        /// document's project, run on its files.
        /// </summary>
        public IMenu BatchProcessingMenu { get; private set; }

        private const string HomeRibbonId = "TranslationStudio.HomeRibbon";

        /// <summary>
        /// Puts the batch tasks menu (<see cref="Actions.FileBatchProcessingMenu"/>) in the file actions group of the
        /// editor's home tab (the group made when the tab has none).
        /// </summary>
        private IMenu FillBatchProcessingMenu(IRibbon ribbon)
        {
            var window = (EditorService as EditorService)?.StudioWindow;
            var tab = ribbon?.FindRibbonTabByPath(HomeRibbonId);
            if (tab == null || window == null)
            {
                return null;
            }
            var factory = StudioPluginManager.Resolve<IInternalUIFactory>();
            var group = tab.FindRibbonGroupByPath(TranslationStudioConstants.HomeRibbonTab_FileActionsRibbonGroup);
            if (group?[TranslationStudioConstants.TranslatableDocumentBatchProcessingMenu] is IMenu existing)
            {
                return existing;
            }
            if (group == null)
            {
                tab.Add(factory.CreateRibbonGroup(window, TranslationStudioConstants.HomeRibbonTab_FileActionsRibbonGroup, StringResources.FileRibbonTab_FileActionsRibbonGroup));
                group = tab.FindRibbonGroupByPath(TranslationStudioConstants.HomeRibbonTab_FileActionsRibbonGroup);
            }
            var menu = factory.CreateCommandBarMenu(window, new CommandBarMenuProperties
            {
                Id = TranslationStudioConstants.TranslatableDocumentBatchProcessingMenu,
                Text = StringResources.TranslatableDocumentBatchProcessingMenu_Name,
                TooTip = StringResources.TranslatableDocumentBatchProcessingMenu_Description,
                Size = Platform.Interfaces.CommandBars.ActionSize.Large,
                Actions = new string[0],
                Icon = PluginResources.BatchProcessingMenu_Icon
            });
            var batchProcessingMenu = new Actions.FileBatchProcessingMenu(menu, EditorService, window.ActionService, window,
                StudioPluginManager.Resolve<IMessageService>(), StudioPluginManager.Resolve<IEventAggregator>(), factory,
                StudioPluginManager.Resolve<IProjectManagementService>(), StudioPluginManager.Resolve<IBatchProcessingWizardDataBuilder>(),
                StudioPluginManager.Resolve<IWizardBuilderFactory>().CreateBuilder(), StudioPluginManager.Resolve<IOpenFileExecuterFactory>(),
                StudioPluginManager.Resolve<IApplicationDispatcher>(), _loggerFactory);
            group.Add(batchProcessingMenu.Menu);
            return batchProcessingMenu.Menu;
        }

        private const string ImeBehaviorMenuId = "ImeBehaviorBarMenu";

        private const string ReviewRibbonId = "ReviewRibbon";

        /// <summary>
        /// The TQA menu of the editor's review tab (in its track changes group, both made when the ribbon has none):
        /// the track changes toggle and the TQA mode, one of which the menu stands for. Made through the editor's
        /// command bars, it shows while a document of the editor does; what it gives back is the menu as those
        /// command bars see it.
        /// </summary>
        private ISubCommandBar FillTQAMenu(IRibbon ribbon)
        {
            var window = (EditorService as EditorService)?.StudioWindow;
            if (ribbon == null || window == null)
            {
                return null;
            }
            var factory = StudioPluginManager.Resolve<IInternalUIFactory>();
            var tab = ribbon.FindRibbonTabByPath(ReviewRibbonId);
            if (tab == null)
            {
                ribbon.Add(factory.CreateRibbonTab(window, ReviewRibbonId, StringResources.ReviewRibbon_Name));
                tab = ribbon.FindRibbonTabByPath(ReviewRibbonId);
            }
            var group = tab.FindRibbonGroupByPath(TranslationStudioConstants.TrackChangesRibbonGroup);
            if (group?[TranslationStudioConstants.TQA_Menu] is ISubCommandBar menu)
            {
                return menu;
            }
            if (group == null)
            {
                tab.Add(factory.CreateRibbonGroup(window, TranslationStudioConstants.TrackChangesRibbonGroup, StringResources.TrackChangesRibbonGroup_Name));
                group = tab.FindRibbonGroupByPath(TranslationStudioConstants.TrackChangesRibbonGroup);
            }
            var tqaMenu = factory.CreateCommandBarDynamicActionMenu(window, TranslationStudioConstants.TQA_Menu,
                new[] { "ReviewAction_TrackChanges", TranslationStudioConstants.TQAAction });
            tqaMenu.Style = Platform.Interfaces.CommandBars.ActionStyle.ImageAndText;
            group.Add(tqaMenu);
            return group[TranslationStudioConstants.TQA_Menu] as ISubCommandBar;
        }

        /// <summary>
        /// The display filter gallery of the editor's ribbon, once the ribbon has made it.
        /// </summary>
        public FoldingFilterPopupGallery DisplayFilterGallery { get; set; }

        /// <summary>
        /// The display filter's search box of the editor's ribbon, once the ribbon has made it.
        /// </summary>
        public RegexRibbonFilterComboBox DisplayFilterSearchBox { get; set; }

        /// <summary>
        /// Opens the display filter gallery for the keyboard.
        /// </summary>
        public void ActivateDisplayFilters()
        {
            DisplayFilterGallery?.Activate();
        }

        /// <summary>
        /// Puts the focus in the display filter's search box.
        /// </summary>
        public void ActivateDisplayFiltersSearchBox()
        {
            DisplayFilterSearchBox?.Activate();
        }

        public bool SupportsDocument(IDocumentDescriptor descriptor)
        {
            return descriptor is ITranslatableDocumentDescriptor;
        }

        public IInternalDocument OpenDocument(IDocumentDescriptor descriptor, IInternalEditorContext context)
        {
            return OpenDocument(descriptor, context, _defaultConfiguration);
        }

        /// <summary>
        /// Makes the document and its view part and adds the view part to the editor view; the document is
        /// loaded by its caller.
        /// </summary>
        public IInternalDocument OpenDocument(IDocumentDescriptor descriptor, IInternalEditorContext context, IEditorConfiguration configuration)
        {
            if (!(descriptor is ITranslatableDocumentDescriptor translatableDescriptor))
            {
                throw new ArgumentException(string.Format(StringResources.EditorService_NoEditorFoundFor, descriptor?.Name), nameof(descriptor));
            }
            var document = new TranslatableDocument(translatableDescriptor, this, EditorService, _editorPreferences, _spellCheckerProvider, _loggerFactory);
            // The document's translation provider: the project's cascade for its language direction.
            document.EditorTranslationProvider = new TranslationMemory.EditorTranslationProvider(document, _importSettingsBuilder, _editorPreferences);
            var viewPart = new TranslatableDocumentViewPart(document, context);
            document.ViewPart = viewPart;
            context?.AddDocumentViewPart(viewPart);
            return document;
        }

        private class EditorConfiguration : IEditorConfiguration
        {
            public EditorConfiguration(string id, IAbstractEditor editor)
            {
                Id = id;
                Editor = editor;
            }

            public string Id { get; }

            public IAbstractEditor Editor { get; }
        }
    }
}
