/*
 * An active language entry that pairs a code with a locale.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Domain
{
    public class LanguageCloudActiveLanguages
    {
        public string Code { get; set; }
        public string Locale { get; set; }
    }
}
