using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Lingua;
using Garletor.TranslationResourcesApi.TM.Common;

namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Marks repeated source segments by their identity hash. The first occurrence waits in an
	/// unmatched dictionary; once a second one arrives, both are added to the repetition table.
	/// </summary>
	internal class RepetitionTableUpdater
	{
		/// <summary>
		/// Meta key that is used to identify the segment identify hash stored on the improted document segment
		/// </summary>
		public const string SegmentIdentityHashKey = "SegmentIdentityHash";

		/// <summary>
		/// Contains unmatched segments keyed by their identity hashes to improve lookup performance.
		/// </summary>
		private Dictionary<string, ISegmentPair> _unmatchedSegments;

		/// <summary>
		/// Initialize must be called before ProcessSegment, because the document properties and the
		/// unmatched dictionary are only set there.
		/// </summary>
		public RepetitionTableUpdater(CultureInfo sourceLanguage, LanguageTools languageTools, IDocumentItemFactory itemFactory)
		{
			SourceLanguage = sourceLanguage;
			LanguageTools = languageTools;
			ItemFactory = itemFactory;
		}

		/// <summary>
		/// Gets the repetition table.
		/// </summary>
		protected IRepetitionsTable RepetitionTable
		{
			get
			{
				// Returns null before Initialize is called, so any table access before then
				// throws.
				if (DocumentProperties == null) return null;
				return DocumentProperties.Repetitions;
			}
		}

		/// <summary>
		/// Gets the source language.
		/// </summary>
		protected CultureInfo SourceLanguage { get; private set; }

		/// <summary>
		/// Gets the language tools.
		/// </summary>
		protected LanguageTools LanguageTools { get; private set; }

		/// <summary>
		/// Gets the document properties.
		/// </summary>
		protected IDocumentProperties DocumentProperties { get; private set; }

		/// <summary>
		/// Gets the item factory.
		/// </summary>
		protected IDocumentItemFactory ItemFactory { get; private set; }

		/// <summary>
		/// Initializes this repetition updater with the specified document properties.
		/// </summary>
		/// <param name="documentProperties">The document properties.</param>
		public void Initialize(IDocumentProperties documentProperties)
		{
			// Initialize calls RepetitionTable.Clear() straight away, so a null documentProperties
			// makes it throw. Each call also drops every pending unmatched segment.
			DocumentProperties = documentProperties;

			// Clear the repetition table
			RepetitionTable.Clear();

			// Initialize the unmatched segments dictionary
			_unmatchedSegments = new Dictionary<string, ISegmentPair>();
		}

		/// <summary>
		/// Processes the specified segment pair for repetition.
		/// </summary>
		/// <param name="segmentPair">The segment pair.</param>
		public void ProcessSegment(ISegmentPair segmentPair)
		{
			// Get segment identity hash
			var repetitionId = GetSegmentIdentityHash(segmentPair);

			// Is this segment in the repetition table?
			var repetitionList = RepetitionTable.GetRepetitions(repetitionId);

			// Once a hash is in the table, every later segment with that hash is added straight to
			// it. The unmatched dictionary only ever holds the first occurrence of a hash.
			if (repetitionList != null && repetitionList.Count > 0)
			{
				// The segment is a repetition
				SetSegmentAsRepetition(segmentPair, repetitionId);
			}
			else
			{
				// Otherwise the segment is not yet repeated so check in the unmatched
				// segments dictionary
				ISegmentPair unmatchedSegmentPair;
				// The first occurrence is only marked when a second one appears. A hash seen just
				// once never enters the table.
				if (_unmatchedSegments.TryGetValue(repetitionId.Id, out unmatchedSegmentPair))
				{
					// The segment was previously unmatched but is now a repetition

					// Set the repetition's translation origin
					SetSegmentAsRepetition(unmatchedSegmentPair, repetitionId);

					// Set the new segment's translation origin
					SetSegmentAsRepetition(segmentPair ,repetitionId);

					// Remove entry from the unmatched segments dictionary
					_unmatchedSegments.Remove(repetitionId.Id);
				}
				else
				{
					// If unmatched add the segment to the unmatched segments dictionary
					_unmatchedSegments.Add(repetitionId.Id, segmentPair);

					// Also remove any existing repetition id
					if(!string.IsNullOrEmpty(segmentPair.Properties.TranslationOrigin.RepetitionTableId.Id))
					{
						// A single occurrence keeps no repetition id left over from an earlier
						// pass, so it no longer looks repeated.
						ClearSegmentRepetitionId(segmentPair);
					}
				}
			}
		}

		#region Private Methods
		
		/// <summary>
		/// Sets the segment as repetition.
		/// </summary>
		/// <param name="segmentPair">The segment pair.</param>
		/// <param name="repetitionId">The repetition id.</param>
		private void SetSegmentAsRepetition(ISegmentPair segmentPair, RepetitionId repetitionId)
		{
			// This must run first, because a segment may still have no translation origin to write
			// the id into.
			CheckTranslationOrigin(segmentPair.Properties);

			// Set the repetition's translation origin
			segmentPair.Properties.TranslationOrigin.RepetitionTableId = repetitionId;

			// Add the repetition to the repetition table
			RepetitionTable.Add(repetitionId, segmentPair.Source.ParentParagraphUnit.Properties.ParagraphUnitId,
								segmentPair.Properties.Id);
		}

		/// <summary>
		/// Clears the segment repetition id.
		/// </summary>
		/// <param name="segmentPair">The segment pair.</param>
		private static void ClearSegmentRepetitionId(ISegmentPair segmentPair)
		{
			// if no TO already, nothing to do
			if (segmentPair.Properties.TranslationOrigin == null) return;
			// An empty RepetitionId marks the segment as not repeated. ProcessSegment spots this
			// through an empty Id string.
			segmentPair.Properties.TranslationOrigin.RepetitionTableId = new RepetitionId();
		}

		/// <summary>
		/// Gets the segment identity hash.
		/// </summary>
		/// <param name="segmentPair">The segment pair.</param>
		/// <returns></returns>
		private RepetitionId GetSegmentIdentityHash(ISegmentPair segmentPair)
		{
			// Creates the translation origin first, so the metadata lookup and store below always
			// have a target.
			CheckTranslationOrigin(segmentPair.Properties);

			// Has the segment identity hash already been computed?
			if (segmentPair.Properties.TranslationOrigin.MetaDataContainsKey(SegmentIdentityHashKey))
			{
				// Reuses the hash cached by an earlier pass. If the source text was edited after
				// the hash was stored, the old value is still used.
				return new RepetitionId(segmentPair.Properties.TranslationOrigin[SegmentIdentityHashKey]);
			}

			// NOTE: We don't leverage the translation origin repetition table id as it seems
			// to not support very long strings and will truncate the hash, also it doesn't
			// appear to support i18n text.

			var identityStringHash = LanguageToolsHelpers.ComputeIdentityStringHash(LanguageTools,
				SourceLanguage,
				segmentPair.Source, true);

			// Store this computed value in the segment pair's translation origin meta data
			segmentPair.Properties.TranslationOrigin.SetMetaData(SegmentIdentityHashKey, identityStringHash);

			// The same hash is cached in the metadata, so later passes skip recomputing it.
			return new RepetitionId(identityStringHash);
		}


		/// <summary>
		/// Checks the translation origin.
		/// </summary>
		/// <param name="segmentProperties">The segment properties.</param>
		private void CheckTranslationOrigin(ISegmentPairProperties segmentProperties)
		{
			// A segment can arrive with no translation origin at all. It gets a new one from the
			// item factory.
			if (segmentProperties.TranslationOrigin == null)
			{
				segmentProperties.TranslationOrigin = ItemFactory.CreateTranslationOrigin();
			}
		}
		#endregion
	}
	
}
