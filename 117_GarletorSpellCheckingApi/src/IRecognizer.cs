/*
 * A tokenizer whose Include flag decides whether its matches become tokens.
 */
namespace Garletor.SpellChecking.Api
{
	public interface IRecognizer : ITokenizer
	{
		bool Include { get; }
	}
}
