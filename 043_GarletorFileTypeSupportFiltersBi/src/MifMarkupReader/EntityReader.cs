/*
 * Groups the token stream of TokenReader into MIF entities: comments, whitespace, leaf tags,
 * collection start and end tags, and facets. One token of lookahead is held in _token, primed by
 * the constructor and advanced by every branch, so each ReadEntity call starts at the next unread
 * token and returns null once input ends. A facet starts with a Word token at column zero
 * beginning with '=' and runs up to the next such token. Disposing also disposes the wrapped
 * TokenReader.
 */
using System;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	internal sealed class EntityReader : IDisposable
	{
		/// <summary>
		/// _token is the lookahead: the first token not yet folded into an entity.
		/// </summary>
		TokenReader _reader; Token _token;
		/// <summary>
		/// Shared by tag and facet reading and cleared after each entity so text does not leak into
		/// the next FullTag.
		/// </summary>
		private readonly StringBuilder _stringBuilder;
		public EntityReader(TokenReader reader)
		{
			_reader = reader;
			_token = reader.ReadToken();
			_stringBuilder = new StringBuilder();
		}


		public MifEntity ReadEntity()
		{
			// Location comes from the first token, so it points at the start of the entity.
			MifEntity result = new MifEntity( ){Location=new EntityLocation(_token.LineIndex,_token.Offset)};
			switch (_token.Type)
			{
				case TokenType.Comment:
					result.Type = EntityType.Comment;
					result.FullTag = _token.String;
					_token = _reader.ReadToken();
					break;
				case TokenType.TagStart:
					EntityType type;
					string name = null;
					_stringBuilder.Append(_token.String);
					_token = _reader.ReadToken();
					// For "<PgfTag `Body'>" this collects "<", "PgfTag", " " and "`Body'", then
					// the TagEnd makes it a LeafTag named PgfTag.
					while (_token.Type == TokenType.Word || _token.Type == TokenType.Whitespace)
					{
						// Offset == 0 && FirstChar == '='
						if (_token.Offset == 0 && _token.String[0] == '=')
						{
							break;
						}

						// Name is the first Word after "<"; any whitespace before it is kept in
						// FullTag only.
						if (name == null && _token.Type==TokenType.Word)
						{
							name = _token.String;
						}
						_stringBuilder.Append(_token.String);
						_token = _reader.ReadToken();
					}
					if(_token.Type == TokenType.TagEnd)
					{
						type = EntityType.LeafTag;
						_stringBuilder.Append(_token.String);
						_token = _reader.ReadToken();
					}
					else
					{
						// A nested "<" came before ">", so the tag holds children read by later
						// calls and its ">" later comes back as a CollectionEndTag.
						type = EntityType.CollectionStartTag;
					}
					result.Type = type;
					result.FullTag = _stringBuilder.ToString();
					result.Name = name;
					_stringBuilder.Clear();
					break;
				case TokenType.TagEnd:
					result.Type = EntityType.CollectionEndTag;
					result.FullTag = _token.String;
					_token = _reader.ReadToken();
					break;
				case TokenType.Whitespace:
					result.Type = EntityType.Whitespace;
					result.FullTag = _token.String;
					_token = _reader.ReadToken();
					break;
					// Offset==0 && FirstChar=='='
				case TokenType.Word:
					if (_token.Offset == 0 && _token.String[0] == '=')
					{
						ReadFacet(result);
					}
					else
					{
						// A bare word outside a tag is rejected; the line number is reported
						// one-based.
						throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture, Messages.UnexpectedTokenException, _token.LineIndex + 1));
					}
					break;
				case TokenType.EndOfInput:
				default:
					// Null signals end of stream to the caller.
					result = null;
					break;
			}

			return result;
		}

		public void Dispose()
		{
			_reader?.Dispose();
			_reader = null;
		}

		private void ReadFacet(MifEntity result)
		{
			result.Type = EntityType.Facet;
			// Name drops the leading '='; a lone "=" gives null.
			result.Name = _token.String.Length > 1 ? _token.String.Substring(1) : null;
			_stringBuilder.Append(_token.String);

			// An "=EndInset" facet is complete on its own, so the loop below is skipped.
			bool inset = _token.String == "=EndInset";

			_token = _reader.ReadToken();

			while (!inset && _token.Type != TokenType.EndOfInput)
			{
				// check for Offset==0 and FirstChar=='='
				if (_token.Offset == 0 && _token.String[0] == '=')
				{   // unless we really read an inset
					if (_token.String == "=EndInset") // if we really read an inset we will also skip the end inset token read
					{	
						_stringBuilder.Append(_token.String);
						_token = _reader.ReadToken();
					}

					inset = true; // stop processing
					break;
				}
				_stringBuilder.Append(_token.String);
				_token = _reader.ReadToken();
			}

			if (!inset)
			{
				// Input ended before any terminating '=' token was found.
				throw new FileTypeSupportException(Messages.UnexpectedEndOfFileException);
			}

			result.FullTag = _stringBuilder.ToString();
			_stringBuilder.Clear();
		}
	}
}
