using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// A message's details that let the user edit the target segment the message is about: the segment edited, and
	/// whether it was, so that the messages view's Change puts the edit into the document.
	/// </summary>
	public interface ISegmentChangedAware
	{
		event EventHandler SegmentChanged;

		bool HasSegmentChanged { get; }

		ParagraphUnitId? TargetParagraphId { get; }

		SegmentId? TargetSegmentId { get; }

		/// <summary>
		/// The target segment as edited.
		/// </summary>
		IAbstractMarkupData EditedSegment { get; }

		/// <summary>
		/// Gives the segment back its content in the document.
		/// </summary>
		void ResetSegment();
	}
}
