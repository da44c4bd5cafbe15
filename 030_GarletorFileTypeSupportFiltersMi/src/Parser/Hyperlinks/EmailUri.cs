using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks
{
    /// <summary>
    /// A "mailto:" hyperlink target: the address and the subject its query gives, which are
    /// translated apart and put together again into the target.
    /// </summary>
    internal class EmailUri : IHyperlinkUri
    {
        private const string MailtoScheme = "mailto:";
        private const string SubjectParameter = "subject=";

        /// <summary>
        /// Takes either a whole "mailto:" target or a bare address.
        /// </summary>
        public EmailUri(string emailUri)
        {
            var text = emailUri ?? string.Empty;
            if (text.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(MailtoScheme.Length);
            }

            var queryStart = text.IndexOf('?');
            EmailAddress = queryStart < 0 ? text : text.Substring(0, queryStart);
            if (queryStart < 0)
            {
                return;
            }

            foreach (var parameter in text.Substring(queryStart + 1).Split('&'))
            {
                if (parameter.StartsWith(SubjectParameter, StringComparison.OrdinalIgnoreCase))
                {
                    Subject = parameter.Substring(SubjectParameter.Length);
                }
            }
        }

        public string EmailAddress { get; set; }

        /// <summary>
        /// The subject as written in the target (escaped), or null when it has none.
        /// </summary>
        public string Subject { get; set; }

        public string Uri => MailtoScheme + EmailAddress + (string.IsNullOrEmpty(Subject) ? string.Empty : "?" + SubjectParameter + Subject);

        public static bool TryParse(string uri, out EmailUri emailUri)
        {
            if (uri == null || !uri.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase))
            {
                emailUri = null;
                return false;
            }

            emailUri = new EmailUri(uri);
            return true;
        }

        public void AcceptVisitor(IHyperlinkUriVisitor visitor)
        {
            visitor.VisitEmailUri(this);
        }
    }
}
