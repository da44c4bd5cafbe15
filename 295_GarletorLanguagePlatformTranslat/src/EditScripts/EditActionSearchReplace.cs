/*
 * Runs a regular expression replacement over the text elements of the target or source segment,
 * leaving tags untouched, and reports whether any text changed. Validate rejects an empty search
 * pattern.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Replaces text in the source or target segment of a unit; the tags stay as they are.
	/// </summary>
	[DataContract]
	public class EditActionSearchReplace : EditAction
	{
		[DataMember]
		public string SearchPattern { get; set; }

		[DataMember]
		public string ReplacementPattern { get; set; }

		[DataMember]
		public bool IgnoreCase { get; set; }

		[DataMember]
		public PatternType PatternType { get; set; }

		[DataMember]
		public bool ApplyToTarget { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			Segment segment = ApplyToTarget ? tu.TargetSegment : tu.SourceSegment;
			if (segment == null)
				return false;
			// In literal mode the pattern is escaped and every $ in the replacement is doubled. As
			// a result, "$5" is inserted as written instead of being read as a group reference.
			string pattern = PatternType == PatternType.Literal ? Regex.Escape(SearchPattern) : SearchPattern;
			string replacement = PatternType == PatternType.Literal ? (ReplacementPattern ?? string.Empty).Replace("$", "$$") : ReplacementPattern ?? string.Empty;
			Regex rx = new Regex(pattern, IgnoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.CultureInvariant);
			bool changed = false;
			foreach (SegmentElement e in segment.Elements)
			{
				Text t = e as Text;
				if (t?.Value == null)
					continue;
				string replaced = rx.Replace(t.Value, replacement);
				// The ordinal comparison counts even a change of case alone as a change.
				if (!string.Equals(replaced, t.Value, StringComparison.Ordinal))
				{
					t.Value = replaced;
					changed = true;
				}
			}
			// Tokens are cleared only when some text changed, so they are not kept from the old
			// text.
			if (changed)
				segment.Tokens = null;
			return changed;
		}

		public override void Validate(FieldDefinitions fields)
		{
			if (string.IsNullOrEmpty(SearchPattern))
				throw new LanguagePlatformException(ErrorCode.EditScriptEmptySearchPattern);
		}
	}
}
