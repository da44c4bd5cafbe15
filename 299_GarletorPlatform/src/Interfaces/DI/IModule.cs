namespace Garletor.Platform.Interfaces.DI
{
    /// <summary>
    /// A part of the application that registers its services in the container at start-up.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Registers the module's services for the full application.
        /// </summary>
        void Initialize(IContainer container);

        /// <summary>
        /// Registers only what the module's API needs when no user interface runs.
        /// </summary>
        void MinimumAPIFunctionality(IContainer container);

        /// <summary>
        /// Starts the module's services once every module is initialized.
        /// </summary>
        void StartServices(IContainer container);
    }
}
