using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
	/// <summary>
	/// Specifies where in the slide (master) the language paragraph appears.
	/// </summary>
	internal class SlideMasterParagraphUnitReference : ParagraphUnitReference
	{
	    /// <summary>
	    /// A position in the presentation's masters held as a short, so it must stay within short
	    /// range; no bounds check is made here.
	    /// </summary>
	    private readonly short _slideMasterIndex;

	    /// <summary>
	    /// Gets the slide master index.
	    /// </summary>
	    public short SlideMasterIndex
	    {
	        get { return _slideMasterIndex; }
	    }

	    /// <summary>
	    /// Initializes a new instance of the SlideMasterParagraphUnitReference class.
	    /// </summary>
	    /// <param name="paragraphUnitId"> The paragraph unit id of the referenced language paragraph.</param>
	    /// <param name="firstSegmentId"> If the referenced language paragraph is splitted, the first SegmentId of the referenced language paragraph otherwise null.</param>
	    /// <param name="slideMasterIndex"> The slide master index.</param>
	    public SlideMasterParagraphUnitReference(ParagraphUnitId paragraphUnitId, SegmentId? firstSegmentId, short slideMasterIndex)
	        : base(paragraphUnitId, firstSegmentId, ParagraphUnitType.SlideMaster)
	    {
	        // Carries only the master index, with no slide id, because master content is not tied
	        // to one slide.
	        _slideMasterIndex = slideMasterIndex;
	    }
	}
}
