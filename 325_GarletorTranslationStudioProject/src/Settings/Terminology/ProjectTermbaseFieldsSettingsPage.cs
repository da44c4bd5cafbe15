/*
 * Settings page that shows a checkable tree of fields for each enabled project termbase and writes
 * the selection back into that termbase's settings XML. GetControl must run before Save or
 * ResetToDefaults, because it creates the view model they use; each call rebuilds the tree from
 * the category's termbase configuration. Save matches tree nodes to termbases by name, stores the
 * converted field list, publishes SelectedFieldsChangedEvent and then saves the category.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi.Implementation.TermbaseApi;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology
{
	[ExcludeFromCodeCoverage]
	public class ProjectTermbaseFieldsSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		// Not typed with the WPF view, so that the page's class loads where WPF does not (Mono).
		private object _view;
		private ProjectTermbaseFieldsSettingsViewModel _viewModel;

		public ISettingsPageSite Site { get; set; }

		/// <summary>
		/// Site must be set before any member that uses Category runs; the cast fails if the page
		/// sits under another category type.
		/// </summary>
		private ProjectTermbaseSettingsCategory Category => (ProjectTermbaseSettingsCategory)Site.Category.SettingsPageCategory;
		private readonly IEventAggregator _eventAggregator;

		public ProjectTermbaseFieldsSettingsPage(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public override object GetControl()
		{
			// The view is created once and reused; each call replaces only its data context.
			if (_view == null)
			{
				_view = new ProjectTermbaseFieldsSettingsPageView();
			}

			_viewModel = BuildViewModel(_viewModel, Category.TermbaseConfiguration);
			((ProjectTermbaseFieldsSettingsPageView)_view).DataContext = _viewModel;
			return _view;
		}
		
		private static ProjectTermbaseFieldsSettingsViewModel BuildViewModel(ProjectTermbaseFieldsSettingsViewModel oldVm, IProjectTermbaseConfiguration termbaseConfiguration)
		{
			var label = StringResources.SelectedFields_SelectAll;
			// The root node carries the select-all label and has no parent; each termbase becomes
			// a child of it.
			var modelRoot = new ProviderNodeModel(label, label, null);

			IProjectTermbases xmlTbProviders = termbaseConfiguration.Termbases;
			foreach (var xmlTbProvider in xmlTbProviders)
			{
				// Disabled termbases and those the provider cannot resolve get no node.
				if (xmlTbProvider.Enabled is false)
				{
					continue;
				}

				ITerminologyProvider tbTerminologyProvider = termbaseConfiguration.TermbasesProvider.GetTermbase(xmlTbProvider);
				if (tbTerminologyProvider is null)
				{
					continue;
				}

				// On a rebuild, the node from the previous tree for this termbase is reused under
				// the new root instead of being rebuilt, so unsaved check changes survive; a
				// termbase with no previous node is built fresh.
				if (oldVm?.AllProviders is not null)
				{
					var tbModelProvider = oldVm.AllProviders[0].Fields
						.FirstOrDefault(n => n is ProviderNodeModel providerNode && providerNode.Label == xmlTbProvider.Name);
					if (tbModelProvider != null)
					{
						tbModelProvider.Parent = modelRoot;
						continue;
					}
				}

				var customSettings = TermbaseSettings.FromXml(xmlTbProvider.SettingsXml);
				// Saved field selections win; only a termbase with no stored fields falls back to
				// its definition, with everything unchecked.
				if (customSettings.Fields != null && customSettings.Fields.Any())
				{
					Convertor.ReadTermbaseProvider(xmlTbProvider.Name, customSettings.Fields, modelRoot);
				}
				else
				{
					// This uses the project entry's name, as the saved path does. Save finds nodes
					// by the project name.
					Convertor.AddTermbaseProvider(xmlTbProvider.Name, tbTerminologyProvider.Definition.Fields, modelRoot);
				}
			}
			// This runs once, after every provider node has been attached to the root.
			modelRoot.InitializeIsChecked();
			return new ProjectTermbaseFieldsSettingsViewModel(modelRoot);
		}

		public override void ResetToDefaults()
		{
			_viewModel.ResetToDefaults();
		}

		public override void Save()
		{
			IProjectTermbases projectTbProviders = Category.TermbaseConfiguration.Termbases;
			foreach (var projTbProvider in projectTbProviders)
			{
				// AllProviders[0] is the root; a termbase whose name matches no node, such as a
				// disabled or unresolved one, keeps its settings XML unchanged.
				var projProvider = _viewModel.AllProviders[0].Fields
					.FirstOrDefault(p => p.DisplayLabel == projTbProvider.Name);
				if (projProvider is not null)
				{
					// The stored settings are parsed and only Fields is assigned before they are
					// serialized back.
					var settings = TermbaseSettings.FromXml(projTbProvider.SettingsXml);
					settings.Fields = Convertor.StoreTermbaseProviders(projProvider);
					projTbProvider.SettingsXml = settings.ToXml();
				}
			}

			// The event is published before the category is saved.
			_eventAggregator.Publish(new SelectedFieldsChangedEvent());
			Category.Save();
		}
		
		public override void Dispose()
		{
			// Only the view reference is dropped; the view model is kept.
			if (_view != null)
			{
				_view = null;
			}
		}
	}
}
