/*
 * Regex tokenizer whose Include flag, fixed at construction, decides whether its matches become
 * tokens.
 */
namespace Garletor.SpellChecking.Api.Recognizers
{
    public class RegexRecognizer : RegExTokenizer, IRecognizer
    {
        public RegexRecognizer(bool include, string regexPattern) : base(regexPattern)
        {
            Include = include;
        }

        public bool Include { get; }
    }
}
