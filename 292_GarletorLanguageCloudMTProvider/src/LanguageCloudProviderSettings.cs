/*
 * Keeps the provider's settings in the query parameters of its URI through a
 * TranslationProviderUriBuilder, so the URI alone carries all the configuration. Term base ids are
 * stored as a comma-separated list. The two mapping dictionaries are stored as URL-encoded
 * key:value entries joined by semicolons. Each getter builds a new collection from the URI, so
 * changes take effect only when assigned back through the setter.
 */
namespace Garletor.LanguageCloud.MTProvider
{
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;

    public class LanguageCloudProviderSettings
    {
        private TranslationProviderUriBuilder uriBuilder;

        public LanguageCloudProviderSettings(Uri uri)
        {
            uriBuilder = new TranslationProviderUriBuilder(uri);
        }

        public Uri Uri
        {
            get { return uriBuilder.Uri; }
        }

        public Uri ServerUri
        {
            get
            {
                var result = uriBuilder.Uri.GetComponents(UriComponents.SchemeAndServer, UriFormat.SafeUnescaped);
                // Removes every occurrence of languagecloud followed by a dot from the scheme and
                // host, so a host starting with that label loses it.
                result = result.Replace("languagecloud" + '.', "");
                return new Uri(result);
            }
        }

        public List<string> TermbaseIds
        {
            get
            {
                // if it is not in uri, not to send it to LC.
                if (uriBuilder["termbaseIds"] == null)
                {
                   return null;
                }

                // split the terms and trim them to remove \t and spaces
                var array = uriBuilder["termbaseIds"].Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
                return array.Select(s => s.Trim()).ToList();
            }

            set
            {
                // An empty list removes the parameter, so the getter then returns null.
                uriBuilder["termbaseIds"] = value.Count > 0 ? string.Join(",", value) : null;
            }
        }

        public Dictionary<string, string> LanguagePairDomainCodeMapping
        {
            get { return getMapping("LPDomainMapping"); } 
            set { setMapping("LPDomainMapping", value); }
        }

        public Dictionary<string, string> StudioCodeLCLanguagePairMapping
        {
            get { return getMapping ("StudioCodeLPMapping"); }
            set { setMapping("StudioCodeLPMapping", value); }
        }

        private Dictionary<string, string> getMapping(string name)
        {
            var mapping = new Dictionary<string, string>();
            string mappingString = uriBuilder[name];
            if (mappingString != null)
            {
                string[] customEntities = HttpUtility.UrlDecode(mappingString).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var customEntity in customEntities)
                {
                    // Empty parts are dropped, so an entry with no value maps its key to an empty
                    // string. Only the text before a second colon is kept as the value, and a
                    // repeated key makes Add throw.
                    string[] keyValue = customEntity.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    mapping.Add(keyValue[0], (keyValue.Length > 1) ? keyValue[1] : string.Empty);
                }
            }

            return mapping;
        }

        private void setMapping(string name, Dictionary<string, string> value)
        {
            var strBuilder = new StringBuilder();
            foreach (var keyValueMapping in value)
            {
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append(';');
                }

                strBuilder.Append(keyValueMapping.Key + ':' + keyValueMapping.Value);
            }

            // An empty dictionary removes the stored parameter.
            if (strBuilder.Length > 0)
            {
                // The whole joined string is URL-encoded as one value, which getMapping decodes
                // before splitting.
                uriBuilder[name] = HttpUtility.UrlEncode(strBuilder.ToString());
            }
            else
            {
                uriBuilder[name] = null;
            }
        }
    }
}
