/*
 * Splits a translation string into chunks marked by a comma-separated list of tag names, keeping
 * the text between marked chunks as chunks of its own. Without a tag list, the whole string is a
 * single chunk.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	public class ChunkInfoParser
	{
		private readonly string _chunkInfoTag;

		public ChunkInfoParser(string chunkInfoTag)
		{
			_chunkInfoTag = chunkInfoTag;
		}

		public List<string> ParseChunks(string segment)
		{
			var ret = new List<string>();
			// A null or empty tag setting yields one chunk holding the whole segment. A tag
			// setting made only of commas or spaces yields no tags, so the loop below also adds
			// the whole segment.
			if (string.IsNullOrEmpty(_chunkInfoTag))
			{
				ret.Add(segment);
			}
			else
			{
				// ex: _chunkInfoTag = "garletor:cs,garletor:c"

				// "garletor:cs,garletor:c" => "garletor:cs", "garletor:c"
				var tags = ParseTags(_chunkInfoTag);

				// "garletor:cs", "garletor:c" => "<garletor:cs>", "<garletor:c>"
				var startTags = GenerateStartTags(tags);

				// "garletor:cs", "garletor:c" => "</garletor:cs>", "</garletor:c>"
				var endTags = GenerateEndTags(tags);

				// Trace with tags "a,b" and segment "x<a>y</a>z": the first tag is found at 1, so
				// "x" is added. The text runs from 4 to the "</a>" at 5, so "y" is added. Scanning
				// resumes at 9, no tag is found, and "z" is added, giving ["x","y","z"]. An empty
				// segment yields an empty list.
				var startIndex = 0;
				while (startIndex < segment.Length)
				{
					int tagIndex;
					var tagStart = FindNextTag(segment, startTags, startIndex, out tagIndex);

					if (tagStart == -1)
					{
						ret.Add(segment.Substring(startIndex));
						break;
					}

					if (tagStart > startIndex)
					{
						// we need this only to add the text before the next start tag
						ret.Add(segment.Substring(startIndex, tagStart - startIndex));
					}

					var textStart = tagStart + startTags[tagIndex].Length;

					// Only the end tag matching the opening tag is searched for, so a different
					// tag inside a chunk stays in its text: "<a>y<b>z</b></a>" yields "y<b>z</b>".
					var tagEnd = segment.IndexOf(endTags[tagIndex], textStart);
					if (tagEnd == -1)
					{
						throw new ApplicationException("MT chunk tags are not well-formed: " + segment);
					}
					ret.Add(segment.Substring(textStart, tagEnd - textStart));

					startIndex = tagEnd + endTags[tagIndex].Length;
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns the earliest position at or after startIndex where any start tag occurs, and
		/// sets tagIndex to that tag; on a tie the tag listed first wins. Both are -1 when no tag
		/// occurs.
		/// </summary>
		private int FindNextTag(string segment, string[] startTags, int startIndex, out int tagIndex)
		{
			var ret = -1;
			tagIndex = -1;
			for (var i = 0; i < startTags.Length; i++)
			{
				var index = segment.IndexOf(startTags[i], startIndex);
				if (index != -1)
				{
					if (ret == -1 || index < ret)
					{
						ret = index;
						tagIndex = i;
					}
				}
			}
			return ret;
		}

		private string[] GenerateStartTags(string[] tags)
		{
			return tags.Select(t => "<" + t + ">").ToArray();
		}

		private string[] GenerateEndTags(string[] tags)
		{
			return tags.Select(t => "</" + t + ">").ToArray();
		}

		private string[] ParseTags(string tags)
		{
			return tags.Split(',').Select(t => t.Trim()).Where(t => !string.IsNullOrEmpty(t)).ToArray();
		}
	}
}
