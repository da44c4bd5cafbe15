using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
	/// <summary>
	/// Contains the first SegmentId and ParagraphUnitId of a ParagraphUnit.
	/// Specifies where the ParagraphUnit appears in the slide (master).
	/// </summary>
	internal class ParagraphUnitReference
	{
	    /// <summary>
	    /// The id, first segment id and type are set once in the constructor and never change
	    /// afterwards, so a reference can be shared between lookups.
	    /// </summary>
	    private readonly ParagraphUnitId _paragraphUnitId;
	    /// <summary>
	    /// Null when the paragraph unit is not split; callers must then fall back to the paragraph
	    /// unit id alone to find the paragraph.
	    /// </summary>
	    private readonly SegmentId? _firstSegmentId;
	    /// <summary>
	    /// Always fixed by the derived class's constructor, so it matches the concrete type: Slide,
	    /// Note, SlideMaster or SlideLayout.
	    /// </summary>
	    private readonly ParagraphUnitType _paragraphUnitType;

	    /// <summary>
	    /// Gets the language paragraph id.
	    /// </summary>
	    public ParagraphUnitId ParagraphUnitId
	    {
	        get { return _paragraphUnitId; }
	    }

	    /// <summary>
	    /// Gets the first segment id.
	    /// </summary>
	    public SegmentId? FirstSegmentId
	    {
	        get { return _firstSegmentId; }
	    }

	    /// <summary>
	    /// Gets the paragraph unit type.
	    /// </summary>
	    public ParagraphUnitType ParagraphUnitType
	    {
	        get { return _paragraphUnitType; }
	    }

	    /// <summary>
	    /// Initializes a new instance of the ParagraphUnitReference class.
	    /// </summary>
	    /// <param name="paragraphUnitId"> The paragraph unit id of the referenced ParagraphUnit.</param>
	    /// <param name="firstSegmentId"> If the referenced ParagraphUnit is splitted, the first SegmentId of the referenced ParagraphUnit, otherwise null.</param>
	    /// <param name="paragraphUnitType"> The type of the paragraph.</param>
	    public ParagraphUnitReference(ParagraphUnitId paragraphUnitId, SegmentId? firstSegmentId, ParagraphUnitType paragraphUnitType)
	    {
	        _paragraphUnitId = paragraphUnitId;
	        _firstSegmentId = firstSegmentId;
	        _paragraphUnitType = paragraphUnitType;
	    }
	}
}
