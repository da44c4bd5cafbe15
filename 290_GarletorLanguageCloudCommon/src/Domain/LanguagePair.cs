/*
 * Source (From) and target (To) languages, held by LanguageCache and Vertical.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Domain
{
    public class LanguagePair
    {
        public Language From { get; set; }

        public Language To { get; set; }
    }
}
