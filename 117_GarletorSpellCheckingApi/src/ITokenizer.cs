/*
 * Splits a string into Token objects with text and position.
 */
using System.Collections.Generic;

namespace Garletor.SpellChecking.Api
{
	public interface ITokenizer
	{
		IList<Token> Tokenize(string s);
	}
}
