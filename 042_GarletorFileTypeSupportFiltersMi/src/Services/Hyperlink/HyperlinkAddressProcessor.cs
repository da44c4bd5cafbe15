using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// Tells what a hyperlink's address is: a mail address (with its subject), a place in the
    /// document, a file or a web site.
    /// </summary>
    internal class HyperlinkAddressProcessor
    {
        public virtual IHyperlinkUri Parse(string address)
        {
            return EmailUri.TryParse(address, out var emailUri) ? emailUri : new ExternalUri(address);
        }

        public virtual HyperlinkType GetHyperlinkType(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return HyperlinkType.None;
            }

            if (address.StartsWith("#", StringComparison.Ordinal))
            {
                return HyperlinkType.Bookmark;
            }

            if (EmailUri.TryParse(address, out _))
            {
                return HyperlinkType.EmailRecipient;
            }

            if (address.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || !address.Contains(":"))
            {
                return HyperlinkType.File;
            }

            return address.Contains("?") ? HyperlinkType.SiteSearch : HyperlinkType.Site;
        }

        /// <summary>
        /// Web and mail addresses have text to translate; places in the document and files keep
        /// theirs.
        /// </summary>
        public virtual bool IsTranslatable(string address)
        {
            var type = GetHyperlinkType(address);
            return type != HyperlinkType.None && type != HyperlinkType.Bookmark && type != HyperlinkType.File;
        }
    }
}
