using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis.Exports
{
	/// <summary>
	/// Writes the given segments as a bilingual document, one paragraph unit per segment, numbered
	/// from 1 in list order.
	/// </summary>
	internal class SegmentExportParser : AbstractBilingualParser
	{
		#region Private fields
		private ILanguageDirection _languageDirection;
		private List<ISegment> _segmentsToExport;
		private string _exportFilename;
		#endregion

		#region Object lifecycle
		/// <summary>
		/// Initializes a new instance of the SegmentExportParser class
		/// </summary>
		/// <param name="segmentsToExport">The list of segment to export to file</param>
		/// <param name="languageDirection">The ProjectApi language direction</param>
		public SegmentExportParser(List<ISegment> segmentsToExport, ILanguageDirection languageDirection)
		{
			_segmentsToExport = segmentsToExport;
			_languageDirection = languageDirection;
		}

		/// <summary>
		/// Initializes a new instance of the SegmentExportParser class whose file is named as the
		/// export file it is written to.
		/// </summary>
		public SegmentExportParser(List<ISegment> segmentsToExport, ILanguageDirection languageDirection, string exportFilename)
			: this(segmentsToExport, languageDirection)
		{
			_exportFilename = exportFilename;
		}
		#endregion

		#region AbstractBilingualParser implementation
		/// <summary>
		/// Emits the whole output in one call and returns false, so the parser is driven only once.
		/// </summary>
		public override bool ParseNext()
		{
			// Initialize output
			DocumentProperties.SourceLanguage = _languageDirection.SourceLanguage;
			DocumentProperties.TargetLanguage = _languageDirection.TargetLanguage;
			Output.Initialize(DocumentProperties);

			// Set the file properties
			IFileProperties fileProperties = ItemFactory.CreateFileProperties();
			fileProperties.FileConversionProperties.SourceLanguage = _languageDirection.SourceLanguage;
			fileProperties.FileConversionProperties.TargetLanguage = _languageDirection.TargetLanguage;
			fileProperties.FileConversionProperties.CreationDate = DateTime.Now;
			if (_exportFilename != null)
			{
				fileProperties.FileConversionProperties.OriginalFilePath = _exportFilename;
			}
			Output.SetFileProperties(fileProperties);

			// Both collections are shared across every segment of the file, so tag-id clashes are
			// detected between segments, not only within one.
			Dictionary<string, string> tagsEncountered = new Dictionary<string, string>();
			List<IStartTagProperties> startTagPropertiesEncountered = new List<IStartTagProperties>();

			// Create a paragraph unit for each segment to export
			int idCounter = 0;
			foreach (ISegment internalSegment in _segmentsToExport)
			{
				// Null entries are skipped without using up a segment id.
				if (internalSegment == null)
				{
					continue;
				}

				// Create the actual segment from the ISegment to create a new object
				// Adjust the ids as well
				ISegmentPairProperties segmentPairProperties = ItemFactory.CreateSegmentPairProperties();
				// Pre-increment makes the first exported segment id 1.
				segmentPairProperties.Id = new SegmentId(++idCounter);
				ISegment segment = ItemFactory.CreateSegment(segmentPairProperties);
				foreach (IAbstractMarkupData markupData in internalSegment)
				{
					// Markup is cloned so the original segments are not moved or altered by tag
					// renumbering or by being added to a new parent.
					segment.Add((IAbstractMarkupData)markupData.Clone());
				}

				// Remove duplicate tags from the segment and from the list of tags encountered
				SegmentExporterTagAdjuster exporterAdjuster = new SegmentExporterTagAdjuster()
				{
					TagsEncountered = tagsEncountered,
					StartTagPropertiesEncountered = startTagPropertiesEncountered
				};
				exporterAdjuster.VisitContainer(segment);

				// Segment pair
				IParagraphUnit segmentPair = ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
				// Any items already in the new paragraph source are moved into the segment before
				// the segment itself is added.
				segmentPair.Source.MoveAllItemsTo(segment);
				segmentPair.Source.Add(segment);
				Output.ProcessParagraphUnit(segmentPair);
			}

			Output.FileComplete();
			Output.Complete();

			return false;
		}
		#endregion

		#region private class SegmentExporterTagAdjuster
		/// <summary>
		/// A simple helper class used to adjust tags in segments
		/// being exported to file, so that the sub-segment structure of these tags is removed
		/// and repeated tags are given new tag ids if the association between tag and content
		/// is not the same as that of the tag with the same tag id already encountered
		/// </summary>
		private class SegmentExporterTagAdjuster : IMarkupDataVisitor
		{
			#region Private fields
			private List<IAbstractTag> _subSegmentsToRemove;
			/// <summary>
			/// Generated ids start from "adj10001", as _nextId is incremented before use.
			/// </summary>
			private int _nextId = 10000;
			#endregion

			#region Object lifecycle
			/// <summary>
			/// Initializes a new instance of the SegmentExporterTagAdjuster class.
			/// </summary>
			public SegmentExporterTagAdjuster()
			{
				_subSegmentsToRemove = new List<IAbstractTag>();
			}
			#endregion

			#region Public properties
			/// <summary>
			/// Gets or sets the dictionary used to store encountered tags, so as to avoid duplicate tags with the same id
			/// </summary>
			public Dictionary<string, string> TagsEncountered { get; set; }

			/// <summary>
			/// Gets or sets the list of StartTagProperties encountered; allows for tags with same tag id and content/association,
			/// but different StartTagProperties, e.g. where one has a nested segment and the other does not, to be treated as
			/// different tags
			/// </summary>
			public List<IStartTagProperties> StartTagPropertiesEncountered { get; set; }
			#endregion

			#region IMarkupDataVisitor implementation
			/// <summary>
			/// Tags are collected during the walk and their sub-segment references are cleared only
			/// after it, so the walk does not see the structure change under it.
			/// </summary>
			public void VisitContainer(IAbstractMarkupDataContainer container)
			{
				if (container == null || TagsEncountered == null)
				{
					return;
				}

				// Duplicate tags cannot exist in the same container, so differences are dealt with as
				// they occur, rather than via a container-wide dictionary that compares tags encountered
				foreach (IAbstractMarkupData abstractMarkupData in container.AllSubItems)
				{
					abstractMarkupData.AcceptVisitor(this);
				}

				// All tags with subsegments could not be dealt with while being parsed; they have now
				// been parsed, and so count as being parsed and can have their sub-segments removed
				foreach (IAbstractTag tag in _subSegmentsToRemove)
				{
					tag.ClearSubSegmentReferences();
				}
			}

			public void VisitCommentMarker(ICommentMarker commentMarker)
			{
				// Ignore
			}

			public void VisitLocationMarker(ILocationMarker location)
			{
				// Ignore
			}

			public void VisitLockedContent(ILockedContent lockedContent)
			{
				if (lockedContent == null || TagsEncountered == null)
				{
					return;
				}

				// Just visit all content in case there is a container which contains actual nested
				// sub-containers that also need to be visited
				foreach (IAbstractMarkupData abstractMarkupData in lockedContent.Content.AllSubItems)
				{
					abstractMarkupData.AcceptVisitor(this);
				}

				// All tags with subsegments could not be dealt with while being parsed; they have now
				// been parsed, and so count as being parsed and can have their sub-segments removed
				foreach (IAbstractTag tag in _subSegmentsToRemove)
				{
					tag.ClearSubSegmentReferences();
				}
			}

			public void VisitOtherMarker(IOtherMarker marker)
			{
				// Ignore
			}

			public void VisitPlaceholderTag(IPlaceholderTag tag)
			{
				ProcessTag(tag);
			}

			public void VisitRevisionMarker(IRevisionMarker revisionMarker)
			{
				// Ignore
			}

			public void VisitSegment(ISegment segment)
			{
				// The root segment can be naively ignored since it's not a tag
			}

			public void VisitTagPair(ITagPair tagPair)
			{
				ProcessTag(tagPair);
			}

			public void VisitText(IText text)
			{
				// Ignore
			}
			#endregion

			private string GetNextTagId()
			{
				string nextId;
				// Skips any candidate already present in TagsEncountered, so a generated id never
				// collides with an existing tag id.
				while (TagsEncountered.TryGetValue((nextId = string.Format("adj{0}", ++_nextId)), out _)) { }

				return nextId;
			}

			private void ProcessTag(IAbstractTag tag)
			{
				if (tag == null)
				{
					return;
				}

				// If the tag has a subsegment, remove it
				if (tag.SubSegments != null)
				{
					_subSegmentsToRemove.Add(tag);
				}

				bool allocateNewTagId = true;
				IStartTagProperties tagStartTagProperties = tag.TagProperties as IStartTagProperties;
				// A repeated tag id keeps its id only when the content matches and the same
				// start-tag properties object was seen before; placeholders, having no start-tag
				// properties, always get a new id on repeat.
				if (TagsEncountered.TryGetValue(tag.TagProperties.TagId.Id, out string tagText))
				{
					// The tag has already been encountered; check if it's the same
					if (tag.TagProperties.TagContent == tagText && tagStartTagProperties != null && StartTagPropertiesEncountered.Contains(tagStartTagProperties))
					{
						// No change required
						allocateNewTagId = false;
					}

					if (allocateNewTagId)
					{
						// Give the tag a new tag id
						tag.TagProperties.TagId = new TagId(GetNextTagId());
					}
				}

				if (tagStartTagProperties != null && !StartTagPropertiesEncountered.Contains(tagStartTagProperties))
				{
					// We've not encountered this specific start tag before, so add it to the list
					StartTagPropertiesEncountered.Add(tagStartTagProperties);
				}

				// Add the tag to the list of encountered tags
				if (allocateNewTagId)
				{
					TagsEncountered.Add(tag.TagProperties.TagId.Id, tag.TagProperties.TagContent);
				}
			}
		}
		#endregion
	}
}
