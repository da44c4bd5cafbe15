/*
 * Builds an identity string for a Lingua segment by walking its tokens, then hashes it with
 * SHA-256, so segments that differ only in content the penalty flags ignore get the same hash. The
 * segment overload of ComputeIdentityStringHash converts a bilingual segment to a Lingua segment
 * and makes sure it is tokenized. It then passes the segment to
 * ComputeIdentityStringSegmentTokenized with default flags and hashes the result. That method
 * sends each token, by type, to an Append helper that writes either the token's text or a
 * GUID-wrapped type placeholder, followed by a "|" separator. Tag handling keeps two lists of open
 * delete and insert revision indices for the length of one walk, so closing tags can be paired
 * with their starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.TranslationStudio.Api.Common
{
    public static class LanguageToolsHelpers
    {
        /// <summary>
        /// Marker written on both sides of every type placeholder by AppendTokenType; changing it
        /// changes every identity hash that contains a placeholder.
        /// </summary>
        private static readonly Guid TokenGuid = new Guid("{98ECE872-D5D1-4F44-9B21-94A522DF8D16}");
        /// <summary>
        /// Yields GUID-type-GUID, for example "&lt;TokenGuid&gt;-Number-&lt;TokenGuid&gt;", with
        /// the GUID in its default string form.
        /// </summary>
        private const string TokenFormat = "{0}-{1}-{0}";

        #region Constants and Data Types

        /// <summary>
        /// Captures the digits after "&lt;" in a tag's text; used to find the index of a revision
        /// start tag.
        /// </summary>
        private static readonly Regex startPattern = new Regex(@"<(\d*)", RegexOptions.Compiled);

        /// <summary>
        /// Captures the digits after "&lt;/"; used to pair a closing tag with an open revision.
        /// </summary>
        private static readonly Regex endPattern = new Regex(@"</(\d*)", RegexOptions.Compiled);

        #endregion

        #region Compute Identity

        /// <summary>
        /// Uses the default flags of ComputeIdentityStringSegmentTokenized: formatting placeholders
        /// are on, and localization and text replacement values are written as placeholders.
        /// Tokenization has to happen before the identity walk, because that walk reads only
        /// segment.Tokens.
        /// </summary>
        public static string ComputeIdentityStringHash(LanguageTools languageTools, CultureInfo language, ISegment segment,
            bool includeTrackChanges = false)
        {
            // Get a Lingua segment from the content converter
            var linguaSegment = TUConverter.BuildLinguaSegment(language, segment, includeTrackChanges);

            // Make sure the segment is tokenized
            LegacyAsyncHelpers.WrapAsyncCode(() => languageTools.EnsureTokenizedSegmentAsync(linguaSegment));

            // Get the identity string for the tokenized segment
            var identityString = ComputeIdentityStringSegmentTokenized(linguaSegment);

            // We convert it to a hash so we can store a fixed length
            return ComputeIdentityStringHash(identityString);
        }

        /// <summary>
        /// Extension overload for an identity string that is already built; the result is the same
        /// Base64 SHA-256 text whatever the input length.
        /// </summary>
        public static string ComputeIdentityStringHash(this string identityString)
        {
            return HashFunctions.GetSHA256HashCode(identityString);
        }

        #region helpers

        /// <summary>
        /// Example with default flags: the tokens Word "Hello", Whitespace " " and a Number "5"
        /// that is not a MeasureToken give "|Hello| |G-Number-G|", where G is TokenGuid, so "Hello
        /// 7" yields the same string. With applyAutoLocalizationPenalty set to true, "5" is written
        /// instead, and the two segments differ.
        /// </summary>
        public static string ComputeIdentityStringSegmentTokenized(Segment segment,
            bool applyMissingFormattingPenalty = true,
            bool applyDifferentFormattingPenalty = true,
            bool applyAutoLocalizationPenalty = false,
            bool applyTextReplacementPenalty = false)
        {
            // Starting with a separator delimits the first token as well.
            var stringBuilder = new StringBuilder("|");

            // Indices of revision start tags that have not been closed yet; every AppendTagToken
            // call in this walk shares these lists.
            List<int> deleteRevisions = new List<int>();
            List<int> insertRevisions = new List<int>();

            foreach (var t in segment.Tokens)
            {
                // Each case appends at most one token's contribution; the separator after the
                // switch is added for every token, Unknown ones included.
                switch (t.Type)
                {
                    case TokenType.Abbreviation:
                    case TokenType.CharSequence:
                    case TokenType.GeneralPunctuation:
                    case TokenType.OpeningPunctuation:
                    case TokenType.ClosingPunctuation:
                    case TokenType.Whitespace:
                        stringBuilder.Append(t.Text);
                        break;
                    // User-defined tokens always become a placeholder of their type, whatever the
                    // flags.
                    case TokenType.UserDefined:
                        AppendTokenType(stringBuilder, t.Type);
                        break;
                    case TokenType.Word:
                    case TokenType.Uri:
                        AppendSimpleToken(stringBuilder, t);
                        break;
                    case TokenType.Date:
                    case TokenType.Time:
                    case TokenType.Number:
                    case TokenType.Measurement:
                        AppendLocalizationToken(stringBuilder, t, applyAutoLocalizationPenalty);
                        break;
                    case TokenType.Variable:
                    case TokenType.Acronym:
                    case TokenType.AlphaNumeric:
                        AppendTextReplacementToken(stringBuilder, t, applyTextReplacementPenalty);
                        break;
                    case TokenType.OtherTextPlaceable:
                        AppendOtherTextPlaceable(stringBuilder, t, applyTextReplacementPenalty);
                        break;
                    case TokenType.Tag:
                        AppendTagToken(stringBuilder, t, applyMissingFormattingPenalty, applyDifferentFormattingPenalty, applyTextReplacementPenalty, deleteRevisions, insertRevisions);
                        break;
                    case TokenType.Unknown:
                        break;
                }
                stringBuilder.Append("|");
            }

            // Tokens that append nothing leave a doubled separator; for example, a leading Unknown
            // token gives "|" + "" + "|", which becomes "|".
            return stringBuilder.ToString().Replace("||", "|");
        }

        /// <summary>
        /// A substitutable SimpleToken follows the text replacement rule, other SimpleTokens write
        /// their text, and tokens of other classes write nothing.
        /// </summary>
        private static void AppendOtherTextPlaceable(StringBuilder stringBuilder, Token t,
            bool applyTextReplacementPenalty)
        {
            var st = t as SimpleToken;
            if (st is { IsSubstitutable: true })
            {
                AppendTextReplacementToken(stringBuilder, t, applyTextReplacementPenalty);
            }
            else if (st is not null)
            {
                stringBuilder.Append(st.Text);
            }
        }

        /// <summary>
        /// Takes object so that a TokenType, a TagType or a measurement unit string can fill the
        /// middle of the placeholder.
        /// </summary>
        private static void AppendTokenType(StringBuilder stringBuilder, object type)
        {
            stringBuilder.AppendFormat(TokenFormat, TokenGuid, type);
        }

        /// <summary>
        /// Tokens that are not SimpleToken instances contribute nothing.
        /// </summary>
        private static void AppendSimpleToken(StringBuilder stringBuilder, Token t)
        {
            if (t is SimpleToken st)
            {
                stringBuilder.Append(st.Text);
            }
        }

        /// <summary>
        /// Returns -1 when the pattern does not match or the digit group is empty, for example
        /// when a tag reads "&lt;x".
        /// </summary>
        private static int GetTagIndex(string tagText, bool isStart)
        {
            // For "<12" the start pattern captures "12" and returns 12, and for "</12" the end
            // pattern does the same; the start pattern applied to "</12" matches "<" with no
            // digits and returns -1.
            var pattern = isStart ? startPattern : endPattern;

            var match = pattern.Match(tagText);
            if (match.Success && int.TryParse(match.Groups[1].Value, out var index))
            {
                return index;
            }
            return -1;
        }

        /// <summary>
        /// The checks run in order, and each early return skips the later ones: placeholder and
        /// locked content tags first, then revision starts, then revision ends, then the formatting
        /// placeholder.
        /// </summary>
        private static void AppendTagToken(StringBuilder stringBuilder, Token t,
            bool applyMissingFormattingPenalty,
            bool applyDifferentFormattingPenalty,
            bool applyTextReplacementPenalty,
            List<int> deleteRevisions, List<int> insertRevisions)
        {
            if (t is TagToken tt)
            {
                // Text placeholder and locked content tags are handled like text replacement
                // tokens, so their text is kept only when applyTextReplacementPenalty is true.
                if (tt.Tag.Type is TagType.TextPlaceholder or TagType.LockedContent)
                {
                    AppendTextReplacementToken(stringBuilder, t, applyTextReplacementPenalty);
                    return;
                }

                if (tt.Text != null) 
                {
                    // A revision start records its index so the matching closing tag can be found
                    // later, and it writes a fixed marker so the extent of the revision becomes
                    // part of the identity.
                    if (tt.Text.Contains("|Delete|"))
                    {
                        deleteRevisions.Add(GetTagIndex(tt.Text, true));
                        stringBuilder.Append("start-Delete");
                        return;
                    }

                    if (tt.Text.Contains("|Insert|"))
                    {
                        insertRevisions.Add(GetTagIndex(tt.Text, true));
                        stringBuilder.Append("start-Insert");
                        return;
                    }

                    // Closing tags are looked up only while a revision is open; an unparsable
                    // start and an unparsable end both give -1 and so pair with each other.
                    if (deleteRevisions.Count > 0 || insertRevisions.Count > 0)
                    {
                        var index = GetTagIndex(tt.Text, false);
                        if (deleteRevisions.Contains(index))
                        {
                            // Removing the index keeps the list to revisions that are still open;
                            // if the index is in both lists, the delete revision is closed first.
                            deleteRevisions.Remove(index);
                            stringBuilder.Append("end-Delete");
                            return;
                        }

                        if (insertRevisions.Contains(index))
                        {
                            insertRevisions.Remove(index);
                            stringBuilder.Append("end-Insert");
                            return;
                        }
                    }

                }

                // With both formatting flags false, an ordinary tag writes nothing and only its
                // separator remains.
                if (applyMissingFormattingPenalty || applyDifferentFormattingPenalty)
                {
                    // Missing formatting on its own writes the generic Tag token type, so any two
                    // tags look alike; otherwise the tag's TagType is written, so tags of
                    // different types differ.
                    if (applyMissingFormattingPenalty && !applyDifferentFormattingPenalty)
                    {
                        AppendTokenType(stringBuilder, t.Type);
                    }
                    else
                    {
                        if (applyMissingFormattingPenalty)
                        {
                            AppendTokenType(stringBuilder, tt.Tag.Type);
                        }
                        else
                        {
                            AppendTokenType(stringBuilder, tt.Tag.Type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With the penalty off, a measurement becomes a placeholder of its UnitString, so values 5
        /// and 7 in the same unit match; other dates, times and numbers become a placeholder of
        /// their token type. With the penalty on, the raw text must match.
        /// </summary>
        private static void AppendLocalizationToken(StringBuilder stringBuilder, Token t, bool applyAutoLocalizationPenalty)
        {
            if (!applyAutoLocalizationPenalty)
            {
                if (t is MeasureToken mt)
                {
                    AppendTokenType(stringBuilder, mt.UnitString);
                }
                else
                {
                    AppendTokenType(stringBuilder, t.Type);
                }
            }
            else
            {
                stringBuilder.Append(t.Text);
            }
        }

        /// <summary>
        /// Without the penalty, any variable, acronym or alphanumeric value becomes a placeholder
        /// of its token type, so different values give equal identities; with the penalty, the
        /// token text is written.
        /// </summary>
        private static void AppendTextReplacementToken(StringBuilder stringBuilder, Token t,
            bool applyTextReplacementPenalty)
        {
            if (!applyTextReplacementPenalty)
            {
                AppendTokenType(stringBuilder, t.Type);
            }
            else
            {
                stringBuilder.Append(t.Text);
            }
        }

        #endregion

        #endregion
    }
}
