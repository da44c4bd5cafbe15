/*
 * Turns a segment's token list into a versioned byte array and back. The stream holds a version
 * byte and a token count, then for each token its kind byte, type, four span integers, text and
 * any value the kind carries (a number, a measure with its unit string, or date ticks). LoadTokens
 * must read these fields in exactly the order SaveTokens writes them. A tag token stores no tag of
 * its own, so loading needs the segment the tokens came from: the tag is looked up at the element
 * index where its span starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Writes the tokens of a segment into the binary form stored with a unit, and back. A tag
	/// token refers to the tag element of the segment its span starts at.
	/// </summary>
	internal static class TokenSerialization
	{
		/// <summary>
		/// LoadTokens rejects any other first byte with CorruptData, so this must change whenever
		/// the layout does.
		/// </summary>
		private const byte Version = 1;

		/// <summary>
		/// Written as a single byte, so each member's position is part of the stored format.
		/// </summary>
		private enum Kind : byte
		{
			Simple,
			Tag,
			Number,
			Measure,
			DateTime
		}

		public static byte[] SaveTokens(List<Token> tokens)
		{
			// A null list gives null rather than an empty array; an empty list gives the version
			// byte and a count of 0.
			if (tokens == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
			{
				w.Write(Version);
				w.Write(tokens.Count);
				foreach (Token t in tokens)
				{
					// The tests run in this order and the first match wins; any other token type
					// is stored as Simple and keeps only its type, span and text.
					Kind kind = t is TagToken ? Kind.Tag : t is MeasureToken ? Kind.Measure : t is NumberToken ? Kind.Number
						: t is DateTimeToken ? Kind.DateTime : Kind.Simple;
					w.Write((byte)kind);
					w.Write((int)t.Type);
					// A missing span or position is written as 0, so after loading the token has
					// the span (0,0)-(0,0) rather than none.
					w.Write(t.Span?.From?.Index ?? 0);
					w.Write(t.Span?.From?.Position ?? 0);
					w.Write(t.Span?.Into?.Index ?? 0);
					w.Write(t.Span?.Into?.Position ?? 0);
					SegmentSerialization.WriteString(w, t.Text);
					switch (kind)
					{
						case Kind.Number:
							w.Write(((NumberToken)t).Value);
							break;
						case Kind.Measure:
							w.Write(((MeasureToken)t).Value);
							SegmentSerialization.WriteString(w, ((MeasureToken)t).UnitString);
							break;
						case Kind.DateTime:
							// Only the ticks are stored, so the loaded value's DateTimeKind is
							// Unspecified.
							w.Write(((DateTimeToken)t).Value.Ticks);
							break;
					}
				}
				w.Flush();
				return ms.ToArray();
			}
		}

		public static List<Token> LoadTokens(byte[] data, Core.Segment segment, ICultureMetadataManager cultureMetadataManager)
		{
			List<Token> result = new List<Token>();
			using (BinaryReader r = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
			{
				byte version = r.ReadByte();
				if (version != Version)
					throw new LanguagePlatformException(ErrorCode.CorruptData, "token data version " + version);
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					Kind kind = (Kind)r.ReadByte();
					TokenType type = (TokenType)r.ReadInt32();
					// C# evaluates arguments left to right, so the four integers fill from index,
					// from position, into index and into position in the order they were written.
					SegmentRange span = new SegmentRange(new SegmentPosition(r.ReadInt32(), r.ReadInt32()), new SegmentPosition(r.ReadInt32(), r.ReadInt32()));
					string text = SegmentSerialization.ReadString(r);
					Token token;
					switch (kind)
					{
						case Kind.Tag:
							// For example, a span starting at element 3 of a segment with two
							// elements, or at an element that is not a Tag, throws CorruptData.
							Tag tag = span.From.Index < segment.Elements.Count ? segment.Elements[span.From.Index] as Tag : null;
							if (tag == null)
								throw new LanguagePlatformException(ErrorCode.CorruptData, "tag token without its tag");
							token = new TagToken(tag) { Text = text };
							break;
						case Kind.Number:
							token = new NumberToken(text, r.ReadDouble());
							break;
						case Kind.Measure:
							// The double comes before the unit string in the stream, as SaveTokens
							// writes it.
							double value = r.ReadDouble();
							token = new MeasureToken(text, value, SegmentSerialization.ReadString(r));
							break;
						case Kind.DateTime:
							token = new DateTimeToken(text, new DateTime(r.ReadInt64()), type);
							break;
						default:
							token = new SimpleToken(text, type);
							break;
					}
					// The span is set after construction, whatever the kind.
					token.Span = span;
					result.Add(token);
				}
			}
			return result;
		}
	}
}
