/*
 * Handles each kind of hyperlink address, external or email, through its own visit method.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks
{
    internal interface IHyperlinkUriVisitor
    {
        void VisitExternalUri(ExternalUri externalUri);
        void VisitEmailUri(EmailUri emailUri);
    }
}
