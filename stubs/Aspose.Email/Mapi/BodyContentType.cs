// Stand-in for Aspose.Email's BodyContentType: whether a message's body is plain text, HTML or rich text.
namespace Aspose.Email.Mapi
{
    public enum BodyContentType
    {
        PlainText,
        Html,
        Rtf
    }
}
