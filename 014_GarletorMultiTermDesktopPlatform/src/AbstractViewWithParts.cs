using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract base class for a view that contains <see cref="IViewPart"/> elements.
    /// </summary>
    /// <remarks>For more information on views and actions, see <see cref="AbstractView"/>.</remarks>
    public abstract class AbstractViewWithParts : AbstractView, IViewWithParts, IView
    {
        /// <summary>
        /// One logger is shared by every view with parts; the debug lines below trace each viewpart
        /// state transition by id.
        /// </summary>
        private static ILog _log = GlobalServices.LoggingService.GetLogger("AbstractViewWithParts");

        /// <summary>
        /// Created on first read of ViewParts and then reused, so every caller sees the same
        /// wrapper over _viewPartsList.
        /// </summary>
        private ViewPartReferenceCollection _lazyReadOnlyViewParts;
        private FilterableList<IViewPartReference> _viewPartsList;
        private IViewPartReference _activeViewPart;
        private IViewWithPartsContentControl _control;
        private bool _controlInitialized;
        /// <summary>
        /// Nesting counter rather than a flag: each SuspendControlUpdates needs a matching
        /// ResumeControlUpdates before the control is told about changes again.
        /// </summary>
        private int _controlUpdatesSuspended;
        /// <summary>
        /// A viewpart has a site here only after EnsureViewPartSite ran for it; IsInView and the
        /// loading path use membership in this map as "already initialized".
        /// </summary>
        private Dictionary<IViewPartReference, IViewPartSite> _viewPartSites = new Dictionary<IViewPartReference, IViewPartSite>();
        private List<IViewPartCommandBarProvider> _viewPartCommandBarProviders = new List<IViewPartCommandBarProvider>();
        /// <summary>
        /// One sub command bar set per provider, shared by all viewparts of this view and created
        /// at most once.
        /// </summary>
        private Dictionary<IViewPartCommandBarProvider, ISubCommandBars> _sharedViewPartCommandBars = new Dictionary<IViewPartCommandBarProvider, ISubCommandBars>();

        /// <summary>
        /// Initializes a new instance of <see cref="AbstractViewWithParts"/>.
        /// </summary>
        protected AbstractViewWithParts()
            : base()
        {
            _viewPartsList = new FilterableList<IViewPartReference>();
        }

        #region IContentViewWithParts Members

        /// <summary>
        /// Raised when a new ViewPart is added.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartAdded;

        /// <summary>
        /// Raised when a ViewPart is removed.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartRemoved;

        /// <summary>
        /// Raised when a ViewPart is initialized.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartInitialized;

        /// <summary>
        /// Raised when a ViewPart is shown.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartShown;

        /// <summary>
        /// Raised when a ViewPart is hidden.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartHidden;

        /// <summary>
        /// Raised when a ViewPart is activated.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartActivated;

        /// <summary>
        /// Raised when a ViewPart is deactivated.
        /// </summary>
        public event ViewPartStateEventHandler ViewPartDeactivated;

        /// <summary>
        /// Raised when the active ViewPart changes.
        /// </summary>
        public event ViewPartStateEventHandler ActiveViewPartChanged;

        /// <summary>
        /// Gets a list of <see cref="IViewPart"/>s.
        /// </summary>
        /// <remarks>This is the actual view parts collection.</remarks>
        internal FilterableList<IViewPartReference> ViewPartsList
        {
            get { return _viewPartsList; }
        }

        /// <summary>
        /// Gets or sets the active <see cref="IViewPart"/>.
        /// </summary>
        /// <remarks>Setting this property will load the <see cref="IViewPart"/>.</remarks>
        /// <exception cref="ArgumentException">Thrown if <paramref name="value"/> is not a part of this view.</exception>
        /// <exception cref="InvalidOperationException">Thrown if <paramref name="value"/> is currently not available (<see cref="IViewPartReference.Available"/>).</exception>
        public IViewPartReference ActiveViewPart
        {
            get { return _activeViewPart; }
            set
            {
                // The availability check runs before the membership check, so an unavailable
                // reference that is also foreign gets InvalidOperationException, not
                // ArgumentException.
                if (value != null && !value.Available)
                    throw new InvalidOperationException("The specified viewpart is currently not available.");

                // Setting null does nothing here: _activeViewPart is only changed when the control
                // reports the activation through OnViewPartActivated.
                if (value != null)
                {
                    if (!_viewPartsList.Contains(value))
                        throw new ArgumentException("The specified viewpart is not part of this view.");

                    // The getter does not change at this point; it returns the new value only once
                    // the control raises its activation event.
                    Control.SetActiveViewPart(value);
                }
            }
        }

        /// <summary>
        /// Gets a list of available and unavailable <see cref="IViewPart"/>s.
        /// </summary>
        public ViewPartReferenceCollection ViewParts
        {
            get
            {
                if (_lazyReadOnlyViewParts == null)
                    _lazyReadOnlyViewParts = new ViewPartReferenceCollection(_viewPartsList);

                return _lazyReadOnlyViewParts;
            }
        }

        /// <summary>
        /// Creates a <see cref="IToolBarManager"/> for the specified <see cref="IViewPart"/>.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to get the toolbar manager for.</param>
        /// <returns>Null, override to return a toolbar manager.</returns>
        public virtual IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
        {
            return null;
        }

        /// <summary>
        /// Loads all the <see cref="IViewPart"/>s for this view.
        /// </summary>
        /// <remarks>Called from <see cref="AbstractView.OnInit"/>.</remarks>
        protected abstract void LoadViewParts();

        /// <summary>
        /// Override this method to create the view controls.
        /// </summary>
        /// <remarks>Called from <see cref="OnInitControl"/>.</remarks>
        internal abstract IViewWithPartsContentControl CreateControl();

        /// <summary>
        /// Override this method initialize the view after its controls have been created.
        /// </summary>
        protected override void OnInit(IViewSite site, ISettingsGroup settings)
        {
            // Parts are loaded before the control events are hooked, so any activation or show
            // caused while loading raises no view events from these handlers.
            LoadViewParts();

            Control.DeactivatingViewPart += new ViewPartStateCancelEventHandler(Control_DeactivatingViewPart);
            Control.ViewPartDeactivated += new ViewPartStateEventHandler(Control_ViewPartDeactivated);
            Control.ActivatingViewPart += new ViewPartStateEventHandler(Control_ActivatingViewPart);
            Control.ViewPartActivated += new ViewPartStateEventHandler(Control_ViewPartActivated);
            Control.ActiveViewPartChanged += new ViewPartStateEventHandler(Control_ActiveViewPartChanged);
            Control.HidingViewPart += new ViewPartStateEventHandler(Control_HidingViewPart);
            Control.ViewPartHidden += new ViewPartStateEventHandler(Control_ViewPartHidden);
            Control.ShowingViewPart += new ViewPartStateEventHandler(Control_ShowingViewPart);
            Control.ViewPartShown += new ViewPartStateEventHandler(Control_ViewPartShown);
            Control.RemovingViewPart += new ViewPartStateCancelEventHandler(Control_RemovingViewPart);
            Control.ViewPartRemoved += new ViewPartStateEventHandler(Control_ViewPartRemoved);

            // Providers registered while loading get their shared bars shown or hidden to match
            // the visible parts.
            UpdateViewPartCommandBarProviderVisibility();
        }

        /// <summary>
        /// Suspends updates of the <see cref="AbstractViewWithParts" />
        /// </summary>
        protected void SuspendControlUpdates()
        {
            _controlUpdatesSuspended++;
        }

        /// <summary>
        /// Resumes updates of the <see cref="AbstractViewWithParts" />
        /// </summary>
        protected void ResumeControlUpdates()
        {
            // An unmatched resume is ignored so the counter never goes below zero.
            if (_controlUpdatesSuspended > 0)
            {
                _controlUpdatesSuspended--;
                // Changes made while suspended were not passed on one by one, so the control
                // rebuilds its whole list once the last suspension ends, provided it exists.
                if (_controlUpdatesSuspended == 0 && _controlInitialized)
                {
                    _control.ReloadViewParts();
                }
            }
        }

        /// <summary>
        /// Returns true if control updates are currently paused.
        /// </summary>
        protected bool ControlUpdatesSuspended
        {
            get { return _controlUpdatesSuspended > 0; }
        }

        /// <summary>
        /// Adds a viewpart to this view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to add.</param>
        /// <remarks>This method also tells the control a viewpart has been added via <see cref="IViewWithPartsContentControl.NotifyViewPartAdded"/>.</remarks>
        public virtual void AddViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            _viewPartsList.Add(viewPartReference);
            AttachViewPartEvents(viewPartReference);

            // Before the control is initialized nothing is sent; it is expected to pick up the
            // list when Control.Init runs.
            if (_controlInitialized && !ControlUpdatesSuspended)
            {
                _control.NotifyViewPartAdded(viewPartReference);
            }

            OnViewPartAdded(viewPartReference);
        }

        /// <summary>
        /// Shows a viewpart in this view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to show.</param>
        /// <remarks>If the control didn't load the viewpart yet <see cref="IViewPartReference.ViewPart"/> is not called to retrieve the <see cref="IViewPart"/> - <see cref="InitializeViewPart"/>.</remarks>
        public virtual void ShowViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            Control.ShowViewPart(viewPartReference);
        }

        /// <summary>
        /// Flashes a viewpart in this view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to flash.</param>
        public virtual void FlashViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            Control.FlashViewPart(viewPartReference);
        }

        /// <summary>
        /// Indicates whether a viewPart can be shown without hiding another.
        /// </summary>
        /// <param name="viewPartToShow">The viewPart to show.</param>
        /// <param name="viewPartThatCannotBeHidden">The viewPart that does not want to be hidden</param>
        /// <returns></returns>
        public virtual bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference viewPartThatCannotBeHidden)
        {
            // Both checks pass the same parameter name, so the exception does not tell which
            // argument was null.
            Validation.NotNull(viewPartToShow, "viewPartReference");
            Validation.NotNull(viewPartThatCannotBeHidden, "viewPartReference");

            return Control.CanShowViewPartWithoutHidingAnotherViewPart(viewPartToShow, viewPartThatCannotBeHidden);
        }

        /// <summary>
        /// Initializes a viewpart in this view
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to initialize</param>
        /// <remarks>This will cause the viewpart to be loaded and initialized.</remarks>
        public virtual void InitializeViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // The site is created and the viewpart initialized here before the control is asked to
            // load it.
            EnsureViewPartSite(viewPartReference);
            Control.InitializeViewPart(viewPartReference);
        }

        /// <summary>
        /// Hides a viewpart in this view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to hide.</param>
        public virtual void HideViewPart(IViewPartReference viewPartReference)
        {
            Control.HideViewPart(viewPartReference);
        }

        /// <summary>
        /// Removes a viewpart from this view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to remove.</param>
        /// <remarks>This method also tells the control a viewpart has been removed via <see cref="IViewWithPartsContentControl.NotifyViewPartRemoved"/>.</remarks>
        public virtual void RemoveViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // This reads ViewPart, which loads the viewpart if it was not loaded yet. Both the
            // viewpart and the view can veto the removal, and a veto leaves the list unchanged.
            if (viewPartReference.ViewPart.OnRemove() && this.OnRemovingViewPart(viewPartReference))
            {
                // Another part is activated before this one leaves the list; it can be null when
                // this is the only part, which the ActiveViewPart setter accepts without effect.
                ActiveViewPart = GetViewPartToActivate(viewPartReference);

                _viewPartsList.Remove(viewPartReference);
                DetachViewPartEvents(viewPartReference);

                if (_viewPartSites.ContainsKey(viewPartReference))
                    _viewPartSites.Remove(viewPartReference);

                // Unlike AddViewPart, this does not test _controlInitialized, so it relies on the
                // control having been created already.
                if (!ControlUpdatesSuspended) 
                {
                    _control.NotifyViewPartRemoved(viewPartReference);
                }

                OnViewPartRemoved(viewPartReference);
            }
        }

        /// <summary>
        /// Picks the successor for a part being removed: first a visible, initialized
        /// AbstractViewPart in the order parts were added, otherwise any other available part, and
        /// null when none is left.
        /// </summary>
        private IViewPartReference GetViewPartToActivate(IViewPartReference viewPartBeingRemoved)
        {
            // first find the first instantiated viewpart, in order the view part was added to the view
            foreach (IViewPartReference vp in _viewPartsList)
            {
                // Only available parts are returned, since the ActiveViewPart setter rejects
                // unavailable ones.
                if (vp != viewPartBeingRemoved && vp.Available && vp.IsInitialized && vp.ViewPart != null && vp.ViewPart is AbstractViewPart AVP && AVP.IsVisible)
                    return vp;
            }

            // if there were no initialized view parts then we simply take the first item which is not the one being deleted.

            foreach (IViewPartReference vp in _viewPartsList)
            {
                if (vp != viewPartBeingRemoved && vp.Available)
                    return vp;
            }

            return null;
        }

        /// <summary>
        /// Called when the view is activated; shows the viewpart command bars and activates the active viewpart.
        /// </summary>
        public override void OnActivate()
        {
            // Bars are shown before the active part is reactivated, so its own activation work
            // finds its command bars visible.
            SetViewPartCommandBarVisibility(true);

            if (ActiveViewPart != null)
                OnViewPartActivated(ActiveViewPart);

            base.OnActivate();
        }

        /// <summary>
        /// Called when the view is deactivated; hides the viewpart command bars and deactivates the active viewpart.
        /// </summary>
        /// <returns>False if the deactivation was cancelled.</returns>
        public override bool OnDeactivate()
        {
            // The base view may veto; in that case the bars and the active part are left as they
            // are.
            bool canDeactivate = base.OnDeactivate();
            if (canDeactivate)
            {
                SetViewPartCommandBarVisibility(false);

                if (ActiveViewPart != null)
                    OnViewPartDeactivated(ActiveViewPart);
            }

            return canDeactivate;
        }

        /// <summary>
        /// Refreshes the visible, initialized viewparts. Viewparts that refresh lazily and are not in view are marked for refresh.
        /// </summary>
        public override void Refresh()
        {
            // Only initialized parts that are visible are touched. A lazily refreshing part that
            // is out of view is only flagged, and Control_ViewPartActivated refreshes it on its
            // next activation.
            foreach (IViewPartReference viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized && viewPartReference.ViewPart.ViewPartSite.IsVisible)
                {
                    if (!viewPartReference.ViewPart.LazyRefresh || viewPartReference.ViewPart.ViewPartSite.IsInView)
                        RefreshViewPart(viewPartReference);
                    else
                        viewPartReference.ViewPart.RefreshRequired = true;
                }
            }
        }

        private void RefreshViewPart(IViewPartReference viewPartReference)
        {
            // The flag is cleared before Refresh, so a refresh that sets it again is not lost.
            viewPartReference.ViewPart.RefreshRequired = false;
            viewPartReference.ViewPart.Refresh();
        }

        /// <summary>
        /// Saves the state of the view and of all initialized viewparts.
        /// </summary>
        /// <param name="settings">The settings group to save the view state to.</param>
        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);

            // Parts that were never initialized keep the settings they had before, because they
            // were never loaded.
            foreach (IViewPartReference viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized)
                    viewPartReference.ViewPart.SaveState(GetViewPartSettings(viewPartReference));
            }
        }

        /// <summary>
        /// Gets the content control of this view.
        /// </summary>
        public override System.Windows.Forms.Control GetContentControl()
        {
            // The control is initialized before Create so that _controlInitialized is already true
            // when it builds its parts.
            OnInitControl();
            return Control.Create();
        }

        /// <summary>
        /// Initializes the view control.
        /// </summary>
        protected virtual void OnInitControl()
        {
            Control.Init(this);
            _controlInitialized = true;
        }

        /// <summary>
        /// Registers a viewpart command bar provider.
        /// </summary>
        /// <remarks>Registering a viewpart command bar provider will cause the application to call <see cref="IViewPartCommandBarProvider.FillCommandBars"/> once for the life time of the view
        /// and show/hide the command bars depending whether or not one or more initialized viewparts are currently visible (<see cref="IViewPartSite.IsVisible"/> and <see cref="IViewPart.IsVisible"/>).</remarks>
        /// <param name="viewPartCommandBarProvider"></param>
        public void RegisterViewPartCommandBarProvider(IViewPartCommandBarProvider viewPartCommandBarProvider)
        {
            Validation.NotNull(viewPartCommandBarProvider, "viewPartCommandBarProvider");

            // Adding the same provider twice adds it twice to the list, but it still gets only one
            // shared bar set.
            _viewPartCommandBarProviders.Add(viewPartCommandBarProvider);

            // Shared bars are created at once if a part is active; otherwise they are created the
            // next time EnsureViewPartSite sets up a part.
            if (ActiveViewPart != null)
                CreateSharedCommandBars(this.ActiveViewPart);

            UpdateViewPartCommandBarProviderVisibility();
        }

        /// <summary>
        /// Updates the <see cref="IViewPartCommandBarProvider"/>s visibility.
        /// </summary>
        public void UpdateViewPartCommandBarProviderVisibility()
        {
            foreach (IViewPartCommandBarProvider provider in _viewPartCommandBarProviders)
            {
                ISubCommandBars commandBars;
                if (_sharedViewPartCommandBars.TryGetValue(provider, out commandBars))
                    commandBars.VisibleInParent = ShouldShowViewPartCommandBarProvider(provider);
            }

            // This runs ViewSite.CommandBars.Update even when no provider is registered.
            this.ViewSite.CommandBars.Update(false);
        }

        /// <summary>
        /// Determines whether a certain view part is fully in view.
        /// </summary>
        /// <param name="viewPartReference">A reference to the viewpart to check.</param>
        /// <remarks><see cref="IViewPart.ViewPartSite"/> will be null until <see cref="SetActiveViewPart"/> is called (at least when dynamic layout is supported).</remarks>
        public bool IsInView(IViewPartReference viewPartReference)
        {
            // A part with no site yet was never initialized, so it cannot be in view and the
            // control is not asked.
            if (!_viewPartSites.ContainsKey(viewPartReference))
                return false;

            return _control.IsInView(viewPartReference);
        }

        /// <summary>
        /// Gets a collection of registered viewpart command bar providers.
        /// </summary>
        public IViewPartCommandBarProvider[] ViewPartCommandBarProviders
        {
            get { return _viewPartCommandBarProviders.ToArray(); }
        }
        #endregion

        /// <summary>
        /// Determines whether this viewpart extension should be loaded in this view.
        /// </summary>
        /// <param name="viewPartExtension">The viewpart extension.</param>
        /// <returns></returns>
        protected bool ShouldAddViewPartExtension(Garletor.Core.PluginFramework.IExtension viewPartExtension)
        {
            // A viewpart targeting "*" is added to every view, whatever ids it also lists.
            var targetViewsIds = GetTargetViewsIds(viewPartExtension);
            // take into account viewpart attribute with target view id 
            return targetViewsIds.Contains(this.ViewSite.ViewReference.Id) || IsNonSpecificTargetViewId(viewPartExtension);
        }

        /// <summary>
        /// If a valid target view was specified for the viewpart extension or if location specifies a view or layout type on which the view can be docked.
        /// </summary>
        /// <param name="viewPartExtension">The viewpart extension.</param>
        /// <returns>Ids of view where the viewPart extension can be loaded</returns>
        private List<string> GetTargetViewsIds(Garletor.Core.PluginFramework.IExtension viewPartExtension)
        {
            var targetViewsIdsResult = new List<string>();
            var viewPartAttribute = viewPartExtension.ExtensionAttribute as ViewPartAttribute;
            if (viewPartAttribute != null)
            {
                // A viewpart attribute makes its TargetViewId and location ids the only source;
                // layout attributes are not looked at then.
                targetViewsIdsResult.Add(viewPartAttribute.TargetViewId);
                // if the viewpart provides location elements, check if we can use them
                var viewPartLocations = viewPartExtension.GetAuxiliaryExtensionAttributes<ViewPartLocationAttribute>();
                Array.ForEach(viewPartLocations, (la) => targetViewsIdsResult.Add(la.TargetViewId));
                return targetViewsIdsResult;
            }

            // if no ViewPartAttribute is found then we must use the aux extensions to check if there is a valid location for our viewpart
            var viewPartLocationAttributes = viewPartExtension.GetAuxiliaryExtensionAttributes<ViewPartLayoutAttribute>();
            foreach (var viewPartLocationAttribute in viewPartLocationAttributes)
            {
                // Each layout attribute needs a location type that carries a view attribute, a
                // bound controller, or both (then both ids are added); otherwise loading this
                // extension throws.
                Type locType = viewPartLocationAttribute.LocationByType;
                bool validTypes = false;
                if (locType == null)
                    throw new Exception(string.Format("The {0} of the {1} must provide a value for the location type.",
                                                        typeof(ViewPartAttribute).Name, viewPartExtension.ExtensionType));

                var viewAttribute = locType.GetAttributeOrDefault<ViewAttribute>();
                if (viewAttribute != null)
                {
                    targetViewsIdsResult.Add(viewAttribute.Id);
                    validTypes = true;
                }
                var controllerAttr = locType.GetAttributeOrDefault<BindControllerAttribute>();
                if (controllerAttr != null)
                {
                    targetViewsIdsResult.Add(controllerAttr.ViewId);
                    validTypes = true;
                }
                if (!validTypes)
                {
                    throw new InvalidOperationException(
                        string.Format(
                            "The viewpart {0} does not provide a valid location where it should be integrated.",
                            viewPartExtension.ExtensionType));
                }
            }
            // Empty when there is no viewpart attribute and no layout attributes, so only the
            // wildcard test can still admit the extension.
            return targetViewsIdsResult;

        }

        /// <summary>
        /// Determines if viewpart <paramref name="viewPartExtension"/> contains a view id other than an empty string or null.
        /// </summary>
        /// <param name="viewPartExtension">The view part extension.</param>
        /// <returns>True if the viewpart extension specifies the view id like the <see cref="this.ViewSite"/> otherwise false.</returns>
        private static bool IsNonSpecificTargetViewId(Garletor.Core.PluginFramework.IExtension viewPartExtension)
        {
            ViewPartAttribute viewPartAttribute = viewPartExtension.ExtensionAttribute as ViewPartAttribute;
            // The match is exact and case sensitive, and a null id never counts.
            return (viewPartAttribute != null) && (viewPartAttribute.TargetViewId != null && viewPartAttribute.TargetViewId.Equals("*"));
        }

        #region Control Events
        private void Control_ShowingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _log.Debug(@"ShowingViewPart: " + viewPartReference.Id );
            // The site and viewpart are set up before the control shows the part, so the handlers
            // that run after showing can use ViewPartSite.
            EnsureViewPartSite(viewPartReference);
        }

        private void Control_ViewPartShown(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _log.Debug(@"ShowViewPart: " + viewPartReference.Id );
            viewPartReference.ViewPart.OnShow();
            viewPartReference.ViewPart.ViewPartSite.OnShow();

            // Every show refreshes the part no matter what RefreshRequired says.
            RefreshViewPart(viewPartReference);
            this.OnViewPartShown(viewPartReference);

            // The command bars are updated only after listeners of ViewPartShown have run, so
            // items they change are reflected.
            viewPartReference.ViewPart.ViewPartSite.CommandBars.Update(false);

            ((StudioWindow)this.ViewSite.Window).RaiseViewPartShown(viewPartReference);

        }

        private void Control_HidingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _log.Debug(@"HidingViewPart: " + viewPartReference.Id );
        }

        private void Control_ViewPartHidden(IViewWithParts view, IViewPartReference viewPartReference)
        {              
            _log.Debug(@"HideViewPart: " + viewPartReference.Id );
            viewPartReference.ViewPart.OnHide();
            viewPartReference.ViewPart.ViewPartSite.OnHide();

            this.OnViewPartHidden(viewPartReference);
            this.ViewSite.CommandBars.Update(false);
        }

        private void Control_ActivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _log.Debug(@"ActivatingViewPart: " + viewPartReference.Id );
        }

        private void Control_ViewPartActivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // This does the refresh that Refresh put off for a lazy part that was out of view.
            if (viewPartReference.ViewPart.RefreshRequired)
                RefreshViewPart(viewPartReference);

            this.OnViewPartActivated(viewPartReference);
        }

        private void Control_DeactivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            _log.Debug(@"DeactivatingViewPart: " + viewPartReference.Id );
            // Only the viewpart can veto here; its site is deactivated only when the deactivation
            // goes ahead.
            cancel = !viewPartReference.ViewPart.OnDeactivate();
            if (!cancel)
                viewPartReference.ViewPart.ViewPartSite.OnDeactivate();
        }

        private void Control_ViewPartDeactivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            _log.Debug(@"DeactivateViewPart: " + viewPartReference.Id);
            this.OnViewPartDeactivated(viewPartReference);
        }

        private void Control_RemovingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            // The viewpart is asked first, and the view is not asked when the viewpart already
            // vetoed.
            cancel = !viewPartReference.ViewPart.OnRemove() || !OnRemovingViewPart(viewPartReference);
        }

        private void Control_ViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // Same cleanup as RemoveViewPart, for removals the control starts itself; the control
            // is not notified again because it raised this event.
            _viewPartsList.Remove(viewPartReference);
            DetachViewPartEvents(viewPartReference);

            if (_viewPartSites.ContainsKey(viewPartReference))
                _viewPartSites.Remove(viewPartReference);

            OnViewPartRemoved(viewPartReference);
        }

        private void Control_ActiveViewPartChanged(IViewWithParts view, IViewPartReference viewPartReference)
        {
            this.OnActiveViewPartChanged(viewPartReference);
        }
        #endregion

        #region OnEvents
        /// <summary>
        /// Raises ViewPartAdded.
        /// </summary>
        /// <param name="viewPartReference">The state that is part of the event.</param>
        protected virtual void OnViewPartAdded(IViewPartReference viewPartReference)
        {
            if (ViewPartAdded != null)
                ViewPartAdded(this, viewPartReference);
        }

        /// <summary>
        /// Called before we try to remove a view part.
        /// </summary>
        /// <param name="viewPartReference"></param>
        /// <returns>Returning false will cancel the viewpart removal</returns>
        protected virtual bool OnRemovingViewPart(IViewPartReference viewPartReference)
        {
            return true; 
        }

        /// <summary>
        /// Raises <see cref="ViewPartRemoved"/>.
        /// </summary>
        /// <param name="viewPartReference">The state that is part of the event.</param>
        protected virtual void OnViewPartRemoved(IViewPartReference viewPartReference)
        {
            if (ViewPartRemoved != null)
                ViewPartRemoved(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ViewPartInitialized"./>
        /// </summary>
        /// <param name="viewPartReference">The state that is part of the event.</param>
        protected virtual void OnViewPartInitialized(IViewPartReference viewPartReference)
        {
            if (ViewPartInitialized != null)
                ViewPartInitialized(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ViewPartActivated"/>
        /// </summary>
        /// <param name="viewPartReference"></param>
        protected virtual void OnViewPartActivated(IViewPartReference viewPartReference)
        {
            _log.Debug(@"ActivateViewPart: " + viewPartReference.Id );
            // This is the only place the active part is recorded, both for control activations and
            // when the whole view is activated again.
            _activeViewPart = viewPartReference;
            _activeViewPart.ViewPart.OnActivate();
            _activeViewPart.ViewPart.ViewPartSite.OnActivate();
            
            if (ViewPartActivated != null)
                ViewPartActivated(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ViewPartDeactivated"/>
        /// </summary>
        /// <param name="viewPartReference"></param>
        protected virtual void OnViewPartDeactivated(IViewPartReference viewPartReference)
        {
            if (ViewPartDeactivated != null)
                ViewPartDeactivated(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ActiveViewPartChanged"/>
        /// </summary>
        /// <param name="viewPartReference"></param>
        protected virtual void OnActiveViewPartChanged(IViewPartReference viewPartReference)
        {
           // A change of active part can change which parts are visible, so provider bars are
           // evaluated again before listeners run.
           this.UpdateViewPartCommandBarProviderVisibility();

            if (ActiveViewPartChanged != null)
                ActiveViewPartChanged(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ViewPartShown"/>
        /// </summary>
        /// <param name="viewPartReference"></param>
        protected virtual void OnViewPartShown(IViewPartReference viewPartReference)
        {
            if (ViewPartShown != null)
                ViewPartShown(this, viewPartReference);
        }

        /// <summary>
        /// Raises <see cref="ViewPartHidden"/>
        /// </summary>
        /// <param name="viewPartReference"></param>
        protected virtual void OnViewPartHidden(IViewPartReference viewPartReference)
        {
            if (ViewPartHidden != null)
                ViewPartHidden(this, viewPartReference);
        }
        #endregion events

        #region Private methods
        
        #region Control
        private IViewWithPartsContentControl Control
        {
            get
            {
                // Created on first use; any member that reaches Control before OnInitControl
                // creates the control but leaves it uninitialized.
                if (_control == null)
                    _control = CreateControl();

                return _control;
            }
        }
        #endregion

        #region Updating
        private void SetViewPartCommandBarVisibility(bool visible)
        {
            foreach (IViewPartReference viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized)
                {
                    // Showing affects only parts whose site is visible, while hiding affects every
                    // initialized part.
                    if (visible && viewPartReference.ViewPart.ViewPartSite.IsVisible)
                        viewPartReference.ViewPart.ViewPartSite.SetViewPartCommandBarVisibility(visible);
                    else if (!visible)
                        viewPartReference.ViewPart.ViewPartSite.SetViewPartCommandBarVisibility(visible);
                }
            }

            foreach (IViewPartCommandBarProvider provider in _viewPartCommandBarProviders)
            {
                ISubCommandBars commandBars;
                if (_sharedViewPartCommandBars.TryGetValue(provider, out commandBars))
                {
                    // A provider's bars are shown only if some visible, initialized part is
                    // supported by it, and always hidden when the view is hidden.
                    if (visible)
                        commandBars.VisibleInParent = ShouldShowViewPartCommandBarProvider(provider);
                    else
                        commandBars.VisibleInParent = false;
                }
            }
        }

        private bool ShouldShowViewPartCommandBarProvider(IViewPartCommandBarProvider p)
        {
            foreach (IViewPartReference viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized && viewPartReference.ViewPart.ViewPartSite.IsVisible && p.SupportsViewPart(viewPartReference))
                    return true;
            }

            return false;
        }
        #endregion

        #region Site
        internal void EnsureViewPartSite(IViewPartReference viewPartReference)
        {
            // Only the first call for a reference does anything; later calls return at once.
            if (!_viewPartSites.ContainsKey(viewPartReference))
            {
                // Make sure that the view part is loaded first, let the exceptions flow
                IViewPart viewPart;
                try
                {
                    viewPart = viewPartReference.ViewPart;
                }
                catch (Exception e)
                {
                    throw new StudioException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Unexpected exception when getting view part instance of view part {0}", viewPartReference.Name), e);
                }

                // The site is stored before Init runs, so if Init throws, the part keeps a site
                // but is never initialized again by this method.
                IViewPartSite viewPartSite = CreateViewPartSite(viewPartReference);
                _viewPartSites[viewPartReference] = viewPartSite;

                // Shared bars exist before the viewpart's Init, so the viewpart can use them while
                // it initializes.
                CreateSharedCommandBars(viewPartReference);

                try
                {
                    viewPart.Init(viewPartSite, GetViewPartSettings(viewPartReference));
                }
                catch (Exception e)
                {
                    throw new StudioException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Unexpected exception when initializing view part {0}", viewPartReference.Name), e);

                }

                CommandBarExtensionRegistry.AddViewPartCommandBarExtensions(viewPartReference);
                OnViewPartInitialized(viewPartReference);
            }
        }

        private ISettingsGroup GetViewPartSettings(IViewPartReference viewPartReference)
        {
            // The settings key joins the view id and viewpart id with "_", e.g. ids "V" and "P"
            // give group "V_P".
            return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(ViewSite.ViewReference.Id + "_" + viewPartReference.Id);
        }

        private void CreateSharedCommandBars(IViewPartReference viewPartReference)
        {
            foreach (IViewPartCommandBarProvider provider in _viewPartCommandBarProviders)
            {
                ISubCommandBars commandBars;
                if (!_sharedViewPartCommandBars.TryGetValue(provider, out commandBars))
                {
                    commandBars = ViewSite.CommandBars.CreateSubCommandBars(ViewSite.ServiceContext);
                    // Shared bars start hidden; UpdateViewPartCommandBarProviderVisibility shows
                    // them once a supported part is visible.
                    commandBars.VisibleInParent = false;
                    _sharedViewPartCommandBars[provider] = commandBars;
                    // The bars are stored before they are filled, so a provider that triggers this
                    // method again does not create a second set.
                    provider.FillCommandBars(commandBars);

                    CommandBarExtensionRegistry.AddViewPartCommandBarProviderExtensions(ViewSite.ViewReference, provider, commandBars);
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="IViewPartSite"/>.
        /// </summary>
        /// <remarks>Called when <see cref="SetActiveViewPart"/> is called with a viewpart that is not loaded yet.</remarks>
        /// <param name="viewPartReference">A reference to the viewpart to create a site for.</param>
        /// <returns>An instance of <see cref="ViewPartSite"/>.</returns>
        private IViewPartSite CreateViewPartSite(IViewPartReference viewPartReference)
        {
            return new ViewPartSite(this, viewPartReference);
        }
        #endregion

        #region Events
        private void AttachViewPartEvents(IViewPartReference viewPartReference)
        {
            viewPartReference.DescriptionChanged += new ViewPartReferenceEventHandler(viewPartReference_DescriptionChanged);
            viewPartReference.NameChanged += new ViewPartReferenceEventHandler(viewPartReference_NameChanged);
            viewPartReference.IconChanged += new ViewPartReferenceEventHandler(viewPartReference_IconChanged);
            viewPartReference.ShortcutChanged += new ViewPartReferenceEventHandler(viewPartReference_ShortcutChanged);
            viewPartReference.AvailableChanged += new ViewPartReferenceEventHandler(viewPartReference_AvailableChanged);
        }

        private void DetachViewPartEvents(IViewPartReference viewPartReference)
        {
            viewPartReference.DescriptionChanged -= new ViewPartReferenceEventHandler(viewPartReference_DescriptionChanged);
            viewPartReference.NameChanged -= new ViewPartReferenceEventHandler(viewPartReference_NameChanged);
            viewPartReference.IconChanged -= new ViewPartReferenceEventHandler(viewPartReference_IconChanged);
            viewPartReference.ShortcutChanged -= new ViewPartReferenceEventHandler(viewPartReference_ShortcutChanged);
            viewPartReference.AvailableChanged -= new ViewPartReferenceEventHandler(viewPartReference_AvailableChanged);
        }

        private void viewPartReference_AvailableChanged(IViewPartReference viewPartReference)
        {
            // Property changes made while suspended are not sent; the whole reload in
            // ResumeControlUpdates picks them up.
            if (!ControlUpdatesSuspended)
                _control.UpdateViewPartProperties(viewPartReference);
        }

        private void viewPartReference_DescriptionChanged(IViewPartReference viewPartReference)
        {
            if (!ControlUpdatesSuspended)
                _control.UpdateViewPartProperties(viewPartReference);
        }

        private void viewPartReference_ShortcutChanged(IViewPartReference viewPartReference)
        {
            if (!ControlUpdatesSuspended)
                _control.UpdateViewPartProperties(viewPartReference);
        }

        private void viewPartReference_IconChanged(IViewPartReference viewPartReference)
        {
            if (!ControlUpdatesSuspended)
                _control.UpdateViewPartProperties(viewPartReference);
        }

        private void viewPartReference_NameChanged(IViewPartReference viewPartReference)
        {
            if (!ControlUpdatesSuspended)
                _control.UpdateViewPartProperties(viewPartReference);
        }
        #endregion

        #endregion
    }
}
