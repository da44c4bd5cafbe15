/*
 * Scores how similar two strings are on a 0 to 100 scale, choosing the formula by a
 * caller-supplied script type. The public entry point returns 0 for null or empty input,
 * normalizes both strings, and returns 100 when they then match exactly. Otherwise it dispatches:
 * CJK text is scored by positional and shared-character overlap, Arabic and Hebrew by Levenshtein
 * after stripping marks, Indic and Southeast Asian scripts by a softened Levenshtein, and every
 * other script by a Levenshtein that charges less for similar letters. Every member is static and
 * no state is shared.
 */
namespace OpenAI.TerminologyScoreCalculator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OpenAI.TerminologyScoreCalculator.Utils;
    using System.Globalization;
    using System.Text;
    using OpenAI.TerminologyScoreCalculator.Models;

    public class SQLScoring
    {
        public static int CalculateFuzzyScoreUniversal(string source, string target, ScriptType scriptType)
        {
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target))
            {
                return 0;
            }

            // Whitespace-only input passes the check above but normalizes to an empty string.
            source = SearchUtil.NormalizeSearchText(source, scriptType);
            target = SearchUtil.NormalizeSearchText(target, scriptType);

            // Besides short-circuiting, this guarantees the CJK scorer never gets two empty
            // strings, which would make its denominator zero.
            if (source == target)
            {
                return 100;
            }

            return scriptType switch
            {
                ScriptType.CJK => CalculateCjkFuzzyScore(source, target),
                ScriptType.Arabic or ScriptType.Hebrew => CalculateRtlFuzzyScore(source, target),
                ScriptType.Indic or ScriptType.Thai or ScriptType.Khmer or ScriptType.Myanmar => CalculateComplexScriptFuzzyScore(source, target),
                _ => CalculateLatinFuzzyScore(source, target)
            };
        }

        /// <summary>
        /// Each same-position match adds 3 and each distinct character present in both strings adds
        /// 1, and the sum is divided by twice the longer length; the ratio can exceed 1, hence the
        /// cap. Example: 東京 vs 京都 has no positional match and one shared character, so 1 / 4 gives
        /// 25; 東京都 vs 東京 gives (6 + 2) / 6, which is capped at 100.
        /// </summary>
        private static int CalculateCjkFuzzyScore(string source, string target)
        {
            var commonChars = 0;
            var totalChars = Math.Max(source.Length, target.Length);

            for (int i = 0; i < Math.Min(source.Length, target.Length); i++)
            {
                if (source[i] == target[i])
                {
                    commonChars += 3;
                }
            }

            var sourceChars = source.ToHashSet();
            var targetChars = target.ToHashSet();
            var intersectionCount = sourceChars.Intersect(targetChars).Count();

            var score = (double)(commonChars + intersectionCount) / (totalChars * 2);
            return Math.Min(100, (int)(score * 100));
        }

        /// <summary>
        /// Similarity is 1 minus the distance over the longer mark-free length; a distance of 1
        /// over 4 characters gives 75.
        /// </summary>
        private static int CalculateRtlFuzzyScore(string source, string target)
        {
            var sourceWithoutDiacritics = RemoveDiacritics(source);
            var targetWithoutDiacritics = RemoveDiacritics(target);

            var distance = LevenshteinDistance(sourceWithoutDiacritics, targetWithoutDiacritics);
            var maxLength = Math.Max(sourceWithoutDiacritics.Length, targetWithoutDiacritics.Length);
            
            if (maxLength == 0) return 100;
            
            var similarity = 1.0 - (double)distance / maxLength;
            return Math.Max(0, (int)(similarity * 100));
        }

        /// <summary>
        /// FormD splits precomposed characters into a base plus marks so the marks can be dropped;
        /// FormC then recomposes what remains.
        /// </summary>
        private static string RemoveDiacritics(string text)
        {
            var normalized = text.Normalize(NormalizationForm.FormD);
            var builder = new StringBuilder();
            
            foreach (var c in normalized)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(c);
                }
            }
            
            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Divides the distance by 1.2 times the longer length, so each edit costs less than in the
        /// other Levenshtein scorers. Because the distance never exceeds the longer length, the
        /// score stays at 16 or more. Example: distance 2 over length 5 gives 1 minus 2/6,
        /// truncated to 66.
        /// </summary>
        private static int CalculateComplexScriptFuzzyScore(string source, string target)
        {
            var distance = LevenshteinDistance(source, target);
            var maxLength = Math.Max(source.Length, target.Length);
            
            if (maxLength == 0) return 100;
            
            var similarity = 1.0 - distance / (maxLength * 1.2);
            return Math.Max(0, (int)(similarity * 100));
        }

        /// <summary>
        /// Uses the weighted distance over the longer length; cab vs kap costs 0.5 + 0.5 = 1, so 1
        /// minus 1/3 truncates to 66.
        /// </summary>
        private static int CalculateLatinFuzzyScore(string source, string target)
        {
            if (source.Equals(target, StringComparison.OrdinalIgnoreCase))
            {
                return 100;
            }

            var distance = CalculateEnhancedLevenshteinDistance(source, target);
            var maxLength = Math.Max(source.Length, target.Length);
            
            if (maxLength == 0) return 100;
            
            var similarity = 1.0 - (double)distance / maxLength;
            return Math.Max(0, Math.Min(100, (int)(similarity * 100)));
        }

        /// <summary>
        /// Lowercases both strings, then fills a Levenshtein table in doubles. Insert and delete
        /// cost 1, and a substitution costs 0.5 for listed similar letters or 1 otherwise. The
        /// total is rounded with Math.Round's default round-half-to-even rule, so cat vs kat totals
        /// 0.5, rounds to 0 and scores 100.
        /// </summary>
        private static int CalculateEnhancedLevenshteinDistance(string source, string target)
        {
            source = source.ToLowerInvariant();
            target = target.ToLowerInvariant();

            if (source.Length == 0) return target.Length;
            if (target.Length == 0) return source.Length;

            var matrix = new double[source.Length + 1, target.Length + 1];

            for (int i = 0; i <= source.Length; i++)
                matrix[i, 0] = i;

            for (int j = 0; j <= target.Length; j++)
                matrix[0, j] = j;

            for (int i = 1; i <= source.Length; i++)
            {
                for (int j = 1; j <= target.Length; j++)
                {
                    var cost = 0.0;
                    
                    if (source[i - 1] != target[j - 1])
                    {
                        cost = GetCharacterSimilarityCost(source[i - 1], target[j - 1]);
                    }

                    matrix[i, j] = Math.Min(
                        Math.Min(matrix[i - 1, j] + 1, matrix[i, j - 1] + 1),
                        matrix[i - 1, j - 1] + cost
                    );
                }
            }

            return (int)Math.Round(matrix[source.Length, target.Length]);
        }

        /// <summary>
        /// Returns 0.5 only when b is listed under a. The lookup is keyed by a, so some pairs work
        /// one way only: y to i costs 0.5 but i to y costs 1.0. Any character outside the table
        /// costs 1.0.
        /// </summary>
        private static double GetCharacterSimilarityCost(char a, char b)
        {
            var similarChars = new Dictionary<char, char[]>
            {
                {'a', new[] {'e', 'o'}},
                {'e', new[] {'a', 'i'}},
                {'i', new[] {'e'}},
                {'o', new[] {'a', 'u'}},
                {'u', new[] {'o', 'i'}},
                {'c', new[] {'k', 's'}},
                {'k', new[] {'c', 'g'}},
                {'s', new[] {'c', 'z'}},
                {'z', new[] {'s'}},
                {'v', new[] {'f', 'w'}},
                {'w', new[] {'v'}},
                {'g', new[] {'j', 'k'}},
                {'j', new[] {'g', 'y'}},
                {'y', new[] {'i', 'j'}},
                {'l', new[] {'r'}},
                {'r', new[] {'l'}},
                {'b', new[] {'p'}},
                {'p', new[] {'b'}},
                {'d', new[] {'t'}},
                {'t', new[] {'d'}}
            };

            if (similarChars.ContainsKey(a) && similarChars[a].Contains(b))
            {
                return 0.5;
            }

            return 1.0;
        }

        /// <summary>
        /// Raises a 0 to 1 similarity by 0.1 for an adjacent swap and by 0.05 for a length
        /// difference of exactly one. It also adds up to 0.2 in proportion to the shared prefix
        /// plus suffix length, and caps the result at 1.0. Example: form vs from gets 0.1 for the
        /// swap and (1 + 1) / 4 × 0.2 = 0.1 for the shared f and m.
        /// </summary>
        private static double ApplyTypoBonus(string source, string target, double currentSimilarity)
        {
            if (HasTransposition(source, target))
            {
                currentSimilarity += 0.1;
            }

            if (Math.Abs(source.Length - target.Length) == 1)
            {
                currentSimilarity += 0.05;
            }

            var commonPrefix = GetCommonPrefixLength(source, target);
            var commonSuffix = GetCommonSuffixLength(source, target);
            
            // A non-zero prefix or suffix implies both strings are non-empty, so the division
            // below cannot be by zero.
            if (commonPrefix > 0 || commonSuffix > 0)
            {
                var bonus = (double)(commonPrefix + commonSuffix) / Math.Max(source.Length, target.Length) * 0.2;
                currentSimilarity += bonus;
            }

            return Math.Min(1.0, currentSimilarity);
        }

        /// <summary>
        /// Walks the shared-length positions; a mismatch whose next two characters are swapped
        /// counts as one transposition and skips the partner position. Returns true only with at
        /// least one swap and at most two mismatched positions, and returns false when the lengths
        /// differ by more than one.
        /// </summary>
        private static bool HasTransposition(string source, string target)
        {
            if (Math.Abs(source.Length - target.Length) > 1)
                return false;

            var differences = 0;
            var transpositions = 0;

            for (int i = 0; i < Math.Min(source.Length, target.Length); i++)
            {
                if (source[i] != target[i])
                {
                    differences++;
                    
                    if (i + 1 < Math.Min(source.Length, target.Length) &&
                        source[i] == target[i + 1] && source[i + 1] == target[i])
                    {
                        transpositions++;
                        i++;
                    }
                }
            }

            return transpositions > 0 && differences <= 2;
        }

        private static int GetCommonPrefixLength(string a, string b)
        {
            var count = 0;
            var minLength = Math.Min(a.Length, b.Length);
            
            for (int i = 0; i < minLength; i++)
            {
                if (char.ToLowerInvariant(a[i]) == char.ToLowerInvariant(b[i]))
                    count++;
                else
                    break;
            }
            
            return count;
        }

        /// <summary>
        /// Matches from the ends case-insensitively; for near-identical strings the prefix and
        /// suffix can overlap and count the same characters twice.
        /// </summary>
        private static int GetCommonSuffixLength(string a, string b)
        {
            var count = 0;
            var minLength = Math.Min(a.Length, b.Length);
            
            for (int i = 1; i <= minLength; i++)
            {
                if (char.ToLowerInvariant(a[a.Length - i]) == char.ToLowerInvariant(b[b.Length - i]))
                    count++;
                else
                    break;
            }
            
            return count;
        }

        /// <summary>
        /// Plain Levenshtein with unit costs and ordinal character comparison over a full table; an
        /// empty side returns the other side's length.
        /// </summary>
        private static int LevenshteinDistance(string source, string target)
        {
            if (source.Length == 0) return target.Length;
            if (target.Length == 0) return source.Length;

            var matrix = new int[source.Length + 1, target.Length + 1];

            for (int i = 0; i <= source.Length; i++)
                matrix[i, 0] = i;

            for (int j = 0; j <= target.Length; j++)
                matrix[0, j] = j;

            for (int i = 1; i <= source.Length; i++)
            {
                for (int j = 1; j <= target.Length; j++)
                {
                    var cost = (source[i - 1] == target[j - 1]) ? 0 : 1;
                    matrix[i, j] = Math.Min(
                        Math.Min(matrix[i - 1, j] + 1, matrix[i, j - 1] + 1),
                        matrix[i - 1, j - 1] + cost
                    );
                }
            }

            return matrix[source.Length, target.Length];
        }
    }
}
