/*
 * Holds the source and target language of a machine translation language pair.
 */
namespace Garletor.BestMatchService.Common.Translation.V2
{
    public class LanguagePairContract
    {
        public string Source { get; set; }
        public string Target { get; set; }
    }
}
