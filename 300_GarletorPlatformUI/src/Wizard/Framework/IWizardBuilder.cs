using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard.Framework
{
	

	/// <summary>
	/// Fluent builder for wizards; every setter returns the builder so calls can be chained before
	/// Build.
	/// </summary>
	public interface IWizardBuilder
	{
		/// <summary>
		/// Sets the configuration for wizard, the builder takes over the configuration, and that won't be usable on another IWizardBuilder
		/// </summary>
		IWizardBuilder SetConfiguration(WizardConfiguration config);

		
		/// <summary>
		/// Pages are added in call order, which is the order the wizard presents them.
		/// </summary>
		IWizardBuilder AddPage<TView, TVmConcrete>();
		IWizardBuilder AddJobPage<TVmConcrete>();
		IWizardBuilder AddSettingsPage<TVmConcrete>();

		/// <summary>
		/// The shared data object is passed to every page, so all pages see the same instance.
		/// </summary>
		IWizard<TSharedData> Build<TSharedData>(TSharedData sharedData) where TSharedData : ISharedWizardData;

		/// <summary>
		/// Same as the single-type overload, with a backend service type that must be a reference
		/// type.
		/// </summary>
		IWizard<TSharedData> Build<TSharedData, TBackendService>(TSharedData sharedData)
			where TSharedData : ISharedWizardData
			where TBackendService : class, IWizardBackendService;

		IWizardBuilder SetHeaderType(WizardHeaderType headerType);
	}
}
