// Stand-in for Aspose.Email's MsgLoadOptions: reads an Outlook message or template (.msg/.oft).
namespace Aspose.Email
{
    public class MsgLoadOptions : LoadOptions
    {
    }
}
