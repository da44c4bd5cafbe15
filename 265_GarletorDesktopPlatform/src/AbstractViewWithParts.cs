/*
 * Keeps an ordered list of part references, a site for each part that has been set up, and one set
 * of shared command bars for each registered provider. The content control is created on first
 * use; OnInit loads the parts and hooks the control's events, and GetContentControl later hands
 * the control the view. Until the control is initialized, or while updates are suspended,
 * additions, removals and property changes are not passed to it one by one; it gets the whole list
 * instead. Part activation, visibility and removal requests from the control go to the part, its
 * site and this view's own events, in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Base of the views made of view parts. The parts are shown by a content control; the view
    /// turns the control's show, hide, activate and remove events into calls on the parts and
    /// their sites, and gives each part its site and settings the first time it is needed.
    /// </summary>
    public abstract class AbstractViewWithParts : AbstractView, IViewWithParts
    {
        /// <summary>
        /// Created on the first read of ViewParts and reused after that.
        /// </summary>
        private ViewPartReferenceCollection _lazyReadOnlyViewParts;
        /// <summary>
        /// Keeps the order the parts were added; GetViewPartToActivate searches it in that order.
        /// </summary>
        private readonly List<IViewPartReference> _viewPartsList = new List<IViewPartReference>();
        /// <summary>
        /// Written only by OnViewPartActivated; the ActiveViewPart setter asks the control instead
        /// of writing here.
        /// </summary>
        private IViewPartReference _activeViewPart;
        /// <summary>
        /// Created by the Control property; the direct reads of _control elsewhere run only after
        /// _controlInitialized is set or a site exists.
        /// </summary>
        private IViewWithPartsContentControl _control;
        /// <summary>
        /// Set by OnInitControl once Control.Init has run; until then AddViewPart, RemoveViewPart
        /// and property changes do not notify the control.
        /// </summary>
        private bool _controlInitialized;
        /// <summary>
        /// A nesting count, not a flag: each SuspendControlUpdates needs its own
        /// ResumeControlUpdates before the control reloads.
        /// </summary>
        private int _controlUpdatesSuspended;
        /// <summary>
        /// A key is stored just before the part's Init is attempted, so its presence means set-up
        /// has started; removal of a part drops its key.
        /// </summary>
        private readonly Dictionary<IViewPartReference, IViewPartSite> _viewPartSites = new Dictionary<IViewPartReference, IViewPartSite>();
        /// <summary>
        /// Registration order; Add does not check for duplicates.
        /// </summary>
        private readonly List<IViewPartCommandBarProvider> _viewPartCommandBarProviders = new List<IViewPartCommandBarProvider>();
        /// <summary>
        /// Holds at most one sub command bar set per provider, made by CreateSharedCommandBars;
        /// entries are never removed here.
        /// </summary>
        private readonly Dictionary<IViewPartCommandBarProvider, ISubCommandBars> _sharedViewPartCommandBars = new Dictionary<IViewPartCommandBarProvider, ISubCommandBars>();

        #region IView

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract Icon Icon { get; }

        public virtual string HelpTopic => null;

        public virtual Keys Shortcut => Keys.None;

        public virtual bool Available => true;

        public virtual bool Enabled => true;

        public virtual string InsertBefore => null;

        public virtual string InsertAfter => null;

        public virtual int Priority => 0;

        /// <summary>
        /// Creates the content control, lets it take the view's parts and returns its control.
        /// </summary>
        public virtual IInternalUIControl GetContentControl()
        {
            // The control gets the view and its parts through Init before its UI is created;
            // OnInitControl runs again on every call.
            OnInitControl();
            return Control.Create();
        }

        /// <summary>
        /// Null for a view without an explorer bar.
        /// </summary>
        public virtual IInternalUIControl GetExplorerBarControl()
        {
            return null;
        }

        public virtual void SaveState(ISettingsGroup settings)
        {
            // Parts that were never initialized keep the settings they had.
            foreach (var viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized)
                {
                    // Each part saves into its own group, named from the view id and the part id
                    // by GetViewPartSettings.
                    viewPartReference.ViewPart.SaveState(GetViewPartSettings(viewPartReference));
                }
            }
        }

        public virtual void Dispose()
        {
            // Walks the private list directly; a reference whose ViewPart is null is skipped by
            // the null-conditional call.
            foreach (var viewPartReference in _viewPartsList)
            {
                viewPartReference.ViewPart?.Dispose();
            }
        }

        #endregion

        #region IViewWithParts

        public event ViewPartStateEventHandler ViewPartAdded;

        public event ViewPartStateEventHandler ViewPartRemoved;

        public event ViewPartStateEventHandler ViewPartInitialized;

        public event ViewPartStateEventHandler ViewPartShown;

        public event ViewPartStateEventHandler ViewPartHidden;

        public event ViewPartStateEventHandler ViewPartActivated;

        public event ViewPartStateEventHandler ViewPartDeactivated;

        public event ViewPartStateEventHandler ActiveViewPartChanged;

        /// <summary>
        /// The same list object the view changes, not a copy.
        /// </summary>
        internal List<IViewPartReference> ViewPartsList => _viewPartsList;

        public IViewPartReference ActiveViewPart
        {
            get => _activeViewPart;
            set
            {
                // Availability is checked before membership, so an unavailable part that is not in
                // this view gets InvalidOperationException, not ArgumentException.
                if (value != null && !value.Available)
                {
                    throw new InvalidOperationException("The specified viewpart is currently not available.");
                }

                // The active part changes only when the control reports the activation.
                if (value != null)
                {
                    if (!_viewPartsList.Contains(value))
                    {
                        throw new ArgumentException("The specified viewpart is not part of this view.");
                    }
                    // Null is accepted and does nothing; this call may create the control through
                    // the Control property.
                    Control.SetActiveViewPart(value);
                }
            }
        }

        public ViewPartReferenceCollection ViewParts => _lazyReadOnlyViewParts ?? (_lazyReadOnlyViewParts = new ViewPartReferenceCollection(_viewPartsList));

        public virtual IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
        {
            return null;
        }

        public void RegisterViewPartCommandBarProvider(IViewPartCommandBarProvider viewPartCommandBarProvider)
        {
            Validation.NotNull(viewPartCommandBarProvider, "viewPartCommandBarProvider");

            // A provider added twice appears twice here but still shares one bar set, because the
            // bar dictionary is keyed by provider.
            _viewPartCommandBarProviders.Add(viewPartCommandBarProvider);

            // With no active part the shared bars are made when a part is first set up.
            if (ActiveViewPart != null)
            {
                CreateSharedCommandBars();
            }

            // Sets the visibility of the new bars and updates the window's command bars.
            UpdateViewPartCommandBarProviderVisibility();
        }

        public IViewPartCommandBarProvider[] ViewPartCommandBarProviders => _viewPartCommandBarProviders.ToArray();

        public void UpdateViewPartCommandBarProviderVisibility()
        {
            // Only providers that already have shared bars are touched; a provider's bars show
            // when some initialized part with a visible site is supported by it.
            foreach (var provider in _viewPartCommandBarProviders)
            {
                if (_sharedViewPartCommandBars.TryGetValue(provider, out var commandBars))
                {
                    commandBars.VisibleInParent = ShouldShowViewPartCommandBarProvider(provider);
                }
            }

            // A single update after all providers were set.
            ViewSite.CommandBars.Update(false);
        }

        public bool IsInView(IViewPartReference viewPartReference)
        {
            // A part without a site was never initialized, so it cannot be in view.
            if (!_viewPartSites.ContainsKey(viewPartReference))
            {
                return false;
            }

            // Only parts that have a site reach the control here.
            return _control.IsInView(viewPartReference);
        }

        public virtual void InitializeViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // EnsureViewPartSite returns early for a part that already has a site, so calling this
            // twice runs the part's Init once.
            EnsureViewPartSite(viewPartReference);
            Control.InitializeViewPart(viewPartReference);
        }

        public virtual void ShowViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // The site and the part's OnShow come from the handlers of the control's showing and
            // shown events, not from here.
            Control.ShowViewPart(viewPartReference);
        }

        public virtual void ShowViewPart(IViewPart viewPart, bool selectTab)
        {
            Validation.NotNull(viewPart, "viewPart");

            // A part whose site is null or of another type yields no reference, and the call then
            // does nothing.
            var viewPartReference = (viewPart.ViewPartSite as Implementation.ViewPartSite)?.ViewPartReference;
            if (viewPartReference != null)
            {
                Control.ShowViewPart(viewPartReference, selectTab);
            }
        }

        #endregion

        public virtual void FlashViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            Control.FlashViewPart(viewPartReference);
        }

        public virtual bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference viewPartThatCannotBeHidden)
        {
            Validation.NotNull(viewPartToShow, "viewPartToShow");
            Validation.NotNull(viewPartThatCannotBeHidden, "viewPartThatCannotBeHidden");

            // Both parts must be non-null; the answer comes entirely from the control.
            return Control.CanShowViewPartWithoutHidingAnotherViewPart(viewPartToShow, viewPartThatCannotBeHidden);
        }

        public virtual void HideViewPart(IViewPartReference viewPartReference)
        {
            // The part's OnHide and the view event come from Control_ViewPartHidden.
            Control.HideViewPart(viewPartReference);
        }

        public virtual void AddViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // There is no duplicate check; list order decides which part is activated when another
            // is removed.
            _viewPartsList.Add(viewPartReference);
            // The view now listens to the reference's property changes until it is removed.
            AttachViewPartEvents(viewPartReference);

            // Before the control is initialized it takes the whole list when Init runs.
            if (_controlInitialized && !ControlUpdatesSuspended)
            {
                _control.NotifyViewPartAdded(viewPartReference);
            }

            // Raised whether or not the control was notified.
            OnViewPartAdded(viewPartReference);
        }

        public virtual void RemoveViewPart(IViewPartReference viewPartReference)
        {
            Validation.NotNull(viewPartReference, "viewPartReference");

            // Both the part and the view can refuse the removal.
            if (CanRemove(viewPartReference) && OnRemovingViewPart(viewPartReference))
            {
                // Another part is activated before this one leaves the list.
                ActiveViewPart = GetViewPartToActivate(viewPartReference);

                _viewPartsList.Remove(viewPartReference);
                DetachViewPartEvents(viewPartReference);
                // Dropping the site means a reference added again goes through Init again.
                _viewPartSites.Remove(viewPartReference);

                if (_controlInitialized && !ControlUpdatesSuspended)
                {
                    // When skipped, the control picks up the list through Init or the reload in
                    // ResumeControlUpdates.
                    _control.NotifyViewPartRemoved(viewPartReference);
                }

                OnViewPartRemoved(viewPartReference);
            }
        }

        /// <summary>
        /// Called once per OnInit, before the control's events are hooked.
        /// </summary>
        protected abstract void LoadViewParts();

        /// <summary>
        /// Called through the Control property, which keeps the first non-null result.
        /// </summary>
        internal abstract IViewWithPartsContentControl CreateControl();

        protected override void OnInit(ISettingsGroup settings)
        {
            // Parts are loaded before the control events are hooked, so activations caused while
            // loading raise no view events.
            LoadViewParts();

            // The Control property creates the control here if nothing has asked for it yet.
            Control.DeactivatingViewPart += Control_DeactivatingViewPart;
            Control.ViewPartDeactivated += Control_ViewPartDeactivated;
            Control.ActivatingViewPart += Control_ActivatingViewPart;
            Control.ViewPartActivated += Control_ViewPartActivated;
            Control.ActiveViewPartChanged += Control_ActiveViewPartChanged;
            Control.HidingViewPart += Control_HidingViewPart;
            Control.ViewPartHidden += Control_ViewPartHidden;
            Control.ShowingViewPart += Control_ShowingViewPart;
            Control.ViewPartShown += Control_ViewPartShown;
            Control.RemovingViewPart += Control_RemovingViewPart;
            Control.ViewPartRemoved += Control_ViewPartRemoved;

            // Runs even when no shared bars exist yet; the window's command bars are still
            // updated.
            UpdateViewPartCommandBarProviderVisibility();
        }

        protected virtual void OnInitControl()
        {
            // Init takes the whole list, so the flag is set only afterwards; any notification
            // raised during Init is not also sent one by one.
            Control.Init(this);
            _controlInitialized = true;
        }

        protected void SuspendControlUpdates()
        {
            // Example: two calls raise the count to 2, and two ResumeControlUpdates calls are
            // needed before the reload.
            _controlUpdatesSuspended++;
        }

        protected void ResumeControlUpdates()
        {
            // A resume without a matching suspend is ignored, so the count never goes below zero.
            if (_controlUpdatesSuspended > 0)
            {
                _controlUpdatesSuspended--;
                // Changes made while suspended were not passed on one by one, so the control
                // rebuilds its list once the last suspension ends.
                if (_controlUpdatesSuspended == 0 && _controlInitialized)
                {
                    // If the last suspension ends before the control is initialized, no reload is
                    // needed; Init hands over the list later.
                    _control.ReloadViewParts();
                }
            }
        }

        protected bool ControlUpdatesSuspended => _controlUpdatesSuspended > 0;

        protected override void OnActivate()
        {
            // Bars are shown before the active part is activated again, so its own activation
            // finds its command bars visible.
            SetViewPartCommandBarVisibility(true);

            if (ActiveViewPart != null)
            {
                OnViewPartActivated(ActiveViewPart);
            }

            // The base class is told last, after the parts' bars and the active part have been
            // handled.
            base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            // The base class may refuse; then bars and the active part are left as they are.
            var canDeactivate = base.OnDeactivate();
            if (canDeactivate)
            {
                SetViewPartCommandBarVisibility(false);

                if (ActiveViewPart != null)
                {
                    // Raises only the view's event; the part's own OnDeactivate runs in
                    // Control_DeactivatingViewPart when the control deactivates it.
                    OnViewPartDeactivated(ActiveViewPart);
                }
            }

            return canDeactivate;
        }

        /// <summary>
        /// Refreshes the initialized parts that are visible; a lazily refreshing part out of view
        /// is refreshed when it is next activated.
        /// </summary>
        public override void Refresh()
        {
            foreach (var viewPartReference in ViewParts)
            {
                // Parts that are not initialized or whose site is hidden are skipped and their
                // RefreshRequired flag is left unchanged.
                if (viewPartReference.IsInitialized && viewPartReference.ViewPart.ViewPartSite.IsVisible)
                {
                    var abstractViewPart = viewPartReference.ViewPart as AbstractViewPart;
                    // Parts not derived from AbstractViewPart are always refreshed when visible.
                    if (abstractViewPart == null || !abstractViewPart.LazyRefresh || viewPartReference.ViewPart.ViewPartSite.IsInView)
                    {
                        RefreshViewPart(viewPartReference);
                    }
                    else
                    {
                        abstractViewPart.RefreshRequired = true;
                    }
                }
            }
        }

        #region Control events

        private void Control_ShowingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // The site exists before the part shows, so the handlers after showing can use it.
            EnsureViewPartSite(viewPartReference);
        }

        private void Control_ViewPartShown(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // Order: the part, then its site, then a refresh, then the view event, then the bar
            // update and the window event.
            viewPartReference.ViewPart.OnShow();
            viewPartReference.ViewPart.ViewPartSite.OnShow();

            // Every show refreshes the part, which also clears any pending RefreshRequired.
            RefreshViewPart(viewPartReference);
            OnViewPartShown(viewPartReference);

            // Updated after the listeners ran, so items they changed show.
            viewPartReference.ViewPart.ViewPartSite.CommandBars.Update(false);

            (ViewSite.Window as Implementation.StudioWindow)?.RaiseViewPartShown(viewPartReference.ViewPart);
        }

        private void Control_HidingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
        }

        private void Control_ViewPartHidden(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // The part is told before its site, and the view's command bars are updated after the
            // listeners.
            viewPartReference.ViewPart.OnHide();
            viewPartReference.ViewPart.ViewPartSite.OnHide();

            OnViewPartHidden(viewPartReference);
            ViewSite.CommandBars.Update(false);
        }

        private void Control_ActivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
        }

        private void Control_ViewPartActivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // The refresh put off for a lazy part that was out of view.
            if (viewPartReference.ViewPart is AbstractViewPart abstractViewPart && abstractViewPart.RefreshRequired)
            {
                RefreshViewPart(viewPartReference);
            }

            // OnViewPartActivated also sets up the site when the part has none yet.
            OnViewPartActivated(viewPartReference);
        }

        private void Control_DeactivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            // Only the part can refuse; its site is deactivated only when it goes ahead.
            cancel = !viewPartReference.ViewPart.OnDeactivate();
            if (!cancel)
            {
                viewPartReference.ViewPart.ViewPartSite.OnDeactivate();
            }
        }

        private void Control_ViewPartDeactivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // The part and its site were already deactivated in Control_DeactivatingViewPart.
            OnViewPartDeactivated(viewPartReference);
        }

        private void Control_RemovingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            // The same two checks as RemoveViewPart; cancel is set either way, so a previous
            // handler's value is overwritten.
            cancel = !CanRemove(viewPartReference) || !OnRemovingViewPart(viewPartReference);
        }

        private void Control_ViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // The same clean-up as RemoveViewPart, for removals the control starts itself.
            _viewPartsList.Remove(viewPartReference);
            DetachViewPartEvents(viewPartReference);
            _viewPartSites.Remove(viewPartReference);

            // No activation change is made here; the control reports that through its own events.
            OnViewPartRemoved(viewPartReference);
        }

        private void Control_ActiveViewPartChanged(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // Raised after OnViewPartActivated has recorded the part.
            OnActiveViewPartChanged(viewPartReference);
        }

        #endregion

        #region OnEvents

        protected virtual void OnViewPartAdded(IViewPartReference viewPartReference)
        {
            ViewPartAdded?.Invoke(this, viewPartReference);
        }

        protected virtual bool OnRemovingViewPart(IViewPartReference viewPartReference)
        {
            // Returning false cancels a removal from either RemoveViewPart or the control.
            return true;
        }

        protected virtual void OnViewPartRemoved(IViewPartReference viewPartReference)
        {
            ViewPartRemoved?.Invoke(this, viewPartReference);
        }

        protected virtual void OnViewPartInitialized(IViewPartReference viewPartReference)
        {
            ViewPartInitialized?.Invoke(this, viewPartReference);
        }

        protected virtual void OnViewPartActivated(IViewPartReference viewPartReference)
        {
            // The only place the active part is recorded.
            _activeViewPart = viewPartReference;
            // An activated part may have no site yet, such as one activated by the control before
            // it was shown, so it is set up before OnActivate.
            EnsureViewPartSite(viewPartReference);
            _activeViewPart.ViewPart.OnActivate();
            _activeViewPart.ViewPart.ViewPartSite.OnActivate();

            ViewPartActivated?.Invoke(this, viewPartReference);
        }

        protected virtual void OnViewPartDeactivated(IViewPartReference viewPartReference)
        {
            // Only raises the event; the part's own deactivation runs elsewhere.
            ViewPartDeactivated?.Invoke(this, viewPartReference);
        }

        protected virtual void OnActiveViewPartChanged(IViewPartReference viewPartReference)
        {
            // Another active part can change which parts are visible.
            UpdateViewPartCommandBarProviderVisibility();

            ActiveViewPartChanged?.Invoke(this, viewPartReference);
        }

        protected virtual void OnViewPartShown(IViewPartReference viewPartReference)
        {
            ViewPartShown?.Invoke(this, viewPartReference);
        }

        protected virtual void OnViewPartHidden(IViewPartReference viewPartReference)
        {
            ViewPartHidden?.Invoke(this, viewPartReference);
        }

        #endregion

        /// <summary>
        /// Created on first use and reused after that.
        /// </summary>
        private IViewWithPartsContentControl Control => _control ?? (_control = CreateControl());

        private static bool CanRemove(IViewPartReference viewPartReference)
        {
            // Parts not derived from AbstractViewPart can always be removed; the others decide
            // through OnRemove.
            return !(viewPartReference.ViewPart is AbstractViewPart abstractViewPart) || abstractViewPart.OnRemove();
        }

        private static void RefreshViewPart(IViewPartReference viewPartReference)
        {
            // Cleared before Refresh, so a refresh that sets it again is not lost.
            if (viewPartReference.ViewPart is AbstractViewPart abstractViewPart)
            {
                abstractViewPart.RefreshRequired = false;
            }
            // Refresh runs whether or not the flag was set.
            viewPartReference.ViewPart.Refresh();
        }

        private IViewPartReference GetViewPartToActivate(IViewPartReference viewPartBeingRemoved)
        {
            // The first initialized, visible part in the order the parts were added, else the
            // first other part.
            return _viewPartsList.FirstOrDefault(vp => vp != viewPartBeingRemoved && vp.IsInitialized && vp.ViewPart.IsVisible && vp.Available)
                ?? _viewPartsList.FirstOrDefault(vp => vp != viewPartBeingRemoved && vp.Available);
        }

        private void SetViewPartCommandBarVisibility(bool visible)
        {
            // When hiding, every initialized part's bars are hidden; when showing, only those of
            // parts whose site is visible are shown.
            foreach (var viewPartReference in ViewParts)
            {
                if (viewPartReference.IsInitialized)
                {
                    // Showing affects the parts whose site is visible, hiding every part.
                    if (!visible || viewPartReference.ViewPart.ViewPartSite.IsVisible)
                    {
                        viewPartReference.ViewPart.ViewPartSite.SetViewPartCommandBarVisibility(visible);
                    }
                }
            }

            foreach (var provider in _viewPartCommandBarProviders)
            {
                if (_sharedViewPartCommandBars.TryGetValue(provider, out var commandBars))
                {
                    // Hiding turns off every shared bar set; showing applies the same rule as
                    // UpdateViewPartCommandBarProviderVisibility.
                    commandBars.VisibleInParent = visible && ShouldShowViewPartCommandBarProvider(provider);
                }
            }
        }

        private bool ShouldShowViewPartCommandBarProvider(IViewPartCommandBarProvider provider)
        {
            // Example: a provider supporting only part P returns true only while P is initialized
            // and its site is visible.
            return ViewParts.Any(vpr => vpr.IsInitialized && vpr.ViewPart.ViewPartSite.IsVisible && provider.SupportsViewPart(vpr.ViewPart));
        }

        /// <summary>
        /// Runs in this order: get the instance, store the site, make the shared bars, call Init,
        /// mark the part initialized, add command bar extensions, then raise the event.
        /// </summary>
        internal void EnsureViewPartSite(IViewPartReference viewPartReference)
        {
            if (_viewPartSites.ContainsKey(viewPartReference))
            {
                return;
            }

            IViewPart viewPart;
            try
            {
                // Getting the instance can throw; the error is wrapped with the part's name.
                viewPart = viewPartReference.ViewPart;
            }
            catch (Exception e)
            {
                throw new StudioException(string.Format(CultureInfo.CurrentCulture, "Unexpected exception when getting view part instance of view part {0}", viewPartReference.Name), e);
            }

            // Stored before Init, so a part whose Init throws is not initialized again.
            IViewPartSite viewPartSite = new ViewPartSite(this, viewPartReference);
            _viewPartSites[viewPartReference] = viewPartSite;

            // Shared bars exist before the part's Init, so the part can use them.
            CreateSharedCommandBars();

            try
            {
                viewPart.Init(viewPartSite, GetViewPartSettings(viewPartReference));
            }
            catch (Exception e)
            {
                throw new StudioException(string.Format(CultureInfo.CurrentCulture, "Unexpected exception when initializing view part {0}", viewPartReference.Name), e);
            }

            // Only the ViewPartReference type is marked here; other reference types keep their own
            // IsInitialized.
            if (viewPartReference is ViewPartReference reference)
            {
                reference.Initialized = true;
            }

            // Skipped when no command bar registry resolves.
            StudioPluginManager.Resolve<ICommandBarRegistry>()?.AddViewPartCommandBarExtensions(ViewSite.Window, viewPart, this);
            OnViewPartInitialized(viewPartReference);
        }

        private ISettingsGroup GetViewPartSettings(IViewPartReference viewPartReference)
        {
            // The group joins the view id and the part id with "_": "V" and "P" give "V_P".
            return ViewSite.Window.UserSettingsService.UserSettings.GetSettingsGroup(Id + "_" + viewPartReference.Id);
        }

        private void CreateSharedCommandBars()
        {
            foreach (var provider in _viewPartCommandBarProviders)
            {
                if (!_sharedViewPartCommandBars.ContainsKey(provider))
                {
                    // Each set hangs under the view's command bars.
                    var commandBars = ViewSite.CommandBars.CreateSubCommandBars();
                    // Shared bars start hidden until a part they support is visible.
                    commandBars.VisibleInParent = false;
                    // Stored before they are filled, so a provider that comes back here does not
                    // get a second set.
                    _sharedViewPartCommandBars[provider] = commandBars;
                    provider.FillCommandBars(commandBars);
                }
            }
        }

        private void AttachViewPartEvents(IViewPartReference viewPartReference)
        {
            // All five change events share one handler, which forwards the reference to the
            // control.
            viewPartReference.DescriptionChanged += ViewPartReference_PropertyChanged;
            viewPartReference.NameChanged += ViewPartReference_PropertyChanged;
            viewPartReference.IconChanged += ViewPartReference_PropertyChanged;
            viewPartReference.ShortcutChanged += ViewPartReference_PropertyChanged;
            viewPartReference.AvailableChanged += ViewPartReference_PropertyChanged;
        }

        private void DetachViewPartEvents(IViewPartReference viewPartReference)
        {
            // The mirror of AttachViewPartEvents, so a removed reference no longer calls into this
            // view.
            viewPartReference.DescriptionChanged -= ViewPartReference_PropertyChanged;
            viewPartReference.NameChanged -= ViewPartReference_PropertyChanged;
            viewPartReference.IconChanged -= ViewPartReference_PropertyChanged;
            viewPartReference.ShortcutChanged -= ViewPartReference_PropertyChanged;
            viewPartReference.AvailableChanged -= ViewPartReference_PropertyChanged;
        }

        private void ViewPartReference_PropertyChanged(IViewPartReference viewPartReference)
        {
            // Changes made while suspended reach the control with the whole reload.
            if (_controlInitialized && !ControlUpdatesSuspended)
            {
                _control.UpdateViewPartProperties(viewPartReference);
            }
        }
    }
}
