/*
 * Writes an HTML preview of an email instead of a native file. While paragraph units pass through,
 * it keeps the subject text from the source or target side, depending on the content restriction.
 * At file completion it saves the message with HTML options, parses that HTML, puts a
 * From/To/CC/Subject header at the top of the body and writes it to the output path. The loaded
 * message is disposed whether or not saving succeeds.
 */
using System.IO;
using System.Linq;
using Aspose.Email;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.Email.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Email.Preview
{
    internal class PreviewEmailWriter : EmailWriter
    {
        private string Subject { get; set; }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The base writer processes the unit first; this override only records the subject
            // afterwards.
            base.ProcessParagraphUnit(paragraphUnit);

            var contextInfo = paragraphUnit.Properties.Contexts.Contexts.First();
            // When the source is read-only the preview shows source text, otherwise the target
            // text.
            var paragraph = GetContentRestriction() == Framework.NativeApi.ContentRestriction.SourceReadOnly
                ? paragraphUnit.Source
                : paragraphUnit.Target;
            var paragraphUnitText = ParagraphUnitTextCollector.Collect(paragraph);

            // Only a unit whose first context has type "Subject" sets the header subject; other
            // units leave it unchanged.
            if (contextInfo.ContextType == "Subject")
            {
                Subject = paragraphUnitText;
            }
        }

        public override void FileComplete()
        {
            try
            {
                //Signify to Aspose how to output HTML
                ReplaceInvisibleEscapedCharacters();
                using (var targetStream = new MemoryStream())
                {
                    // HTML save options replace the extension-based format, so the stream holds
                    // HTML rather than an EML or MSG file.
                    EmailMessage.SaveOptions = new HtmlSaveOptions { CheckBodyContentEncoding = true };
                    EmailMessage.SaveToStream(targetStream);

                    targetStream.Seek(0, SeekOrigin.Begin);

                    var htmlDocument = new HtmlDocument();
                    htmlDocument.Load(targetStream, System.Text.Encoding.UTF8);
                    TweakHtml(htmlDocument);
                    htmlDocument.Save(OutputFileProperties.OutputFilePath, System.Text.Encoding.UTF8);
                }
            }
            finally
            {
                DisposeEmailMessage();
            }
        }

        private void TweakHtml(HtmlDocument htmlDocument)
        {
            // The header becomes the first child of the body element under the root html node.
            var htmlNode = htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");
            var headerNode = CreateHeaderForTextBody();
            htmlNode.PrependChild(headerNode);
        }

        private HtmlNode CreateHeaderForTextBody()
        {
            var htmlNodeContent = new System.Text.StringBuilder();
            htmlNodeContent.Append("<div class=\"garletor_email_container\">");
            htmlNodeContent.Append(CreateHeaderContent());
            htmlNodeContent.Append("</div>");
            return HtmlNode.CreateNode(htmlNodeContent.ToString());
        }

        private string CreateHeaderContent()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(CreateHeaderRowEntry("From:", EmailMessage.From));
            builder.Append(CreateHeaderRowEntry("To:", EmailMessage.To));
            builder.Append(CreateHeaderRowEntry("CC:", EmailMessage.Cc));
            builder.Append(CreateHeaderRowEntry("Subject:", Subject));
            return builder.ToString();
        }
        
        private string CreateHeaderRowEntry(string nameColumn, string valueColumn)
        {
            // Empty or missing values produce no row, so an email without CC shows no CC line.
            if (string.IsNullOrEmpty(valueColumn))
                return "";

            var builder = new System.Text.StringBuilder();
            builder.Append("<div class=\"garletor_email_row\">");
            builder.Append("<div class=\"garletor_email_col name\">" + nameColumn + "</div>");
            // Only the value is HTML-encoded, e.g. "A & B" becomes "A &amp; B"; the labels are
            // fixed literals.
            builder.Append("<div class=\"garletor_email_col value\">" + System.Net.WebUtility.HtmlEncode(valueColumn) + "</div>");
            builder.Append("</div>");
            return builder.ToString();
        }

        private void ReplaceInvisibleEscapedCharacters()
        {
            // Escaped zero-width space, non-joiner and joiner entities become literal characters
            // before saving, e.g. "&zwnj;" becomes U+200C.
            EmailMessage.Body = EmailMessage.Body?
                .Replace("&#8203;", "\u200b")
                .Replace("&#8204;", "\u200c")
                .Replace("&zwnj;", "\u200c")
                .Replace("&#8205;", "\u200d")
                .Replace("&zwj;", "\u200d");
        }
    }
}
