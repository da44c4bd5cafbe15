/*
 * User control that exposes its resource-held view model's template choice to the host. A
 * TranslationMemoryManagementService dependency property pushes each new service into that view
 * model. SelectedTemplate reads and writes the view model directly, without a dependency property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
	public partial class SelectFileBasedLanguageResourcesTemplateView : UserControl
	{
		#region Dependency properties

		/// <summary>
		/// On each change, the callback writes the new service into the view model held in the
		/// "ViewModel" resource.
		/// </summary>
		public static readonly DependencyProperty TranslationMemoryManagementServiceProperty = SelectFileBasedLanguageResourcesTemplateView.Register<ITranslationMemoryManagementService>("TranslationMemoryManagementService", (s, v) => s.Model.TranslationMemoryManagementService = v);

		#endregion

		public SelectFileBasedLanguageResourcesTemplateView()
		{
			InitializeComponent();
		}

		#region Properties

		public ILanguageResourcesTemplate SelectedTemplate
		{
			get => Model.SelectedTemplate;
			set => Model.SelectedTemplate = value;
		}

		public ITranslationMemoryManagementService TranslationMemoryManagementService
		{
			get => (ITranslationMemoryManagementService)GetValue(TranslationMemoryManagementServiceProperty);
			set => SetValue(TranslationMemoryManagementServiceProperty, value);
		}

		/// <summary>
		/// Resolved on each access from the control's resources, so the resource must be defined
		/// under the key "ViewModel".
		/// </summary>
		protected SelectFileBasedLanguageResourcesTemplateViewModel Model => (SelectFileBasedLanguageResourcesTemplateViewModel)Resources["ViewModel"];

		#endregion

		#region Private Methods

		/// <summary>
		/// With no default given, the default is default(T), which is null for reference types such
		/// as the service interface.
		/// </summary>
		private static DependencyProperty Register<T>(string name, Action<SelectFileBasedLanguageResourcesTemplateView, T> onChange)
		{
			return Register(name, default(T), onChange);
		}

		private static DependencyProperty Register<T>(string name, T defaultValue, Action<SelectFileBasedLanguageResourcesTemplateView, T> onChange)
		{
			// The callback casts the owner and the new value, then invokes onChange for that
			// instance.
			return DependencyProperty.Register(name, typeof(T), typeof(SelectFileBasedLanguageResourcesTemplateView), new PropertyMetadata(defaultValue, (d, e) => onChange((SelectFileBasedLanguageResourcesTemplateView)d, (T)e.NewValue)));
		}

		#endregion
	}
}
