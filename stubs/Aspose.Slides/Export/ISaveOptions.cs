// Stand-in for Aspose.Slides' ISaveOptions: options handed to Presentation.Save.
namespace Aspose.Slides.Export
{
    public interface ISaveOptions
    {
    }
}
