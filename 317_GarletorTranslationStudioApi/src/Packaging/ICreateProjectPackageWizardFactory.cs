using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.Api.Packaging
{
    /// <summary>
    /// This defines the interface of a factory that creates create project package wizards
    /// </summary>
    public interface ICreateProjectPackageWizardFactory
    {
        /// <summary>
        /// Returns a wizard that works on the same data object it is given, as both share the type
        /// ICreateProjectPackageWizardData.
        /// </summary>
        IWizard<ICreateProjectPackageWizardData> CreateWizard(ICreateProjectPackageWizardData data);
    }
}
