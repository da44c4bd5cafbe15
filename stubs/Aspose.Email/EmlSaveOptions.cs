// Stand-in for Aspose.Email's EmlSaveOptions: saves a message as MIME (.eml) or Apple Mail (.emlx).
namespace Aspose.Email
{
    public class EmlSaveOptions : SaveOptions
    {
        public EmlSaveOptions(MailMessageSaveType saveType)
        {
            SaveType = saveType;
        }

        public MailMessageSaveType SaveType { get; }
    }
}
