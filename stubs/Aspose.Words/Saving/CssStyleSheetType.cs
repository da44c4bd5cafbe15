// Stand-in for Aspose.Words' CssStyleSheetType: where the styles of saved HTML go.
namespace Aspose.Words.Saving
{
    public enum CssStyleSheetType
    {
        Inline,
        Embedded,
        External
    }
}
