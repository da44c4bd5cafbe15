/*
 * Shows one view part per alignment session in a docking view and keeps each part's container
 * alive for exactly as long as the part stays open. AddAlignmentViewPart builds a new composition
 * root for each session, gets the part from it, and records the part's reference and root in two
 * maps keyed by the part. An activation requested before the control exists is held and applied in
 * OnInitControl. A part can leave through RemoveAlignmentViewPart or through the docking base
 * closing it. Both paths drop the reference and dispose the part's root, and Dispose releases
 * every root still held.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The alignment editor view: a view part for each open alignment session in its centre, with the go-to pane
	/// docked beside them. Each session's view part is made in the session's own container
	/// (<see cref="AlignmentEditorCompositionRoot"/>), which goes with the view part.
	/// </summary>
	internal class AlignmentEditorView : AbstractDockingView, IAlignmentEditorView
	{
		/// <summary>
		/// Maps each part to the reference handed to the docking base. Activate and Remove treat a
		/// part that is missing here as unknown and do nothing, and OnViewPartRemoved treats it as
		/// already handled.
		/// </summary>
		private readonly Dictionary<IAlignmentEditorViewPart, AlignmentEditorViewPartReference> _references =
			new Dictionary<IAlignmentEditorViewPart, AlignmentEditorViewPartReference>();
		/// <summary>
		/// Owns each part's container until the part is removed or the view is disposed. Entries
		/// leave only through DisposeCompositionRoot or Dispose.
		/// </summary>
		private readonly Dictionary<IAlignmentEditorViewPart, AlignmentEditorCompositionRoot> _compositionRoots =
			new Dictionary<IAlignmentEditorViewPart, AlignmentEditorCompositionRoot>();
		/// <summary>
		/// Stays null until the first AddAlignmentViewPart call. While it is null, the override
		/// handlers skip every service callback.
		/// </summary>
		private IAlignmentEditorService _service;
		/// <summary>
		/// Holds an activation that arrived before the control was created. Only the latest request
		/// is kept.
		/// </summary>
		private IViewPartReference _viewPartToActivate;
		private bool _isControlCreated;

		public AlignmentEditorView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
		}

		public override string Id => AlignmentEditorService.AlignmentEditorViewId;

		public override string Name => PluginResources.AlignmentEditorView_Name;

		public override string Description => PluginResources.AlignDocumentsAction_Description;

		public override Icon Icon => ImageResources.AlignmentIcon;

		public override string InsertAfter => "EditorView";

		public void AddAlignmentViewPart(IAlignmentSession session, IAlignmentEditorService service)
		{
			// Each call overwrites the service, so the view always reports to the service passed
			// in last.
			_service = service;
			AlignmentEditorCompositionRoot compositionRoot = new AlignmentEditorCompositionRoot();
			compositionRoot.RegisterDependencies(service, session);
			IAlignmentEditorViewPart viewPart = compositionRoot.GetAlignmentEditorViewPart();
			AlignmentEditorViewPartReference reference = new AlignmentEditorViewPartReference(viewPart);
			// Both maps are filled before AddViewPart, so any base callback raised during the add
			// can already find the part.
			_references[viewPart] = reference;
			_compositionRoots[viewPart] = compositionRoot;
			AddViewPart(reference);
		}

		/// <summary>
		/// Makes the session's view part the active one (once the view's control is there).
		/// </summary>
		public void ActivateAlignmentViewPart(IAlignmentEditorViewPart viewPart)
		{
			AlignmentEditorViewPartReference reference;
			// A part this view never added, or has already removed, is ignored.
			if (!_references.TryGetValue(viewPart, out reference))
			{
				return;
			}
			if (_isControlCreated)
			{
				ActiveViewPart = reference;
			}
			else
			{
				// Setting ActiveViewPart needs the control, so the request is deferred to
				// OnInitControl.
				_viewPartToActivate = reference;
			}
		}

		public void RemoveAlignmentViewPart(IAlignmentEditorViewPart viewPart)
		{
			AlignmentEditorViewPartReference reference;
			if (!_references.TryGetValue(viewPart, out reference))
			{
				return;
			}
			// The part is dropped from the map before RemoveViewPart. If the base then calls
			// OnViewPartRemoved, that method finds no key and returns early, so the service is not
			// notified and the root is not disposed twice.
			_references.Remove(viewPart);
			// This clears a pending activation so a removed part is never made active later.
			if (ReferenceEquals(_viewPartToActivate, reference))
			{
				_viewPartToActivate = null;
			}
			// The base is asked to remove the reference only while it still lists it.
			if (ViewParts.Contains(reference))
			{
				RemoveViewPart(reference);
			}
			DisposeCompositionRoot(viewPart);
		}

		protected override void OnInitControl()
		{
			base.OnInitControl();
			_isControlCreated = true;
			// Applies the activation deferred by ActivateAlignmentViewPart, clearing the field
			// first.
			if (_viewPartToActivate != null)
			{
				IViewPartReference reference = _viewPartToActivate;
				_viewPartToActivate = null;
				ActiveViewPart = reference;
			}
		}

		protected override bool OnRemovingViewPart(IViewPartReference viewPartReference)
		{
			// Removal is allowed for references of another kind and when no service is set.
			// Otherwise the service decides whether the part may close.
			return !(viewPartReference is AlignmentEditorViewPartReference) || _service == null || _service.OnRemovingViewPart(viewPartReference.ViewPart);
		}

		protected override void OnViewPartRemoved(IViewPartReference viewPartReference)
		{
			base.OnViewPartRemoved(viewPartReference);
			AlignmentEditorViewPartReference reference = viewPartReference as AlignmentEditorViewPartReference;
			// Skips other reference kinds and parts already taken out by RemoveAlignmentViewPart.
			if (reference == null || !_references.ContainsKey(reference.AlignmentEditorViewPart))
			{
				return;
			}
			_references.Remove(reference.AlignmentEditorViewPart);
			// The service hears of the removal only on this path, where the base closed the part
			// itself.
			_service?.OnViewPartRemoved(this, reference.ViewPart);
			DisposeCompositionRoot(reference.AlignmentEditorViewPart);
		}

		protected override void OnActiveViewPartChanged(IViewPartReference viewPartReference)
		{
			base.OnActiveViewPartChanged(viewPartReference);
			// Only alignment parts are reported to the service as the active part.
			if (viewPartReference is AlignmentEditorViewPartReference)
			{
				_service?.OnActiveViewPartChanged(this, viewPartReference.ViewPart);
			}
		}

		private void DisposeCompositionRoot(IAlignmentEditorViewPart viewPart)
		{
			AlignmentEditorCompositionRoot compositionRoot;
			// TryGetValue makes a second call for the same part do nothing, so a root is never
			// disposed twice.
			if (_compositionRoots.TryGetValue(viewPart, out compositionRoot))
			{
				_compositionRoots.Remove(viewPart);
				compositionRoot.Dispose();
			}
		}

		public override void Dispose()
		{
			// Iterates a copy of the roots, then clears the map before the base is disposed.
			foreach (AlignmentEditorCompositionRoot compositionRoot in _compositionRoots.Values.ToList())
			{
				compositionRoot.Dispose();
			}
			_compositionRoots.Clear();
			base.Dispose();
		}
	}
}
