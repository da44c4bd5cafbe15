using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A part shown docked in a view or in its centre, with its title and icon.
    /// </summary>
    public interface IViewPart : IDisposable
    {
        IViewPartMetadata Metadata { get; set; }

        string Id { get; }

        string Title { get; }

        string Description { get; }

        Icon Icon { get; }

        bool IsVisible { get; }

        event EventHandler TitleChanged;

        event EventHandler DescriptionChanged;

        event EventHandler IconChanged;

        IViewPartSite ViewPartSite { get; }

        void Init(IViewPartSite site, ISettingsGroup settings);

        IInternalUIControl GetControl();

        void OnShow();

        bool OnHide();

        void OnActivate();

        bool OnDeactivate();

        void Refresh();

        void SaveState(ISettingsGroup settings);
    }
}
