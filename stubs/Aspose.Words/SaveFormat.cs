// Stand-in for Aspose.Words' SaveFormat: the formats the filters save documents in.
namespace Aspose.Words
{
    public enum SaveFormat
    {
        Doc,
        Dot,
        Docx,
        Dotx,
        Rtf,
        Html
    }
}
