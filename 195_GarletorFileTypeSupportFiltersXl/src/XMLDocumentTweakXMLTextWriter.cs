using System;
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff
{
    public class XMLDocumentTweakXMLTextWriter : XmlTextWriter
    {
        public XMLDocumentTweakXMLTextWriter(TextWriter output) : base(output)
        {
        }
        public XMLDocumentTweakXMLTextWriter(String filename, System.Text.Encoding encoding) : base(filename, encoding)
        {
        }
        public XMLDocumentTweakXMLTextWriter(Stream stream, System.Text.Encoding encoding) : base(stream, encoding)
        {
        }
        
        public override void WriteString(String text) 
        {
            // CDATA markers are handled first; only when none are present does the text go to
            // comment handling directly, otherwise comment handling happens piece by piece inside
            // the CDATA pass.
            var bContentHasCData = CheckContentHasCDataAndProcessContent(text);

            if (!bContentHasCData)
                CheckContentHasCommentAndProcess(text);
        }

        public override void WriteCData(String text) 
        {
            var processedtText = text;
            // Markers are stripped only when the text both starts and ends with them; any other
            // text is written as CDATA unchanged.
            if (processedtText.StartsWith("XLIFFCDATABEGIN", StringComparison.Ordinal) && processedtText.EndsWith("XLIFFCDATAEND", StringComparison.Ordinal))
            {
                processedtText = processedtText.Substring("XLIFFCDATABEGIN".Length, processedtText.Length - "XLIFFCDATABEGIN".Length - "XLIFFCDATAEND".Length);
            }
            base.WriteCData(processedtText);
        }

        public override void WriteComment(String text) 
        {
            var processedText = text;
            if (processedText.StartsWith("XLIFFCOMMENTBEGIN", StringComparison.Ordinal) && processedText.EndsWith("XLIFFCOMMENTEND", StringComparison.Ordinal))
            {
                processedText = processedText.Substring("XLIFFCOMMENTBEGIN".Length, processedText.Length - "XLIFFCOMMENTBEGIN".Length - "XLIFFCOMMENTEND".Length);
            }

            base.WriteComment(processedText);
        }

        // handle content embedded in CDATA
        private bool CheckContentHasCDataAndProcessContent(string text)
        {
            var containsText = text;
            // Both markers must appear somewhere for the split to run; text with only one of them
            // is passed on whole.
            if (!containsText.Contains("XLIFFCDATABEGIN") || !containsText.Contains("XLIFFCDATAEND"))
                return false;

            // loop incase multiple CDATA
            do
            {
                // Each pass writes one marked CDATA block plus any text before it, and returns the
                // remainder; the loop stops when the remainder is empty.
                containsText = ProcessCDataContent(containsText);
            }
            while (!String.IsNullOrEmpty(containsText));

            return true;
        }

        private string ProcessCDataContent(String text)
        {
            var containsText = text;         
            var beginPos = containsText.IndexOf("XLIFFCDATABEGIN", StringComparison.Ordinal);
            if (beginPos < 0)
            {
                // Text after the last CDATA block still goes through comment handling, so comment
                // markers outside CDATA markers are honoured.
                CheckContentHasCommentAndProcess(containsText);
                return "";
            }

            // write part of text if theres anything before begin token 
            if (beginPos > 0)
            {
                var textBeforeBegin = containsText.Substring(0, beginPos);  // text before begin token
                // Text ahead of a CDATA begin token may itself hold comment markers, so it goes
                // through comment handling rather than straight to base.WriteString.
                CheckContentHasCommentAndProcess(textBeforeBegin);
                containsText = containsText.Substring(textBeforeBegin.Length);
            }

            var endPos = containsText.IndexOf("XLIFFCDATAEND", StringComparison.Ordinal);
            // The end token is searched only after the text before the begin token was cut off, so
            // endPos counts from the begin token. Example: "BEGINabcEND" style input gives a CDATA
            // slice from index 0 through the end token, and WriteCData strips both tokens again.
            var cdataText = containsText.Substring(0, endPos + "XLIFFCDATAEND".Length); // cdata text must include tokens

            // output just the text we need
            WriteCData(cdataText);

            // return the rest of the text for processing next
            if (containsText.Length > cdataText.Length)
                return containsText.Substring(cdataText.Length); 
                // any more text? - return for processing for next CDATA tag that might be there
            else
                return ""; // no more text
        }

        // handle content embedded in COMMENT
        private void CheckContentHasCommentAndProcess(string text)
        {
            var containsText = text;
            if (!containsText.Contains("XLIFFCOMMENTBEGIN") || !containsText.Contains("XLIFFCOMMENTEND"))
            {
                // Calls the base method directly, since calling the override here would re-enter
                // marker handling.
                base.WriteString(containsText);
                return;
            }
            // loop incase multiple comments
            while (!String.IsNullOrEmpty(containsText))
            {
                containsText = ProcessCommentContent(containsText);
            }
          
        }

        private string ProcessCommentContent(String text)
        {
            var containsText = text;
            var beginPos = containsText.IndexOf("XLIFFCOMMENTBEGIN", StringComparison.Ordinal);
            if (beginPos < 0)
            {
                base.WriteString(containsText);
                return "";
            }

            // write part of text if theres anything before begin token 
            if (beginPos > 0)
            {
                var textBeforeBegin = containsText.Substring(0, beginPos);  // text before begin token
                base.WriteString(textBeforeBegin);
                containsText = containsText.Substring(textBeforeBegin.Length);
            }

            var endPos = containsText.IndexOf("XLIFFCOMMENTEND", StringComparison.Ordinal);
            // Like the CDATA case, endPos counts from the begin token because the leading text was
            // already removed.
            var commentText = containsText.Substring(0, endPos + "XLIFFCOMMENTEND".Length); // comment text must include tokens

            // output just the text we need
            WriteComment(commentText);

            // return the rest of the text for processing next
            if (containsText.Length > commentText.Length)
                return containsText.Substring(commentText.Length);
            // any more text? - return for processing for next comment that might be there
            
            return ""; // no more text
        }
    }
}
