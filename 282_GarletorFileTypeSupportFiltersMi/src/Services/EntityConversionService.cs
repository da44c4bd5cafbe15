using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal partial class EntityConversionService
    {
        /// <summary>
        /// Matches any "&amp;...;" sequence, named or numeric, which is then decoded by HtmlDecode.
        /// </summary>
        private const string EntityPattern = @"\&([^;]*)\;";
        /// <summary>
        /// Element text escapes only these three; attribute values also escape the double quote.
        /// </summary>
        private static readonly char[] PredefinedCharactersWithoutQuote = { '&', '<', '>' };
        private static readonly char[] PredefinedCharacters = { '&', '<', '>', '"' };

        public virtual string ForwardEntityConversion(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            foreach (var match in Regex.Matches(text, EntityPattern))
            {
                string entity = match.ToString();
                // The search uses the text still unconsumed, so the first occurrence is the
                // current match: each pass removes everything up to and including the entity.
                int entityStartIndex = text.IndexOf(entity, StringComparison.Ordinal);
                string originalText = text.Substring(0, entityStartIndex);
                string convertedEntity = System.Web.HttpUtility.HtmlDecode(entity);
                builder.Append(originalText).Append(convertedEntity);
                // For "a&amp;b&lt;c" the builder gets "a&" then "b<", leaving "c" to be appended
                // after the loop.
                text = text.Remove(0, originalText.Length + entity.Length);
            }
            return builder.Append(text).ToString();
        }

        /// <summary>
        /// The Uri.UnescapeDataString converts the Uri string, e.g um%2Ftreff1%2Fumgang%2F1238 will be converted to um/treff1/umgang/1238.
        /// This is done to keep the originalUri (.rels) value consistent, only the Uri name that is not 'safe' for file paths as it is in the case of the slash symbol
        /// will be converted to the safe representative character.
        /// e.g. %2F -> '/' this kind of literal characters will trigger the system to do make another request on that specific Uri since it is
        /// looking for 2 Uris ('/treff1/' and 'ungang/1238) that are nested rather then 1 Uri ('treff1%2Fumgang%2F1238) 
        /// </summary>
        /// <param name="uri">The Uri relationship value</param>
        /// <returns>The 'safe' representation of the Uri value</returns>
        public string ForwardUriConversion(string uri)
        {
            string uriWithConvertedEntities = ForwardEntityConversion(uri);
            return Uri.UnescapeDataString(uriWithConvertedEntities);
        }

        /// <summary>
        /// The Uri.EscapeUriString converts the Uri string back to its escaped form.
        /// This should be used in case that we've eliminated some % entities symbols from the Uri in the source document that were unsafe and converted to %XY hex, 
        /// but the source document lost that % entity conversion when it was sent to GARLETORPublish, so to convert back the Uris safely again from GARLETORPublish to the source document 
        /// we use this conversion, since the EscapeUriString can safely convert from ‘targetUriPublish’ value to ‘source document Uri’, because in the end word looks for an escaped
        /// Uri value. This way we avoid the situation of looking for two  Uris that don’t exist inside the source document – ‘orginal Uri’ will match with  ‘candidate Uri’ inside 
        /// the source document because ‘candidate Uri’ is built back the way as it was the ‘original Uri’
        /// </summary>
        /// <param name="uri">The Uri relationship value from GARLETORPublish</param>
        /// <param name="uriProtocolScheme">The Uri protocol scheme</param>
        /// <returns>The escaped representation of Uri value</returns>
        public string BackwardUriConversion(string uri, string uriProtocolScheme = "")
        {
            // Despite its name, this holds the scheme prepended to the uri.
            string uriWithoutScheme = uriProtocolScheme + uri;
            
            string convertedUri;
            Uri uriSchema;
            // An absolute Uri is normalised through AbsoluteUri; otherwise only the uri part is
            // escaped and the scheme is prepended unchanged.
            if (Uri.TryCreate(uriWithoutScheme, UriKind.Absolute, out uriSchema))
            {
                convertedUri = uriSchema.AbsoluteUri;
            }
            else
            {
                convertedUri = uriProtocolScheme + Uri.EscapeUriString(uri);
            }

            // The result is XML-escaped because it is written back into relationship markup.
            string uriWithConvertedEntities = BackwardXmlEscapeConversion(convertedUri);
            return uriWithConvertedEntities;
        }

        public virtual string BackwardEntityConversion(string text)
        {
            return BackwardEntityConversion(text, PredefinedCharactersWithoutQuote);
        }

        public virtual string BackwardEntityConversionInAttributes(string text)
        {
            return BackwardEntityConversion(text, PredefinedCharacters);
        }

        public virtual string BackwardXmlEscapeConversion(string text)
        {
            // XText serialisation escapes '&', '<' and '>' as text content would, for example
            // "a&b" becomes "a&amp;b".
            return new XText(text).ToString(SaveOptions.DisableFormatting);
        }
    }
}
