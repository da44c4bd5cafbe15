/*
 * Docking view content control that creates toolbar managers for view parts, holds a settings
 * group, saves and loads its state, and unpins everything.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.InternalUI
{
    public interface IDockingViewContentControl : IViewWithPartsContentControl
    {
        IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference);

        ISettingsGroup Settings { get; set; }
        
        void SaveState();

        bool LoadState();

        void UnpinAll();
    }
}
