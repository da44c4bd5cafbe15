using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Base of the view parts: keeps the site and settings given at Init, and the title,
    /// description and icon, which come from the part's metadata until they are set.
    /// </summary>
    public abstract class AbstractViewPart : IViewPart
    {
        private IViewPartSite _site;
        private string _title;
        private string _description;
        private Icon _icon;

        public event EventHandler TitleChanged;

        public event EventHandler DescriptionChanged;

        public event EventHandler IconChanged;

        public IViewPartMetadata Metadata { get; set; }

        public virtual string Id => Metadata?.Id;

        public string Title
        {
            get => _title ?? Metadata?.Title;
            set
            {
                _title = value;
                TitleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Description
        {
            get => _description ?? Metadata?.Description;
            set
            {
                _description = value;
                DescriptionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Icon Icon
        {
            get => _icon ?? Metadata?.Icon;
            set
            {
                _icon = value;
                IconChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Throws before the view part is initialized.
        /// </summary>
        public IViewPartSite ViewPartSite
        {
            get
            {
                if (_site == null)
                {
                    throw new InvalidOperationException(string.Format("Cannot access site for type {0} before the view part has been initialized.", GetType()));
                }
                return _site;
            }
        }

        protected ISettingsGroup Settings { get; private set; }

        /// <summary>
        /// The view the part is in, once the view has set it up.
        /// </summary>
        protected IViewWithParts View => (ViewPartSite as Implementation.ViewPartSite)?.View;

        /// <summary>
        /// The tool bars and context menus of the view part, from its site.
        /// </summary>
        protected Garletor.Desktop.Platform.CommandBars.ICommandBars CommandBars => ViewPartSite.CommandBars;

        public bool IsActive => _site != null && _site.IsActive;

        public bool IsVisible => _site != null && _site.IsVisible;

        /// <summary>
        /// When set, a refresh of a part that is out of view waits until it comes into view.
        /// </summary>
        public bool LazyRefresh { get; set; }

        public bool RefreshRequired { get; set; }

        public void Init(IViewPartSite site, ISettingsGroup settings)
        {
            // Kept before OnInit, so an override can use the site and the settings.
            _site = site;
            Settings = settings;

            OnInit(settings);
        }

        protected virtual void OnInit(ISettingsGroup settings)
        {
        }

        public abstract IInternalUIControl GetControl();

        public virtual void OnShow()
        {
        }

        public virtual bool OnHide()
        {
            return true;
        }

        public virtual void OnActivate()
        {
        }

        public virtual bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// False keeps the part in its view.
        /// </summary>
        public virtual bool OnRemove()
        {
            return true;
        }

        /// <summary>
        /// The base only marks a part that is out of view for refresh when it comes into view.
        /// </summary>
        public virtual void Refresh()
        {
            if (_site != null && !_site.IsInView)
            {
                RefreshRequired = true;
            }
        }

        protected virtual void RefreshLazily()
        {
            if (ViewPartSite.IsInView)
            {
                Refresh();
            }
            else
            {
                RefreshRequired = true;
            }
        }

        public virtual void SaveState(ISettingsGroup settings)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
