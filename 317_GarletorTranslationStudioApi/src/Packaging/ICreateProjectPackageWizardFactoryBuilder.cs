namespace Garletor.TranslationStudio.Api.Packaging
{
    /// <summary>
    /// An interface for the builder object of a create project package wizard factory.
    /// </summary>
    public interface ICreateProjectPackageWizardFactoryBuilder
    {
        /// <summary>
        /// Returns the configured factory that is used to create the project package wizards.
        /// </summary>
        ICreateProjectPackageWizardFactory Build();
    }
}
