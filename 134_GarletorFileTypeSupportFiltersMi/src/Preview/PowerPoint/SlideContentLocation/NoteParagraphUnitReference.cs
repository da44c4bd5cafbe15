using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
	/// <summary>
	/// Specifies where the ParagraphUnit appears in the Note and to which Slide the Note belongs.
	/// </summary>
    internal class NoteParagraphUnitReference : ParagraphUnitReference
	{
	    /// <summary>
	    /// The slide that owns the notes, not a separate notes id, so slide and notes references
	    /// share the same key space.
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
	    /// Initializes a new instance of the NoteParagraphUnitReference class.
	    /// </summary>
	    /// <param name="paragraphUnitId"> The paragraph unit id of the referenced ParagraphUnit.</param>
	    /// <param name="firstSegmentId"> If the referenced ParagraphUnit is splitted, the first SegmentId of the referenced ParagraphUnit, otherwise null.</param>
	    /// <param name="slideId"> The id of the slide.</param>
	    public NoteParagraphUnitReference(ParagraphUnitId paragraphUnitId, SegmentId? firstSegmentId, int slideId)
	        : base(paragraphUnitId, firstSegmentId, ParagraphUnitType.Note)
	    {
	        // Same slide id shape as SlideParagraphUnitReference; only the Note type passed to the
	        // base tells the two apart.
	        _slideId = slideId;
	    }
	}
}
