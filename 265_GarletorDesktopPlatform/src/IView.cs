using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// One of the main window's views (projects, files, editor, ...): its content, its explorer bar
    /// and its command bars.
    /// </summary>
    public interface IView : Garletor.Core.PluginFramework.Util.ITopologicalSortable, IDisposable
    {
        string Id { get; }

        string Name { get; }

        string Description { get; }

        Icon Icon { get; }

        string HelpTopic { get; }

        Keys Shortcut { get; }

        bool Available { get; }

        bool Enabled { get; }

        ISubCommandBars CommandBars { get; }

        IServiceContext ServiceContext { get; }

        /// <summary>
        /// The view's site, available once the view is initialized.
        /// </summary>
        IViewSite ViewSite { get; }

        void Init(ISettingsGroup settings, IServiceContext serviceContext, ISubCommandBars subCommandBars);

        IInternalUIControl GetContentControl();

        IInternalUIControl GetExplorerBarControl();

        void Activate();

        /// <summary>
        /// False when the view refuses to be left.
        /// </summary>
        bool Deactivate();

        void Refresh();

        void SaveState(ISettingsGroup settings);
    }
}
