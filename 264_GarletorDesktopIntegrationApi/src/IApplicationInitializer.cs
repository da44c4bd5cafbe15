namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Implement this interface, to retrieve an event approximately when the Studio application has fully started. For example in the
    /// active document has been set or an active project has been opened.
    /// </summary>
    public interface IApplicationInitializer
    {
        /// <summary>
        /// Executed at the end of Studios start-up sequence. Use this method to implement your custom application initialization code.
        /// </summary>
        void Execute();
    }
}
