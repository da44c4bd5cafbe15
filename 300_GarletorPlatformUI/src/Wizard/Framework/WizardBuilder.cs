/*
 * Collects a wizard definition through chained calls (configuration, header type, and pages as
 * view and view model type pairs) and turns it into a Wizard. Build creates the window view model
 * through the factory and resolves all page view models the container holds for the shared-data
 * type. It picks one per added page by exact runtime type and adds a progress header if asked,
 * before initializing navigation. The collected state is cleared after every build, whether it
 * succeeds or throws, so the builder can be reused. SetConfiguration must be called before Build,
 * since CreateData reads the title and Id from it at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ProgressHeaderItem = Garletor.Desktop.Platform.Wizard.ProgressHeaderItem;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class WizardBuilder : IWizardBuilder
    {
        private readonly IDisplayService _displayService;
        private readonly IContainer _container;
        private readonly IWizardViewModelFactory _wizardWindowVmFactory;

        // Held as object: the configuration's icons are WPF images, and a field of its type keeps the builder (and the
        // actions and operations that take one) from loading where WPF is not there (Mono).
        private object _config;
        /// <summary>
        /// Kept in the order pages were added, which becomes the page order and the progress header
        /// numbering.
        /// </summary>
        private IList<(System.Type View, System.Type VmConcrete)> _pages;
        /// <summary>
        /// Reset to None after each build; only Progress adds a progress header.
        /// </summary>
        private WizardHeaderType _headerType;

        public WizardBuilder(IDisplayService displayService, IContainer container, IWizardViewModelFactory wizardWindowVmFactory)
        {
            _displayService = displayService;
            _container = container;
            _wizardWindowVmFactory = wizardWindowVmFactory;
            _pages = new List<(System.Type View, System.Type VmConcrete)>();
        }

        public IWizardBuilder SetConfiguration(WizardConfiguration config)
        {
            _config = config;

            return this;
        }

        public IWizardBuilder AddPage<TView, TVmConcrete>()
        {
            _pages.Add((typeof(TView), typeof(TVmConcrete)));

            return this;
        }

        /// <summary>
        /// AddJobPage and AddSettingsPage only pair the given view model type with a fixed page
        /// view.
        /// </summary>
        public IWizardBuilder AddJobPage<TVmConcrete>()
        {
            return AddPage<WizardPageJobView, TVmConcrete>();
        }

        public IWizardBuilder AddSettingsPage<TVmConcrete>()
        {
            return AddPage<WizardPageSettingsView, TVmConcrete>();
        }

        public IWizardBuilder SetHeaderType(WizardHeaderType headerType)
        {
            _headerType = headerType;

            return this;
        }

        public IWizard<TSharedData> Build<TSharedData>(TSharedData sharedData) where TSharedData : ISharedWizardData
        {
            var data = CreateData(sharedData);

            return new Wizard<TSharedData>(_displayService, sharedData, data);
        }

        /// <summary>
        /// Resolves the backend service after CreateData has already cleared the builder state; the
        /// service only needs the shared data.
        /// </summary>
        public IWizard<TSharedData> Build<TSharedData, TBackendService>(TSharedData sharedData)
            where TSharedData : ISharedWizardData
            where TBackendService : class, IWizardBackendService
        {
            var data = CreateData(sharedData);

            var backendService = ConfigureBackendService<TBackendService>(sharedData);
            data.ViewModel.SetBackendService(backendService);

            return new Wizard<TSharedData>(_displayService, sharedData, data);
        }

        private WizardBuildData CreateData<TSharedData>(TSharedData sharedData) where TSharedData : ISharedWizardData
        {
            // The finally resets the builder even when the configuration is missing or a page type
            // has no match, so a failed build leaves no pages behind for the next one.
            try
            {
                var config = (WizardConfiguration)_config;
                var data = new WizardBuildData();
                var wizardWindowVm = _wizardWindowVmFactory.CreateWizardViewModel();
                wizardWindowVm.WizardTitle = config.Title;
                wizardWindowVm.HeaderType = _headerType;
                // For example, a configuration Id of "Export" gives "Wizard_Window_Export".
                wizardWindowVm.Id = $"Wizard_Window_{config.Id}";
                // Pages are built first because BuildProgressHeader reads Pages, and both run
                // before InitializeNavigation is called.
                BuildWizardPages(sharedData, wizardWindowVm);
                if (_headerType == WizardHeaderType.Progress)
                {
                    BuildProgressHeader(wizardWindowVm);
                }

                wizardWindowVm.InitializeNavigation();

                data.ViewModel = wizardWindowVm;
                // Hands over the list object itself; ClearState then assigns a new list instead of
                // clearing this one, so the build data keeps its entries.
                data.PageMappings = _pages;
                data.MinWidth = config.MinWidth;
                data.Width = config.Width;
                data.MinHeight = config.MinHeight;
                data.Height = config.Height;
                data.WindowIcon = config.WindowIcon;

                return data;
            }
            finally
            {
                ClearState();
            }
        }

        private void BuildWizardPages<TSharedData>(TSharedData sharedData, IWizardWindowViewModel wizardWindowVm) where TSharedData : ISharedWizardData
        {
            // Resolves every instance the container returns for this shared-data type, including
            // ones never added to this builder.
            var pageVms = _container.GetAllInstancesFor<IWizardPageGenericViewModel<TSharedData>>().ToList();

            var vms = _pages
                .Select(p =>
                {
                    // First throws InvalidOperationException when no resolved view model has
                    // exactly this runtime type, because a subclass does not match. Adding the
                    // same type twice puts the same instance in Pages twice.
                    var vm = pageVms.First(pageVm => pageVm.GetType() == p.VmConcrete);

                    if (vm.Icon == null)
                    {
                        // A page without its own icon takes the configuration's fallback icon.
                        vm.Icon = ((WizardConfiguration)_config).PageIconFallback;
                    }

                    vm.SetSharedData(sharedData);

                    return vm;
                });

            // ToArray runs the lazy Select once here, so the icon and shared data are assigned
            // exactly once per entry.
            wizardWindowVm.Pages = new ObservableCollection<IWizardPageVM>(vms.ToArray());
        }

        private static void BuildProgressHeader(IWizardWindowViewModel wizardWindowVm)
        {
            wizardWindowVm.ProgressHeaderViewModel = new WizardProgressHeaderViewModel();
            wizardWindowVm.ProgressHeaderViewModel.SelectedPageCommand = wizardWindowVm.CommandSelectPage;

            // Items are numbered from 1. With three pages they get PageIndex 1, 2 and 3 and
            // TotalPages 3, and unavailable pages are counted too.
            var i = 1;
            var total = wizardWindowVm.Pages.Count;
            foreach (var vm in wizardWindowVm.Pages)
            {
                var item = new ProgressHeaderItem
                {
                    PageIndex = i++,
                    ItemName = vm.PageTitle,
                    IsAvailable = vm.IsAvailable,
                    IsValid = true,
                    IsComplete = false,
                    InheritedSettings = true,
                    TotalPages = total
                };

                wizardWindowVm.ProgressHeaderViewModel.ProgressHeaderItems.Add(item);
            }
        }

        /// <summary>
        /// Restores the state a new builder starts with.
        /// </summary>
        private void ClearState()
        {
            _pages = new List<(System.Type View, System.Type VmConcrete)>();
            _headerType = WizardHeaderType.None;
            _config = null;
        }

        private IWizardBackendService ConfigureBackendService<TBackendService>(ISharedWizardData sharedData)
            where TBackendService : class, IWizardBackendService
        {
            // Resolved by its concrete type; when the shared data is null, SetSharedData is
            // skipped.
            var backendService = (IWizardBackendService)_container.GetInstance<TBackendService>();
            
            if (sharedData != null)
            {
                backendService.SetSharedData(sharedData);
            }
            return backendService;
        }
    }
}
