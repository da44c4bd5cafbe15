// Stand-in for Aspose.Slides' SaveFormat: the formats a presentation is saved in.
namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pptx,
        Ppsx,
        Potx,
        Ppt,
        Pps,
        Pot,
        Html
    }
}
