// Stand-in for Aspose.Email's AttachmentCollection: the files attached to a message.
using System.Collections.Generic;

namespace Aspose.Email
{
    public class AttachmentCollection : List<Attachment>
    {
    }
}
