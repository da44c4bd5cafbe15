// Stand-in for Aspose.Email's EmlxLoadOptions: reads an Apple Mail message (.emlx).
namespace Aspose.Email
{
    public class EmlxLoadOptions : LoadOptions
    {
    }
}
