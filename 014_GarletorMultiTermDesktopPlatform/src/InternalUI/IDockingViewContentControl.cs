/*
 * A docking view's content control that adds a toolbar per view part, a settings group whose
 * layout state SaveState writes and LoadState reads, and unpinning of all parts.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    internal interface IDockingViewContentControl : IViewWithPartsContentControl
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
