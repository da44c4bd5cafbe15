using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
	/// <summary>
	/// Specifies where the language paragraph appears in the slide layout and to which slide (master) the slide layout belongs.
	/// </summary>
	internal class SlideLayoutParagraphUnitReference : ParagraphUnitReference
	{
	    /// <summary>
	    /// The master that owns the layout; together with the layout index it names a single
	    /// layout.
	    /// </summary>
	    private readonly short _slideMasterIndex;
	    /// <summary>
	    /// Counted within its master, not across the presentation, so the same value under two
	    /// masters names two different layouts.
	    /// </summary>
	    private readonly short _slideLayoutIndexInMaster;

	    /// <summary>
	    /// Gets the slide master index.
	    /// </summary>
	    public short SlideMasterIndex
	    {
	        get { return _slideMasterIndex; }
	    }

	    /// <summary>
	    /// Gets the slide layout index in master.
	    /// </summary>
	    /// <value>
	    /// The slide layout index in master.
	    /// </value>
	    public short SlideLayoutIndexInMaster
	    {
	        get { return _slideLayoutIndexInMaster; }
	    }

	    /// <summary>
	    /// Initializes a new instance of the SlideLayoutParagraphUnitReference class.
	    /// </summary>
	    /// <param name="paragraphUnitId"> The paragraph unit id of the referenced language paragraph.</param>
	    /// <param name="firstSegmentId"> If the referenced language paragraph is splitted, the first SegmentId of the referenced language paragraph, otherwise null.</param>
	    /// <param name="slideMasterIndex"> The slide master index.</param>
	    /// <param name="slideLayoutIndexInMaster"> The slide layout index in master.</param>
	    public SlideLayoutParagraphUnitReference(ParagraphUnitId paragraphUnitId, SegmentId? firstSegmentId, short slideMasterIndex, short slideLayoutIndexInMaster)
	        : base(paragraphUnitId, firstSegmentId, ParagraphUnitType.SlideLayout)
	    {
	        // Both indexes are needed: a layout index alone is ambiguous once the presentation has
	        // more than one master.
	        _slideMasterIndex = slideMasterIndex;
	        _slideLayoutIndexInMaster = slideLayoutIndexInMaster;
	    }
	}
}
