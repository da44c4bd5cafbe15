/*
 * Pairs a language code with its locale, both plain strings.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Common.Domain
{
    public class LanguageCloudActiveLanguages
    {
        public string Code { get; set; }
        public string Locale { get; set; }
    }
}
