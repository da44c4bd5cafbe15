/*
 * Tells whether a late-bound Word range is a header or footer story by checking its StoryType
 * number.
 */
using System.Windows.Forms;
using DSOFramer;
using Microsoft.Win32;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
	    bool RangeStoryTypeIsHeaderOrFooter(dynamic range)
	    {
	      // Returns true only for StoryType 6 through 11 inclusive, so 5 or 12 gives false.
	      return (range.StoryType == 6 || range.StoryType == 7 || range.StoryType == 8 || range.StoryType == 9 || range.StoryType == 10 || range.StoryType == 11);
	    }
	}   
}
