/*
 * Turns characters fed one at a time through Resolve into Token values appended to a caller's
 * list. A state machine accumulates characters in _tokenText. When a transition sets _tokenType,
 * Resolve emits the pending text as a token. If the current character was not appended, Resolve
 * runs it again in the new state so it starts the next token. Quote tokens toggle
 * _isAttributeValue, which changes how '/', '=' and whitespace are handled. Text and whitespace
 * tokens are emitted only when a '<' follows, so AddLastEntityToken must be called at an entity's
 * end.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
	internal class TokenProcessor
	{
		private readonly StringBuilder _tokenText;

		/// <summary>
		/// Null means no token is ready; any other value is emitted by Resolve and then reset.
		/// </summary>
		private TokenType _tokenType;

		private TokenState _tokenPartialState;

		/// <summary>
		/// Tells Resolve whether the current character went into _tokenText in this pass or must be
		/// dispatched again.
		/// </summary>
		private bool _charWasAdded;

		private bool _isAttributeValue;

		/// <summary>
		/// True between the quotes of an attribute value, where '/' and '&gt;' do not end the tag.
		/// </summary>
		public bool IsInAttributeValue => _isAttributeValue;

		public TokenProcessor()
		{
			_tokenText = new StringBuilder();

			_tokenType = TokenType.Null;

			_tokenPartialState = TokenState.Begin;

			_isAttributeValue = false;
		}

		/// <summary>
		/// For &lt;a b="c"&gt; the tokens are: '&lt;' StartTagToken, 'a' TagToken, ' '
		/// WhitespaceToken, 'b' AttributeToken, '=' EqualSymbolToken, the quote as QuoteToken, 'c'
		/// AttributeValueToken, the quote again, and '&gt;' EndTagToken.
		/// </summary>
		public void Resolve(List<Token> tokens, char character)
		{
			_charWasAdded = false;

			switch (_tokenPartialState)
			{
				case TokenState.Begin:
					ProcessTransitionFromBegin(character);
					break;
				case TokenState.Text:
					ProcessTransitionFromText(character);
					break;
				case TokenState.Whitespace:
					ProcessTransitionFromWhitespace(character);
					break;
				case TokenState.StartOfTag:
					ProcessTransitionFromStartOfTag(character);
					break;
				case TokenState.EndOfEmptyTag:
					ProcessTransitionFromEndOfTag(character);
					break;
				case TokenState.TagName:
					ProcessTransitionFromTagName(character);
					break;
				case TokenState.ProcessingTagName:
					ProcessTransitionFromProcessingTagName(character);
					break;
				case TokenState.TagContent:
					ProcessTransitionFromTagContent(character);
					break;
				case TokenState.Attribute:
					ProcessTransitionFromAttribute(character);
					break;
				case TokenState.AttributeValue:
					ProcessTransitionFromAttributeValue(character);
					break;
				case TokenState.ProcessingTagContent:
					ProcessTransitionFromProcessingTagContent(character);
					break;
				case TokenState.EndOfProcessingTag:
					ProcessTransitionFromEndOfProcessingTag(character);
					break;
				case TokenState.WhitespaceInTag:
					ProcessTransitionFromWhitespaceInTag(character);
					break;
			}

			if (_tokenType == TokenType.Null) return;

			tokens.Add(new Token(_tokenText.ToString(), _tokenType));

			// The opening quote sets the flag and the closing quote clears it. Begin clears it as
			// well, so a tag never starts inside a value.
			if (_tokenType == TokenType.QuoteToken)
			{
				_isAttributeValue = !_isAttributeValue;
			}

			_tokenText.Clear();

			_tokenType = TokenType.Null;

			// Recursion stops once a pass appends the character. For example, '<' after text emits
			// the text, then Begin appends '<'.
			if (_charWasAdded == false) Resolve(tokens, character);
		}

		/// <summary>
		/// A non-whitespace character emits the collected run and is re-run in Attribute.
		/// </summary>
		private void ProcessTransitionFromWhitespaceInTag(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.WhitespaceInTag;
					AddChar(character);
					break;
				default:
					_tokenType = TokenType.WhitespaceToken;
					_tokenPartialState = TokenState.Attribute;
					break;
			}
		}

		private void ProcessTransitionFromTagContent(char character)
		{
			switch (character)
			{
				case '/':
					_tokenPartialState = TokenState.EndOfEmptyTag;
					AddChar(character);
					break;
				case '>':
					_tokenType = TokenType.EndTagToken;
					_tokenPartialState = TokenState.Begin;
					AddChar(character);
					break;
				case '=':
					_tokenType = TokenType.EqualSymbolToken;
					_tokenPartialState = TokenState.Attribute;
					AddChar(character);
					break;
				case '"':
					_tokenType = TokenType.QuoteToken;
					_tokenPartialState = TokenState.AttributeValue;
					AddChar(character);
					break;
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.WhitespaceInTag;
					AddChar(character);
					break;
				default:
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// '=' emits the attribute name without the '='. The re-run in AttributeValue then emits
		/// '=' as its own EqualSymbolToken.
		/// </summary>
		private void ProcessTransitionFromAttribute(char character)
		{
			switch (character)
			{
				case '/':
					_tokenPartialState = TokenState.EndOfEmptyTag;
					AddChar(character);
					break;
				case '>':
					_tokenType = TokenType.EndTagToken;
					_tokenPartialState = TokenState.Begin;
					AddChar(character);
					break;
				case '=':
					_tokenType = TokenType.AttributeToken;
					_tokenPartialState = TokenState.AttributeValue;
					break;
				case '"':
					_tokenType = TokenType.QuoteToken;
					_tokenPartialState = TokenState.AttributeValue;
					AddChar(character);
					break;
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.WhitespaceInTag;
					AddChar(character);
					break;
				default:
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// Serves both quoted values and the stretch after a closing quote or a non-ending '/'.
		/// Inside quotes, '/', '=' and whitespace are ordinary value characters.
		/// </summary>
		private void ProcessTransitionFromAttributeValue(char character)
		{
			switch (character)
			{
				case '/':
					_tokenPartialState = _isAttributeValue ? TokenState.AttributeValue : TokenState.EndOfEmptyTag;
					AddChar(character);
					break;
				case '>':
					_tokenType = TokenType.EndTagToken;
					_tokenPartialState = TokenState.Begin;
					AddChar(character);
					break;
				case '=':
					if (_isAttributeValue == false)
					{
						_tokenType = TokenType.EqualSymbolToken;
						_tokenPartialState = TokenState.Attribute;
					}

					AddChar(character);
					break;
				// The closing quote first emits the collected value; the re-run in Attribute then
				// emits the quote itself.
				case '"':
					_tokenType = TokenType.AttributeValueToken;
					_tokenPartialState = TokenState.Attribute;
					break;
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					if (_isAttributeValue == false) _tokenPartialState = TokenState.WhitespaceInTag;
					AddChar(character);
					break;
				default:
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// Content runs up to '?', which emits it without the '?'. EndOfProcessingTag then collects
		/// '?&gt;' as one ProcessingInstructionToken.
		/// </summary>
		private void ProcessTransitionFromProcessingTagContent(char character)
		{
			switch (character)
			{
				case '?':
					_tokenType = TokenType.ProcessingInstructionContentToken;
					_tokenPartialState = TokenState.EndOfProcessingTag;
					break;
				case '>':
					_tokenType = TokenType.ProcessingInstructionToken;
					_tokenPartialState = TokenState.Begin;
					AddChar(character);
					break;
				default:
					AddChar(character);
					break;
			}
		}

		private void ProcessTransitionFromEndOfProcessingTag(char character)
		{
			switch (character)
			{
				case '?':
					AddChar(character);
					break;
				case '>':
					_tokenType = TokenType.ProcessingInstructionToken;
					_tokenPartialState = TokenState.Begin;
					AddChar(character);
					break;
				default:
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// Whitespace, '/' or '&gt;' ends the name and is re-run in TagContent.
		/// </summary>
		private void ProcessTransitionFromTagName(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
				case '/':
				case '>':
					_tokenType = TokenType.TagToken;
					_tokenPartialState = TokenState.TagContent;
					break;
				default:
					AddChar(character);
					break;
			}
		}

		private void ProcessTransitionFromProcessingTagName(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
				case '/':
				case '>':
					_tokenType = TokenType.TagToken;
					_tokenPartialState = TokenState.ProcessingTagContent;
					break;
				default:
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// '&lt;/' and '&lt;?' keep both characters in the emitted token. For a start tag only
		/// '&lt;' is emitted, and the name's first character is re-run in TagName. The results
		/// match StartOfEndTagToken, ProcessingInstructionStartToken and StartTagToken.
		/// </summary>
		private void ProcessTransitionFromStartOfTag(char character)
		{
			switch (character)
			{
				case '/':
					_tokenType = TokenType.StartOfEndTagToken;
					_tokenPartialState = TokenState.TagName;
					AddChar(character);
					break;
				case '?':
					_tokenType = TokenType.ProcessingInstructionToken;
					_tokenPartialState = TokenState.ProcessingTagName;
					AddChar(character);
					break;
				default:
					_tokenType = TokenType.StartTagToken;
					_tokenPartialState = TokenState.TagName;
					break;
			}
		}

		/// <summary>
		/// '/&gt;' emits EndOfEmptyTagToken. Any other character means the '/' was content, so both
		/// stay pending in AttributeValue.
		/// </summary>
		private void ProcessTransitionFromEndOfTag(char character)
		{
			if (character == '>')
			{
				_tokenType = TokenType.EndOfEmptyTagToken;
				_tokenPartialState = TokenState.Begin;
				AddChar(character);

				return;
			}

			_tokenPartialState = TokenState.AttributeValue;

			AddChar(character);
		}

		private void ProcessTransitionFromBegin(char character)
		{
			_isAttributeValue = false;

			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.Whitespace;
					AddChar(character);
					break;
				case '<':
					_tokenPartialState = TokenState.StartOfTag;
					AddChar(character);
					break;
				default:
					_tokenPartialState = TokenState.Text;
					AddChar(character);
					break;
			}
		}

		private void ProcessTransitionFromText(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.Text;
					AddChar(character);
					break;
				case '<':
					_tokenType = _tokenPartialState == TokenState.Whitespace ? TokenType.WhitespaceToken : TokenType.TextToken;
					_tokenPartialState = TokenState.Begin;
					break;
				default:
					_tokenPartialState = TokenState.Text;
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// Whitespace followed by any other character before '&lt;' joins a text token, so '  ab'
		/// yields one TextToken '  ab'.
		/// </summary>
		private void ProcessTransitionFromWhitespace(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_tokenPartialState = TokenState.Whitespace;
					AddChar(character);
					break;
				case '<':
					_tokenType = _tokenPartialState == TokenState.Whitespace ? TokenType.WhitespaceToken : TokenType.TextToken;
					_tokenPartialState = TokenState.Begin;
					break;
				default:
					_tokenPartialState = TokenState.Text;
					AddChar(character);
					break;
			}
		}

		/// <summary>
		/// Appends at most once per pass: a repeat call in the same pass appends nothing and clears
		/// the flag.
		/// </summary>
		private void AddChar(char character)
		{
			if (_charWasAdded)
			{
				_charWasAdded = false;

				return;
			}

			_tokenText.Append(character);

			_charWasAdded = true;
		}

		/// <summary>
		/// Only the Text and Whitespace states yield a token here, because tag tokens are emitted
		/// by their own '&gt;'. The state returns to Begin only after a flush.
		/// </summary>
		public void AddLastEntityToken(List<Token> tokens)
		{
			_tokenType = GetTokenType(_tokenPartialState);

			if (_tokenType == TokenType.Null) return;

			tokens.Add(new Token(_tokenText.ToString(), _tokenType));

			_tokenText.Clear();

			_tokenType = TokenType.Null;

			_tokenPartialState = TokenState.Begin;
		}

		private TokenType GetTokenType(TokenState currentState)
		{
			switch (currentState)
			{
				case TokenState.Text:
					return TokenType.TextToken;
				case TokenState.Whitespace:
					return TokenType.WhitespaceToken;
				default:
					return TokenType.Null;
			}
		}
	}
}
