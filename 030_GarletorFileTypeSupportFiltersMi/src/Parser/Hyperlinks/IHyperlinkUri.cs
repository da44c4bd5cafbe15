/*
 * A hyperlink address that passes itself to a visitor, according to its kind.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks
{
    internal interface IHyperlinkUri
    {
        string Uri { get; }

        void AcceptVisitor(IHyperlinkUriVisitor visitor);
    }
};
