// Stand-in for Aspose.Email's MsgSaveOptions: saves a message as an Outlook message (.msg).
namespace Aspose.Email
{
    public class MsgSaveOptions : SaveOptions
    {
        public MsgSaveOptions(MailMessageSaveType saveType)
        {
            SaveType = saveType;
        }

        public MailMessageSaveType SaveType { get; }
    }
}
