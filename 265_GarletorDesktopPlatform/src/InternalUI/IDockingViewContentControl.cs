using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The content control of a docking view: docks its parts and keeps their layout in the
    /// settings of the view's active configuration.
    /// </summary>
    public interface IDockingViewContentControl : IViewWithPartsContentControl
    {
        IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference);

        ISettingsGroup Settings { get; set; }
        
        void SaveState();

        /// <summary>
        /// Returns whether saved state was loaded.
        /// </summary>
        bool LoadState();

        void UnpinAll();
    }
}
