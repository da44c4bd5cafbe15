/*
 * Routes view parts between two docking content controls: one for parts that the view's layout
 * info places in the document area, and one for every other docked area, which is shown as an
 * explorer bar. Init casts the view to AbstractDockingViewEx and builds a map from each part
 * reference to its control. Most per-part calls then look the part up in that map and forward to
 * that control, so a part must be added through Init or NotifyViewPartAdded before any other call
 * about it. The constructor subscribes to both controls' events and re-raises them from this
 * object, so listeners see one event stream. Settings, state and reload calls go to both controls.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class DockingViewContentControlEx : IDockingViewContentControlEx
	{
		/// <summary>
		/// Hosts every part whose layout area is anything other than the document area; it is
		/// created for the left docked area.
		/// </summary>
		private DockingViewContentControl _explorerBarControl;
		/// <summary>
		/// Hosts parts docked in the document area. It also supplies the Settings getter's value
		/// and the control returned by Create.
		/// </summary>
		private DockingViewContentControl _contentControl;
		private AbstractDockingViewEx _view;
		/// <summary>
		/// Maps each known part to the control that hosts it. It is null until Init runs, so a
		/// per-part call before Init throws NullReferenceException.
		/// </summary>
		private Dictionary<IViewPartReference, DockingViewContentControl> _viewPartMap;

		public DockingViewContentControlEx()
		{
			_explorerBarControl = new DockingViewContentControl(DockedArea.Left);
			_contentControl = new DockingViewContentControl(DockedArea.Document);

			// Both controls feed the same handlers, so a subscriber can tell which control raised
			// an event only from the part passed with it.
			AttachEvents(_explorerBarControl);
			AttachEvents(_contentControl);
		}

		public Control CreateExplorerBarControl()
		{
			return _explorerBarControl.Create();
		}

		public IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
		{
			return GetDockingViewContentControl(viewPartReference).CreateViewPartToolBarManager(viewPartReference);
		}

		/// <summary>
		/// The getter reads only the content control's group, while the setter gives the same group
		/// to both controls.
		/// </summary>
		public ISettingsGroup Settings
		{
			get
			{
				return _contentControl.Settings;
			}
			set
			{
				_contentControl.Settings = value;
				_explorerBarControl.Settings = value;
			}
		}

		public void SaveState()
		{
			_explorerBarControl.SaveState();
			_contentControl.SaveState();
		}

		/// <summary>
		/// The explorer bar's load result is discarded; only the content control's result reaches
		/// the caller.
		/// </summary>
		public bool LoadState()
		{
			_explorerBarControl.LoadState();
			return _contentControl.LoadState();
		}

		public void UnpinAll()
		{
			_contentControl.UnpinAll(); // explorerbar not relevant here
		}

		#region Events
		public event ViewPartStateEventHandler ShowingViewPart;
		public event ViewPartStateEventHandler ViewPartShown;
		public event ViewPartStateEventHandler HidingViewPart;
		public event ViewPartStateEventHandler ViewPartHidden;
		public event ViewPartStateEventHandler ActivatingViewPart;
		public event ViewPartStateEventHandler ViewPartActivated;
		public event ViewPartStateCancelEventHandler DeactivatingViewPart;
		public event ViewPartStateEventHandler ViewPartDeactivated;
		public event ViewPartStateCancelEventHandler RemovingViewPart;
		public event ViewPartStateEventHandler ViewPartRemoved;
		public event ViewPartStateEventHandler ActiveViewPartChanged;
		#endregion

		/// <summary>
		/// Init replaces the map with a new one, so a second Init drops entries added earlier. The
		/// cast throws InvalidCastException for any view that is not an AbstractDockingViewEx.
		/// Every part is routed before either control is initialised, and the content control is
		/// initialised first.
		/// </summary>
		public void Init(IViewWithParts view)
		{
			_view = (AbstractDockingViewEx) view;
			_viewPartMap = new Dictionary<IViewPartReference, DockingViewContentControl>();

			// we'll be adding the view parts to the 2 different controls
			ReadOnlyCollection<IViewPartReference> ViewParts = view.ViewParts;
			foreach (IViewPartReference viewPartReference in ViewParts)
			{
				AddViewPart(viewPartReference);
			}

			_contentControl.Init(view);
			_explorerBarControl.Init(view);
		}

		public void SetActiveViewPart(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).SetActiveViewPart(viewPartReference);
		}

		public void InitializeViewPart(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).InitializeViewPart(viewPartReference);
		}

		public void UpdateViewPartProperties(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).UpdateViewPartProperties(viewPartReference);
		}

		public void ShowViewPart(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).ShowViewPart(viewPartReference);
		}

		/// <summary>
		/// The control is chosen from the part to show only. The protected pane is passed through
		/// unchanged even if the map places it in the other control.
		/// </summary>
		public bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference controlPaneThatCannotBeHidden)
		{
			return GetDockingViewContentControl(viewPartToShow).CanShowViewPartWithoutHidingAnotherViewPart(viewPartToShow, controlPaneThatCannotBeHidden);
		}

		public void FlashViewPart(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).FlashViewPart(viewPartReference);
		}

		public void HideViewPart(IViewPartReference viewPartReference)
		{
			GetDockingViewContentControl(viewPartReference).HideViewPart(viewPartReference);
		}

		public void ReloadViewParts()
		{
			_contentControl.ReloadViewParts();
			_explorerBarControl.ReloadViewParts();
		}

		/// <summary>
		/// Returns only the document-area control; the explorer bar's control comes from
		/// CreateExplorerBarControl.
		/// </summary>
		public Control Create()
		{
			return _contentControl.Create();
		}

		public void NotifyViewPartAdded(IViewPartReference viewPartReference)
		{
			// AddViewPart records the part and returns its control, which is then told about the
			// part. Adding a part that is already known re-reads its layout and overwrites its
			// entry, so the part can move to the other control.
			AddViewPart(viewPartReference).NotifyViewPartAdded(viewPartReference);
		}

		public void NotifyViewPartRemoved(IViewPartReference viewPartReference)
		{
			// The control is notified while the part is still in the map; removing the entry first
			// would make this lookup throw KeyNotFoundException.
			GetDockingViewContentControl(viewPartReference).NotifyViewPartRemoved(viewPartReference);
			RemoveViewPart(viewPartReference);
		}

		public bool IsInView(IViewPartReference viewPartReference)
		{
			return GetDockingViewContentControl(viewPartReference).IsInView(viewPartReference);
		}

		public bool IsVisible(IViewPartReference viewPartReference)
		{
			return GetDockingViewContentControl(viewPartReference).IsVisible(viewPartReference);
		}

		#region private methods
		/// <summary>
		/// A part whose layout says DockedArea.Document goes to the content control; every other
		/// area, for example Left, goes to the explorer bar. Assigning through the indexer makes a
		/// repeated add replace the entry instead of throwing.
		/// </summary>
		private DockingViewContentControl AddViewPart(IViewPartReference viewPartReference)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPartReference);
			if (layoutInfo.DockedArea == DockedArea.Document)
			{
				_viewPartMap[viewPartReference] = _contentControl;
			}
			else
			{
				_viewPartMap[viewPartReference] = _explorerBarControl;
			}

			return _viewPartMap[viewPartReference];
		}

		private void RemoveViewPart(IViewPartReference viewPartReference)
		{
			_viewPartMap.Remove(viewPartReference);
		}

		/// <summary>
		/// Throws KeyNotFoundException for a part that was never added or has already been removed.
		/// </summary>
		private DockingViewContentControl GetDockingViewContentControl(IViewPartReference viewPartReference)
		{
			return _viewPartMap[viewPartReference];
		}

		private void AttachEvents(IDockingViewContentControl c)
		{
			c.ActivatingViewPart += new ViewPartStateEventHandler(OnActivatingViewPart);
			c.ActiveViewPartChanged += new ViewPartStateEventHandler(OnActiveViewPartChanged);
			c.DeactivatingViewPart += new ViewPartStateCancelEventHandler(OnDeactivatingViewPart);
			c.HidingViewPart += new ViewPartStateEventHandler(OnHidingViewPart);
			c.RemovingViewPart += new ViewPartStateCancelEventHandler(OnRemovingViewPart);
			c.ShowingViewPart += new ViewPartStateEventHandler(OnShowingViewPart);
			c.ViewPartActivated += new ViewPartStateEventHandler(OnViewPartActivated);
			c.ViewPartDeactivated += new ViewPartStateEventHandler(OnViewPartDeactivated);
			c.ViewPartHidden += new ViewPartStateEventHandler(OnViewPartHidden);
			c.ViewPartRemoved += new ViewPartStateEventHandler(OnViewPartRemoved);
			c.ViewPartShown += new ViewPartStateEventHandler(OnViewPartShown);
		}

		/// <summary>
		/// Mirrors AttachEvents. Removing a newly built delegate works because delegate equality
		/// compares the target and the method, not the instance.
		/// </summary>
		private void DetachEvents(IDockingViewContentControl c)
		{
			c.ActivatingViewPart -= new ViewPartStateEventHandler(OnActivatingViewPart);
			c.ActiveViewPartChanged -= new ViewPartStateEventHandler(OnActiveViewPartChanged);
			c.DeactivatingViewPart -= new ViewPartStateCancelEventHandler(OnDeactivatingViewPart);
			c.HidingViewPart -= new ViewPartStateEventHandler(OnHidingViewPart);
			c.RemovingViewPart -= new ViewPartStateCancelEventHandler(OnRemovingViewPart);
			c.ShowingViewPart -= new ViewPartStateEventHandler(OnShowingViewPart);
			c.ViewPartActivated -= new ViewPartStateEventHandler(OnViewPartActivated);
			c.ViewPartDeactivated -= new ViewPartStateEventHandler(OnViewPartDeactivated);
			c.ViewPartHidden -= new ViewPartStateEventHandler(OnViewPartHidden);
			c.ViewPartRemoved -= new ViewPartStateEventHandler(OnViewPartRemoved);
			c.ViewPartShown -= new ViewPartStateEventHandler(OnViewPartShown);
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Each handler re-raises the inner control's event with unchanged arguments; the null
		/// check skips raising when nobody has subscribed.
		/// </summary>
		private void OnShowingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ShowingViewPart != null)
			{
				ShowingViewPart(view, viewPartReference);
			}
		}

		private void OnViewPartShown(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ViewPartShown != null)
			{
				ViewPartShown(view, viewPartReference);
			}
		}

		private void OnHidingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (HidingViewPart != null)
			{
				HidingViewPart(view, viewPartReference);
			}
		}

		private void OnViewPartHidden(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ViewPartHidden != null)
			{
				ViewPartHidden(view, viewPartReference);
			}
		}

		private void OnActivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ActivatingViewPart != null)
			{
				ActivatingViewPart(view, viewPartReference);
			}
		}

		private void OnViewPartActivated(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ViewPartActivated != null)
			{
				ViewPartActivated(view, viewPartReference);
			}
		}

		/// <summary>
		/// cancel is passed by reference, so a subscriber to this object's event can veto the
		/// deactivation that the inner control reports.
		/// </summary>
		private void OnDeactivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
		{
			if (DeactivatingViewPart != null)
			{
				DeactivatingViewPart(view, viewPartReference, ref cancel);
			}
		}

		private void OnViewPartDeactivated(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ViewPartDeactivated != null)
			{
				ViewPartDeactivated(view, viewPartReference);
			}
		}

		/// <summary>
		/// As with deactivation, a subscriber sets cancel to stop the removal, and the inner
		/// control reads the value after this returns.
		/// </summary>
		private void OnRemovingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
		{
			if (RemovingViewPart != null)
			{
				RemovingViewPart(view, viewPartReference, ref cancel);
			}
		}

		private void OnViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ViewPartRemoved != null)
			{
				ViewPartRemoved(view, viewPartReference);
			}
		}

		private void OnActiveViewPartChanged(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (ActiveViewPartChanged != null)
			{
				ActiveViewPartChanged(view, viewPartReference);
			}
		}
		#endregion
	}
}
