using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
	    private bool CurrentRangeHaveShapeRanges(dynamic range)
	    {
		    return range.ShapeRange.Count > 0;
	    }

	    private bool CurrentRangeHaveFootnotesRanges(dynamic range)
	    {
		    // The story-type check runs first, so Footnotes is read only when the story type is
		    // not 4, 5 or 7.
		    return this.RangeStoryIsAbleToHaveFootnotes(range) && range.Footnotes.Count > 0;
	    }

	    /// <summary>
	    /// Members resolve at run time through dynamic, so a range lacking them fails only when
	    /// called.
	    /// </summary>
	    private bool RangeStoryIsAbleToHaveFootnotes(dynamic range)
	    {
		    return range.StoryType != 4 && range.StoryType != 5 && range.StoryType != 7;
	    }
    }
}
