/*
 * Holds one segment's data for a TM update: the segment pair with its context segments, file
 * properties, import result, messages and a translation hash.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	internal class TranslationUpdateSegment : ITranslationUpdateSegment
	{
		public TranslationUpdateSegment()
		{
			// Messages starts as an empty list, so callers can add to it straight away.
			Messages = new List<string>();
		}

		public ISegmentPair Segment { get; set; }

		public ISegmentPair[] ContextSegments { get; set; }

		public IFileProperties FileProperties { get; set; }

		public ImportResult ImportResult { get; set; }

		public List<string> Messages { get; set; }

		public int TranslationHash { get; set; }
	}
}
