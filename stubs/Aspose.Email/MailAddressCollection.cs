// Stand-in for Aspose.Email's MailAddressCollection: the recipients of one kind (To, CC).
using System.Collections.Generic;

namespace Aspose.Email
{
    public class MailAddressCollection : List<MailAddress>
    {
    }
}
