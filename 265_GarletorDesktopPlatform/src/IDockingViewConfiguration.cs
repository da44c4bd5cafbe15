using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines a docking view layout configuration.
    /// </summary>
    public interface IDockingViewConfiguration
    {
        /// <summary>
        /// Called on the active configuration when the layout of the docking view has been updated by the user.
        /// </summary>
        /// <param name="view">The docking view.</param>
        void UpdateLayout(IDockingView view);
    }
}
