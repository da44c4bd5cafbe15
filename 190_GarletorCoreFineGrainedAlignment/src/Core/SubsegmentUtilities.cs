using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// Helpers for working on parts of segments: which tokens carry content, and how token indices of a
	/// whole segment map to those of its content tokens only.
	/// </summary>
	public static class SubsegmentUtilities
	{
		/// <summary>
		/// Whether a token carries content that a match must recall: not white space, a tag or punctuation.
		/// </summary>
		public static bool IsSignificantForRecall(this Token token)
		{
			return token != null && token.Type != TokenType.Whitespace && token.Type != TokenType.Tag && !token.IsPunctuation;
		}

		/// <summary>
		/// The indices of the tokens that carry content (see <see cref="IsSignificantForRecall"/>).
		/// </summary>
		public static List<short> GetFeatureIndicesOnly(List<Token> tokens, CultureInfo culture)
		{
			List<short> indices = new List<short>();
			for (short i = 0; i < tokens.Count; i++)
			{
				if (IsSignificantForRecall(tokens[i]))
					indices.Add(i);
			}
			return indices;
		}

		/// <summary>
		/// The text of the tokens in the span, tags left out unless <paramref name="includeTags"/> is set.
		/// </summary>
		public static string GetTokenRendering(List<Token> tokens, LiftSpan span, bool includeTags)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = span.StartIndex; i <= span.EndIndex && i < tokens.Count; i++)
			{
				Token t = tokens[i];
				if (t.Type == TokenType.Tag && !includeTags)
					continue;
				sb.Append(t.Text);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Moves an alignment to other token indices: each pair's spans first go from significant to raw
		/// indices through the first converters, then from raw to significant indices through the second
		/// (a null converter leaves that step out). Pairs that fall outside the new indices are dropped;
		/// the root spans the second converters' indices (or keeps its size).
		/// </summary>
		public static LiftAlignedSpanPairSet ConvertAlignmentSetIndices(LiftAlignedSpanPairSet set,
			RawIndexVsSignificantIndexConverter sourceSignificantToRaw, RawIndexVsSignificantIndexConverter targetSignificantToRaw,
			RawIndexVsSignificantIndexConverter sourceRawToSignificant, RawIndexVsSignificantIndexConverter targetRawToSignificant)
		{
			if (set == null || set.IsEmpty)
				return new LiftAlignedSpanPairSet();
			LiftAlignedSpanPair root = set.Root();
			short sourceLength = sourceRawToSignificant?.Count ?? (sourceSignificantToRaw != null ? sourceSignificantToRaw.RawCount : root.SourceLength);
			short targetLength = targetRawToSignificant?.Count ?? (targetSignificantToRaw != null ? targetSignificantToRaw.RawCount : root.TargetLength);
			LiftAlignedSpanPairSet result = new LiftAlignedSpanPairSet(sourceLength, targetLength);
			foreach (LiftAlignedSpanPair pair in set.Pairs)
			{
				LiftSpan source = Convert(pair.SourceSpan, sourceSignificantToRaw, sourceRawToSignificant);
				LiftSpan target = Convert(pair.TargetSpan, targetSignificantToRaw, targetRawToSignificant);
				if (source != null && target != null)
					result.Add(new LiftAlignedSpanPair(source, target, pair.Confidence));
			}
			return result;
		}

		private static LiftSpan Convert(LiftSpan span, RawIndexVsSignificantIndexConverter toRaw, RawIndexVsSignificantIndexConverter toSignificant)
		{
			if (span != null && toRaw != null)
				span = toRaw.SignificantSpanToRawSpan(span);
			if (span != null && toSignificant != null)
				span = toSignificant.RawSpanToTrimmedSignificantSpan(span);
			return span;
		}

		/// <summary>
		/// Maps between raw token indices and "significant" indices: the positions in a list of the raw
		/// indices that count (in ascending order).
		/// </summary>
		public class RawIndexVsSignificantIndexConverter
		{
			private readonly List<short> _rawIndices;

			public RawIndexVsSignificantIndexConverter(List<short> significantRawIndices)
			{
				_rawIndices = significantRawIndices.OrderBy(i => i).ToList();
			}

			/// <summary>The number of significant indices.</summary>
			public short Count => (short)_rawIndices.Count;

			/// <summary>The number of raw indices up to the last significant one.</summary>
			public short RawCount => (short)(_rawIndices.Count == 0 ? 0 : _rawIndices[_rawIndices.Count - 1] + 1);

			/// <summary>
			/// The significant indices whose raw index lies in the span, as a span; null when there are none.
			/// </summary>
			public LiftSpan RawSpanToTrimmedSignificantSpan(LiftSpan rawSpan)
			{
				int first = -1, last = -1;
				for (int k = 0; k < _rawIndices.Count; k++)
				{
					if (_rawIndices[k] < rawSpan.StartIndex || _rawIndices[k] > rawSpan.EndIndex)
						continue;
					if (first < 0)
						first = k;
					last = k;
				}
				return first < 0 ? null : new LiftSpan((short)first, (short)(last - first + 1));
			}

			/// <summary>
			/// The raw span from the first to the last significant index of the span; null when the span
			/// lies outside the significant indices.
			/// </summary>
			public LiftSpan SignificantSpanToRawSpan(LiftSpan significantSpan)
			{
				if (significantSpan.Length <= 0 || significantSpan.StartIndex < 0 || significantSpan.EndIndex >= _rawIndices.Count)
					return null;
				short start = _rawIndices[significantSpan.StartIndex];
				short end = _rawIndices[significantSpan.EndIndex];
				return new LiftSpan(start, (short)(end - start + 1));
			}
		}
	}
}
