// Stand-in for Aspose.PSD's FileFormat: the format of a loaded image.
namespace Aspose.PSD
{
    public enum FileFormat
    {
        Undefined,
        Psd
    }
}
