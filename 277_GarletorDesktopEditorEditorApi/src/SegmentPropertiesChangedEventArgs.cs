/*
 * Holds a paragraph unit identifier together with the segment pair properties as they were before
 * a change and as they are after it. All three values come from the only constructor and can be
 * replaced through the setters.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class SegmentPropertiesChangedEventArgs : EventArgs
	{
		private Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId _paragraphUnitId;
		private Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties _newProperties;
		private Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties _oldProperties;

        /// <summary>
        /// The argument order is identifier, then new, then old. Swapping the last two silently
        /// swaps NewProperties and OldProperties, because both have the same type.
        /// </summary>
        public SegmentPropertiesChangedEventArgs(Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId paragraphId, Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties newProperties, Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties oldProperties)
		{
			_paragraphUnitId = paragraphId;
			_newProperties = newProperties;
			_oldProperties = oldProperties;
		}
		
        /// <summary>
        /// Identifies the paragraph unit the changed segment pair belongs to, so handlers can
        /// locate it without searching.
        /// </summary>
        public Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId ParagraphUnitId
		{
			get { return _paragraphUnitId; }
			set { _paragraphUnitId = value; }
		}

		public Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties NewProperties
        {
			get { return _newProperties; }
			set { _newProperties = value; }
		}

		public Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties OldProperties
		{
			get { return _oldProperties; }
			set { _oldProperties = value; }
		}
	}
}
