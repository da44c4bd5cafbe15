/*
 * Connects one view part to its hosting view. It exposes the studio, window and view through the
 * view's site, and it tracks the part's active and visible state as the host calls the OnShow,
 * OnHide, OnActivate and OnDeactivate hooks. A title can override the part's name. Command bars
 * and a service context are built on first access, both as children of the view site's own.
 * Visibility is pushed into the command bars only once they exist, so it is also copied when they
 * are created.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using Garletor.MultiTerm.Desktop.Platform.Services;
    using Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class ViewPartSite : IViewPartSite
    {
        private IViewWithParts _view;
        private IViewPartReference _viewPartReference;
        private ISubCommandBars _lazyViewPartCommandBars;
        private IServiceContext _lazyServiceContext;        
        private bool _isActive;
        private bool _isVisible;
        private string _title;

        public ViewPartSite(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _view = view;
            _viewPartReference = viewPartReference;
        }

        public event ViewPartSiteEventHandler TitleChanged;

        public IStudio Studio
        {
            get { return _view.ViewSite.Studio; }
        }
        
        public IStudioWindow Window
        {
            get { return _view.ViewSite.Window; }
        }
        
        public IViewWithParts View
        {
            get { return _view; }
        }
        
        public IViewPartReference ViewPartReference
        {
            get { return _viewPartReference; }
        }

        public bool IsActive
        {
            get { return _isActive; }
        }
        
        public bool IsVisible
        {
            get { return _isVisible; }
        }
        
        public bool IsInView
        {
            get { return _view.IsInView(_viewPartReference); }
        }

        public string Title
        {
            get
            {
                // With no title set, the reference's name is shown; assigning null returns to that
                // fallback.
                return _title ?? ViewPartReference.Name;
            }
            set
            {
                _title = value;
                // TitleChanged is raised on every assignment, even when the value does not change.
                OnTitleChanged();
            }
        }

        public ICommandBars CommandBars
        {
            get
            {
                if (_lazyViewPartCommandBars == null)
                {
                    _lazyViewPartCommandBars = CreateCommandBars();
                    // Created bars take the current visibility, because OnShow and OnHide skip
                    // this step while the bars are still null.
                    _lazyViewPartCommandBars.VisibleInParent = this.IsVisible;
                }

                return _lazyViewPartCommandBars;
            }
        }

        public IServiceContext ServiceContext
        {
            get
            {
                if (_lazyServiceContext == null)
                {
                    // The part's services form a child context of the view site's context for the
                    // same window.
                    _lazyServiceContext = new Services.ServiceContext(View.ViewSite.Window, View.ViewSite.ServiceContext);
                }

                return _lazyServiceContext;
            }
        }

        public virtual void OnShow()
        {
            _isVisible = true;
            if (_lazyViewPartCommandBars != null)
            {
                _lazyViewPartCommandBars.VisibleInParent = true;
            }
        }

        public virtual void OnHide()
        {
            _isVisible = false;
            if (_lazyViewPartCommandBars != null)
            {
                _lazyViewPartCommandBars.VisibleInParent = false;
            }
        }

        public virtual void OnActivate()
        {
            _isActive = true;
        }

        public virtual void OnDeactivate()
        {
            _isActive = false;
        }        

        /// <summary>
        /// Has no effect before the command bars have been created, and a later creation resets the
        /// flag from IsVisible.
        /// </summary>
        public void SetViewPartCommandBarVisibility(bool visible)
        {
            if (_lazyViewPartCommandBars != null)
            {
                _lazyViewPartCommandBars.VisibleInParent = visible;
            }
        }

        protected virtual ISubCommandBars CreateCommandBars()
        {
            // Reading ServiceContext here builds that context too if it does not exist yet. The
            // view may return no toolbar manager for this part; in that case the part's command
            // bars carry no sub-toolbar manager.
            var commandBars = new Implementation.CommandBars.SubCommandBars(_view.ViewSite.CommandBars, ServiceContext);
            var viewPartToolBarManager = View.CreateViewPartToolBarManager(_viewPartReference);
            if (viewPartToolBarManager != null)
            {
                commandBars.SetSubToolBarManager(new Implementation.CommandBars.SubToolBarManager(viewPartToolBarManager));
            }

            return commandBars;
        }

        protected virtual void OnTitleChanged()
        {
            if (TitleChanged != null)
            {
                TitleChanged(this);
            }
        }
    }
}
