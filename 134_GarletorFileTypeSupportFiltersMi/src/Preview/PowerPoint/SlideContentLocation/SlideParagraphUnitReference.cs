using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
	/// <summary>
	/// Specifies where the ParagraphUnit appears in the slide.
	/// </summary>
    internal class SlideParagraphUnitReference : ParagraphUnitReference
	{
	    /// <summary>
	    /// Identifies the slide the paragraph sits on; held as an int, unlike the short master and
	    /// layout indexes.
	    /// </summary>
	    private readonly int _slideId;

	    /// <summary>
	    /// Gets the slide id.
	    /// </summary>
	    public int SlideId
	    {
	        get { return _slideId; }
	    }

	    /// <summary>
	    /// Initializes a new instance of the SlideParagraphUnitReference class.
	    /// </summary>
	    /// <param name="paragraphUnitId"> The paragraph unit id of the referenced ParagraphUnit.</param>
	    /// <param name="firstSegmentId"> If the referenced ParagraphUnit is splitted, the first SegmentId of the referenced ParagraphUnit, otherwise null.</param>
	    /// <param name="slideId"> The id of the slide.</param>
	    public SlideParagraphUnitReference(ParagraphUnitId paragraphUnitId, SegmentId? firstSegmentId, int slideId)
	        : base(paragraphUnitId, firstSegmentId, ParagraphUnitType.Slide)
	    {
	        // The type passed to the base is always Slide, so callers can switch on
	        // ParagraphUnitType instead of testing the class.
	        _slideId = slideId;
	    }
	}
}
