using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// A view part's place in its view: its visibility and activation, its title, and its share
    /// of the view's command bars and services.
    /// </summary>
    internal class ViewPartSite : IViewPartSite
    {
        private readonly IViewWithParts _view;
        private ISubCommandBars _lazyCommandBars;
        private IServiceContext _lazyServiceContext;
        private string _title;

        public ViewPartSite(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _view = view;
            ViewPartReference = viewPartReference;
        }

        public event ViewPartSiteEventHandler TitleChanged;

        public IStudioWindow Window => _view.ViewSite.Window;

        public IViewWithParts View => _view;

        public IViewPartReference ViewPartReference { get; }

        public bool IsActive { get; private set; }

        public bool IsVisible { get; private set; }

        public bool IsInView => _view.IsInView(ViewPartReference);

        /// <summary>
        /// The reference's name until a title is set; setting null goes back to it.
        /// </summary>
        public string Title
        {
            get => _title ?? ViewPartReference.Name;
            set
            {
                _title = value;
                TitleChanged?.Invoke(this);
            }
        }

        public ICommandBars CommandBars
        {
            get
            {
                if (_lazyCommandBars == null)
                {
                    _lazyCommandBars = CreateCommandBars();
                    // Bars made late start with the current visibility, because OnShow and OnHide
                    // only update bars that exist.
                    _lazyCommandBars.VisibleInParent = IsVisible;
                }
                return _lazyCommandBars;
            }
        }

        public IServiceContext ServiceContext
        {
            get
            {
                if (_lazyServiceContext == null)
                {
                    _lazyServiceContext = new ServiceContext(_view.ViewSite.Window, _view.ViewSite.ServiceContext);
                }
                return _lazyServiceContext;
            }
        }

        public void OnShow()
        {
            IsVisible = true;
            SetViewPartCommandBarVisibility(true);
        }

        public void OnHide()
        {
            IsVisible = false;
            SetViewPartCommandBarVisibility(false);
        }

        public void OnActivate()
        {
            IsActive = true;
        }

        public void OnDeactivate()
        {
            IsActive = false;
        }

        public void SetViewPartCommandBarVisibility(bool visible)
        {
            if (_lazyCommandBars != null)
            {
                _lazyCommandBars.VisibleInParent = visible;
            }
        }

        private ISubCommandBars CreateCommandBars()
        {
            var commandBars = _view.ViewSite.CommandBars.CreateSubCommandBars();
            // A part the view gives a toolbar of its own gets that toolbar as its toolbar manager.
            var viewPartToolBarManager = _view.CreateViewPartToolBarManager(ViewPartReference);
            if (viewPartToolBarManager != null && commandBars is SubCommandBars subCommandBars)
            {
                subCommandBars.SetSubToolBarManager(new SubToolBarManager(viewPartToolBarManager, Window.ActionService));
            }
            return commandBars;
        }
    }
}
