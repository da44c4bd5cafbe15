// Stand-in for Aspose.Email's SaveOptions: how a message is saved; the subclass names the format.
namespace Aspose.Email
{
    public abstract class SaveOptions
    {
    }
}
