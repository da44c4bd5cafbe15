/*
 * Narrows the view condition to the active segment: the subscription to ActiveSegmentChanged
 * follows the active view, and each segment change refreshes the value, calls the hook and raises
 * ActiveSegmentChanged. It can also clear the active target segment while keeping its previous
 * translation origin.
 */
using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
	public class ActiveSegmentCondition : ActiveDocumentViewCondition, IActiveSegmentCondition
	{
		public ActiveSegmentCondition(IEditorService editorService) : base(editorService)
		{
		}

		/// <summary>
		/// Occurs when the active segment changes in the active view.
		/// </summary>
		public event EventHandler ActiveSegmentChanged;

		/// <summary>
		/// Also runs from the base constructor with a null old view, so a view already active then
		/// is subscribed too.
		/// </summary>
		protected override void OnActiveDocumentViewChanged(ISideBySideDocumentEditingView oldActiveDocumentView, ISideBySideDocumentEditingView newActiveDocumentView)
		{
			base.OnActiveDocumentViewChanged(oldActiveDocumentView, newActiveDocumentView);
			// Dropping the old view's handler stops a view that is no longer active from
			// refreshing this condition.
			if (oldActiveDocumentView != null)
			{
				oldActiveDocumentView.ActiveSegmentChanged -= activeDocumentView_ActiveSegmentChanged;
			}
			if (newActiveDocumentView != null)
			{
				newActiveDocumentView.ActiveSegmentChanged += activeDocumentView_ActiveSegmentChanged;
			}
			OnActiveSegmentChanged();
		}

		/// <summary>
		/// The active segment has changed.
		/// </summary>
		protected virtual void OnActiveSegmentChanged()
		{
		}

		void activeDocumentView_ActiveSegmentChanged(object sender, EventArgs e)
		{
			UpdateValue();
			OnActiveSegmentChanged();
			ActiveSegmentChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override bool GetValue()
		{
			// Short-circuiting keeps ActiveView from being dereferenced while null.
			return base.GetValue() && ActiveView != null && ActiveView.HasActiveSegment;
		}

		public void ClearActiveSegmentBeforeApplyingTranslation()
		{
			ClearActiveSegmentBeforeApplyingTranslation(ActiveView.ActiveTargetSegment, ActiveDocument);
		}

		internal void ClearActiveSegmentBeforeApplyingTranslation(ISegmentContainerNode activeTargetSegment, ITranslatableDocument activeDocument)
		{
			// Read before clearing so it can be set afterwards as OriginBeforeAdaptation.
			var origin = activeTargetSegment.Segment.Properties.TranslationOrigin;
			activeDocument.ClearTargetSegment(activeTargetSegment, true);
			// re-apply the previous origin as the origin before adaptation
			activeTargetSegment.Segment.Properties.TranslationOrigin.OriginBeforeAdaptation = origin;
		}
	}
}
