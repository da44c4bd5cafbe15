/*
 * Holds the current slide layout's identifier and file path as two settable strings.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    class SlideLayoutContext
    {
        public string CurrentSlideLayoutId { get; set; }

        public string CurrentSlideLayoutFilePath { get; set; }
    }
}
