/*
 * Lower-case names for document part kinds: footer, header, numbering, main document and
 * relationship.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class DocumentTypeConstants
    {
        public const string Footer = "footer";
        public const string Header = "header";
        public const string Numbering = "numbering";
        public const string Document = "document";
        public const string Relationship = "relationship";
    }
}
