/*
 * Checks through late binding whether a range's StoryType is one of the consecutive values 6
 * through 11.
 */
using Aspose.Words;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		private bool RangeStoryTypeIsHeaderOrFooter(dynamic range)
		{
			// Each comparison binds at runtime, so a range without StoryType throws
			// RuntimeBinderException.
			return range.StoryType == 6 || range.StoryType == 7 || range.StoryType == 8 || range.StoryType == 9 || range.StoryType == 10 || range.StoryType == 11;
		}
	}
}
