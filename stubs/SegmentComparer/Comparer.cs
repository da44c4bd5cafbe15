// Stand-in for SegmentComparer.Comparer (SegmentComparer library): compares the sections of two versions of a
// segment word by word (or character by character), with tags as single tokens, by their longest common subsequence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SegmentComparer.Structure;

namespace SegmentComparer
{
	public class Comparer
	{
		private static readonly Regex WordTokens = new Regex(@"\w+|\s+|[^\w\s]", RegexOptions.Compiled);

		public ComparisonResult CompareSegment(string segmentId, List<Section> originalSections, List<Section> updatedSections,
			bool includeTagsInComparison)
		{
			return CompareSegment(segmentId, originalSections, updatedSections, includeTagsInComparison, 0, false, 0);
		}

		/// <param name="includeTagsInComparison">When false, tags are matched by kind only, so changed tag ids or
		/// markup are not reported.</param>
		/// <param name="consolidationThreshold">With <paramref name="consolidateChanges"/>, an unchanged run of text
		/// shorter than this many characters (or of white space only) between two changes is reported inside the
		/// changes.</param>
		/// <param name="consolidateChanges">Joins changes separated by short unchanged runs.</param>
		/// <param name="comparisonLevel">0 compares words; any other value compares characters.</param>
		public ComparisonResult CompareSegment(string segmentId, List<Section> originalSections, List<Section> updatedSections,
			bool includeTagsInComparison, int consolidationThreshold, bool consolidateChanges, int comparisonLevel)
		{
			var first = Tokenize(originalSections, comparisonLevel);
			var second = Tokenize(updatedSections, comparisonLevel);
			var steps = Align(first, second, includeTagsInComparison);
			if (consolidateChanges)
			{
				steps = Consolidate(steps, consolidationThreshold);
			}
			return new ComparisonResult { SegmentId = segmentId, ComparisonUnits = BuildUnits(steps) };
		}

		private static List<Section> Tokenize(IEnumerable<Section> sections, int comparisonLevel)
		{
			var tokens = new List<Section>();
			foreach (var section in sections ?? Enumerable.Empty<Section>())
			{
				if (section is Text text)
				{
					var value = text.Value ?? string.Empty;
					if (comparisonLevel == 0)
					{
						tokens.AddRange(WordTokens.Matches(value).Cast<Match>().Select(m => new Text { Value = m.Value }));
					}
					else
					{
						tokens.AddRange(value.Select(c => new Text { Value = c.ToString() }));
					}
				}
				else if (section != null)
				{
					tokens.Add(section);
				}
			}
			return tokens;
		}

		private static bool Same(Section a, Section b, bool includeTags)
		{
			if (a is Text ta && b is Text tb)
			{
				return string.Equals(ta.Value, tb.Value, StringComparison.Ordinal);
			}
			if (a is Tag ga && b is Tag gb)
			{
				return ga.Type == gb.Type && (!includeTags || (ga.Id == gb.Id && ga.Name == gb.Name && ga.Text == gb.Text));
			}
			return false;
		}

		/// <summary>
		/// The edit steps from the first token list to the second: common tokens (taken from the second version),
		/// removed ones and new ones, removals before insertions at each change.
		/// </summary>
		private static List<KeyValuePair<ComparisonUnit.ComparisonType, Section>> Align(List<Section> first, List<Section> second, bool includeTags)
		{
			int n = first.Count, m = second.Count;
			var lcs = new int[n + 1, m + 1];
			for (int i = n - 1; i >= 0; i--)
			{
				for (int j = m - 1; j >= 0; j--)
				{
					lcs[i, j] = Same(first[i], second[j], includeTags) ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
				}
			}
			var steps = new List<KeyValuePair<ComparisonUnit.ComparisonType, Section>>();
			int x = 0, y = 0;
			var removed = new List<Section>();
			var added = new List<Section>();
			void Flush()
			{
				steps.AddRange(removed.Select(s => Step(ComparisonUnit.ComparisonType.Removed, s)));
				steps.AddRange(added.Select(s => Step(ComparisonUnit.ComparisonType.New, s)));
				removed.Clear();
				added.Clear();
			}
			while (x < n || y < m)
			{
				if (x < n && y < m && Same(first[x], second[y], includeTags))
				{
					Flush();
					steps.Add(Step(ComparisonUnit.ComparisonType.Identical, second[y]));
					x++;
					y++;
				}
				else if (y < m && (x == n || lcs[x, y + 1] >= lcs[x + 1, y]))
				{
					added.Add(second[y++]);
				}
				else
				{
					removed.Add(first[x++]);
				}
			}
			Flush();
			return steps;
		}

		private static KeyValuePair<ComparisonUnit.ComparisonType, Section> Step(ComparisonUnit.ComparisonType type, Section section)
		{
			return new KeyValuePair<ComparisonUnit.ComparisonType, Section>(type, section);
		}

		/// <summary>
		/// Short unchanged text runs between changes join the changes around them: their text counts as removed and
		/// new, and each joined stretch reads as one removal followed by one insertion.
		/// </summary>
		private static List<KeyValuePair<ComparisonUnit.ComparisonType, Section>> Consolidate(
			List<KeyValuePair<ComparisonUnit.ComparisonType, Section>> steps, int threshold)
		{
			var result = new List<KeyValuePair<ComparisonUnit.ComparisonType, Section>>();
			var removed = new List<Section>();
			var added = new List<Section>();
			void Flush()
			{
				result.AddRange(removed.Select(s => Step(ComparisonUnit.ComparisonType.Removed, s)));
				result.AddRange(added.Select(s => Step(ComparisonUnit.ComparisonType.New, s)));
				removed.Clear();
				added.Clear();
			}
			int i = 0;
			while (i < steps.Count)
			{
				var kind = steps[i].Key;
				if (kind == ComparisonUnit.ComparisonType.Removed)
				{
					removed.Add(steps[i++].Value);
					continue;
				}
				if (kind == ComparisonUnit.ComparisonType.New)
				{
					added.Add(steps[i++].Value);
					continue;
				}
				int end = i;
				while (end < steps.Count && steps[end].Key == ComparisonUnit.ComparisonType.Identical)
				{
					end++;
				}
				var run = steps.GetRange(i, end - i);
				bool betweenChanges = (removed.Count > 0 || added.Count > 0) && end < steps.Count;
				string runText = run.All(s => s.Value is Text) ? string.Concat(run.Select(s => ((Text)s.Value).Value)) : null;
				if (betweenChanges && runText != null && (runText.Trim().Length == 0 || runText.Length < threshold))
				{
					removed.Add(new Text { Value = runText });
					added.Add(new Text { Value = runText });
				}
				else
				{
					Flush();
					result.AddRange(run);
				}
				i = end;
			}
			Flush();
			return result;
		}

		private static List<ComparisonUnit> BuildUnits(List<KeyValuePair<ComparisonUnit.ComparisonType, Section>> steps)
		{
			var units = new List<ComparisonUnit>();
			foreach (var step in steps)
			{
				var unit = units.LastOrDefault();
				if (unit == null || unit.Type != step.Key)
				{
					unit = new ComparisonUnit(step.Key);
					units.Add(unit);
				}
				if (step.Value is Text text && unit.Sections.LastOrDefault() is Text last)
				{
					unit.Sections[unit.Sections.Count - 1] = new Text { Value = last.Value + text.Value };
				}
				else
				{
					unit.Sections.Add(step.Value);
				}
			}
			return units;
		}
	}
}
