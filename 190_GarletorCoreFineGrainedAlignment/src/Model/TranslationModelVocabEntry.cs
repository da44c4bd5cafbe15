/*
 * Vocabulary entry linking a token string to its integer key and occurrence count.
 */
namespace Garletor.Core.FineGrainedAlignment.Model
{
    public class TranslationModelVocabEntry
    {
        public int Key { get; set; }

        public string Token { get; set; }

        public int Occurrences { get; set; }
    }
}
