using System;

namespace MideLix.API.UI.View
{
    /// <summary>
    /// A plug-in's view in the host's main window.
    /// </summary>
    public interface IView : IDisposable
    {
        string Id { get; }

        string Name { get; }

        string Description { get; }

        /// <summary>
        /// The full name of the icon's manifest resource in the plug-in's assembly.
        /// </summary>
        string Icon { get; }

        bool Available { get; }

        bool Enabled { get; }

        void OnInit();

        IUIControl GetContentControl();

        IUIControl GetExplorerBarControl();

        void Activate();

        /// <summary>
        /// False when the view refuses to be left.
        /// </summary>
        bool Deactivate();
    }
}
