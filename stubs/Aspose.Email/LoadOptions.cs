// Stand-in for Aspose.Email's LoadOptions: how a message file is read; the subclass names its format.
namespace Aspose.Email
{
    public abstract class LoadOptions
    {
    }
}
