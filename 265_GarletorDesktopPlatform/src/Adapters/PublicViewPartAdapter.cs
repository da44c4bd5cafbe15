/*
 * Wraps a public-API view part so the platform can treat it as its own. The adapter keeps the site
 * and visibility it is given and forwards only init, control creation and disposal to the wrapped
 * part. Activation, refresh and saving state do nothing, and deactivation and hiding are never
 * refused.
 */
using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Adapters
{
    /// <summary>
    /// Presents a plug-in's view part (public API) as the platform's: the title, description and
    /// icon come from the metadata, Init calls the part's OnInit, and its control is hosted once.
    /// </summary>
    internal class PublicViewPartAdapter : IViewPart
    {
        private readonly MideLix.API.UI.View.IViewPart _external;
        /// <summary>
        /// Made on the first GetControl call and reused; disposed with the adapter.
        /// </summary>
        private PublicUIControlAdapter _control;

        public PublicViewPartAdapter(MideLix.API.UI.View.IViewPart external)
        {
            _external = external;
        }

        public IViewPartMetadata Metadata { get; set; }

        public string Id => Metadata?.Id;

        public string Title => Metadata?.Title;

        public string Description => Metadata?.Description;

        public Icon Icon => Metadata?.Icon;

        public bool IsVisible { get; private set; }

        /// <summary>
        /// The empty accessors drop every handler, so these events never fire.
        /// </summary>
        public event EventHandler TitleChanged { add { } remove { } }

        public event EventHandler DescriptionChanged { add { } remove { } }

        public event EventHandler IconChanged { add { } remove { } }

        public IViewPartSite ViewPartSite { get; private set; }

        public void Init(IViewPartSite site, ISettingsGroup settings)
        {
            // The site is stored before the plug-in's OnInit runs; the settings are not used.
            ViewPartSite = site;
            _external.OnInit();
        }

        public IInternalUIControl GetControl()
        {
            return _control ?? (_control = new PublicUIControlAdapter(_external.GetControl()));
        }

        public void OnShow()
        {
            IsVisible = true;
        }

        public bool OnHide()
        {
            // The part never refuses to hide.
            IsVisible = false;
            return true;
        }

        public void OnActivate()
        {
        }

        public bool OnDeactivate()
        {
            return true;
        }

        public void Refresh()
        {
        }

        public void SaveState(ISettingsGroup settings)
        {
        }

        public void Dispose()
        {
            _control?.Dispose();
            _external.Dispose();
        }
    }
}
