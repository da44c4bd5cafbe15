/*
 * Preview task that, when run by the queue, moves a navigable preview to one segment.
 */
using System;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.Previews
{
	public class SegmentNavigationTask : IPreviewTask
	{
		private readonly INavigablePreview _preview;
		private readonly SegmentReference _segment;

		public SegmentNavigationTask(INavigablePreview preview, SegmentReference segment)
		{
			_preview = preview;
			_segment = segment;
		}

		public void Execute()
		{
			_preview.NavigateToSegment(_segment);
		}

		/// <summary>
		/// Checked by the queue after Execute to pick the failed or complete event; only this class
		/// or subclasses can set it.
		/// </summary>
		public Exception Exception { get; protected set; }
	}
}
