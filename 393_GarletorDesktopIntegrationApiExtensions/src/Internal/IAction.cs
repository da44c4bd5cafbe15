namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// A plug-in class bound to a platform action with BindActionAttribute; it runs before the
    /// action and can veto it.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// False stops the bound platform action from running.
        /// </summary>
        bool Execute();
    }
}
