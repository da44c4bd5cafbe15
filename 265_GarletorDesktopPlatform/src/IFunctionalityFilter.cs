using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines the standard inteface for an extension that filters the IAction interface which implement <see cref="Garletor.Desktop.Platform.CommandBars.IAction"/>.
    /// </summary>
    public interface IFunctionalityFilter : IPluginFilter
    {
        /// <summary>
        /// Decides, based on the action passed in, if MultiTerm should allow (act as though it were authorized or licensed) the action.
        /// </summary>
        /// <param name="action">The action to test.</param>
        /// <returns>
        /// True if MultiTerm should allow the action, false to deny it.
        /// </returns>
        bool IsActionAvailable(IAction action);
    }
}
