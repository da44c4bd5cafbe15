// Stand-in for Aspose.Email's MailAddress: a sender or recipient. A mailbox without a name shows its address.
namespace Aspose.Email
{
    public class MailAddress
    {
        public MailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = string.IsNullOrEmpty(displayName) ? address : displayName;
        }

        public string Address { get; }

        public string DisplayName { get; }
    }
}
