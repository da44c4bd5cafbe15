// Stand-in for Aspose.Email's MailMessageSaveType: the file format a message is saved in.
namespace Aspose.Email
{
    public enum MailMessageSaveType
    {
        EmlFormat,
        EmlxFormat,
        OutlookMessageFormatUnicode
    }
}
