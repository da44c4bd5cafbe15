/*
 * Splits MIF text into tokens one character at a time, keeping one character of lookahead and
 * tracking a zero-based line index and column offset. Tokens are "<", ">", comments running from
 * '#' or '&' to the end of the line, whitespace runs, plain words, and backquoted strings taken
 * through their closing quote. EntityReader assembles these tokens into entities.
 */
using System;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	internal struct Token
	{
		public TokenType Type { get; set; }

		public string String { get; set; }

		public int LineIndex { get; set; }

		public int Offset { get; set; }

	}

	internal sealed class TokenReader : IDisposable
	{
		TextReader _reader;
		/// <summary>
		/// Next unread character, or -1 at end of input; the constructor reads the first one.
		/// </summary>
		int _character;
		int _lineIndex;
		int _offset;
		const string TagStartChar = "<";
		const string TagEndChar = ">";
		private readonly StringBuilder _stringBuilder;
		public TokenReader(TextReader reader) 
		{
			_reader = reader;
			_lineIndex = 0;
			_offset = 0;
			_character = _reader.Read();
			_stringBuilder = new StringBuilder();
		}
		public Token ReadToken()
		{
			// Position is captured before reading, so LineIndex and Offset point at the token's
			// first character.
			Token result = new Token
			{
				LineIndex =  _lineIndex,
				Offset = _offset
			};

			switch (_character)
			{
				case -1:
					result.Type = TokenType.EndOfInput;
					break;
				case '<':
					FetchNextCharacter();
					result.Type = TokenType.TagStart;
					result.String = TagStartChar;
					break;
				case '>':
					FetchNextCharacter();
					result.Type = TokenType.TagEnd;
					result.String = TagEndChar;
					break;
				case '#':
				case '&':
					_stringBuilder.Clear();
					// The line break is left in the stream and becomes part of the next whitespace
					// token.
					while (_character != '\r' && _character != '\n' && _character != -1)
					{
						_stringBuilder.Append((char)_character);
						FetchNextCharacter();
					}

					result.Type = TokenType.Comment;
					result.String = _stringBuilder.ToString();
					break;
				default:
					if (char.IsWhiteSpace((char)_character))
					{
						_stringBuilder.Clear();
						while (char.IsWhiteSpace((char)_character))
						{
							_stringBuilder.Append((char)_character);
							FetchNextCharacter();
						}
						result.Type = TokenType.Whitespace;
						result.String = _stringBuilder.ToString();
					}
					else
					{
						_stringBuilder.Clear();
						if (_character != '`')
						{
							// A plain word stops at '>', '#', whitespace or end of input, but not
							// at '<'.
							while (_character != '>' && _character != '#' && _character != -1 && !char.IsWhiteSpace((char)_character))
							{
								_stringBuilder.Append((char) _character);
								FetchNextCharacter();
							}
						}
						else
						{
							// A backquoted word keeps whitespace, '>' and line breaks up to and
							// including the closing quote, so "`a b>'" is one token.
							while (_character != '\'' && _character != -1)
							{
								_stringBuilder.Append((char) _character);
								FetchNextCharacter();
							}

							if (_character != -1)
							{
								_stringBuilder.Append((char) _character);
								FetchNextCharacter();
							}
						}

						result.Type = TokenType.Word;
						result.String = _stringBuilder.ToString();
					}
					break;
			}

			return result;
		}

		private void FetchNextCharacter()
		{
			// Offset resets after each '\n'; in "\r\n" the '\r' still counts on the old line.
			if (_character == '\n')
			{
				_lineIndex++;
				_offset = 0;
			}
			else
			{
				_offset++;
			}
			_character = _reader.Read();
		}

		public void Dispose()
		{
			_reader?.Dispose();
			_reader = null;
		}
	}
}
