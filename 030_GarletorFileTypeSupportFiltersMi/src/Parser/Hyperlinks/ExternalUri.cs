namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks
{
    /// <summary>
    /// A hyperlink target other than an e-mail address: a web address, a file or a place.
    /// </summary>
    internal class ExternalUri : IHyperlinkUri
    {
        public ExternalUri(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }

        public void AcceptVisitor(IHyperlinkUriVisitor visitor)
        {
            visitor.VisitExternalUri(this);
        }
    }
}
