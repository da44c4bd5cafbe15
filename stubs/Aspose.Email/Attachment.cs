// Stand-in for Aspose.Email's Attachment: a file attached to a message, kept as its name and bytes.
namespace Aspose.Email
{
    public class Attachment
    {
        internal Attachment(string name, byte[] content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }

        internal byte[] Content { get; }
    }
}
