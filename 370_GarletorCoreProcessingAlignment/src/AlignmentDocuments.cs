using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Core.Processing.Alignment
{
	/// <summary>
	/// Reads the documents an alignment is made of through the file type framework, and writes and reads the content
	/// of alignment files: the aligned paragraph unit as a bilingual file of two paragraph units, the left document's
	/// segments in the first and the right document's in the second.
	/// </summary>
	internal class AlignmentDocuments
	{
		private readonly IFileTypeManager _filterManager;
		private readonly ICultureMetadataManager _cultureMetadataManager;
		private readonly IDocumentItemFactory _itemFactory = new DocumentItemFactory();

		public AlignmentDocuments(IFileTypeManager filterManager, ICultureMetadataManager cultureMetadataManager)
		{
			_filterManager = filterManager ?? throw new ArgumentNullException(nameof(filterManager));
			_cultureMetadataManager = cultureMetadataManager;
		}

		public IDocumentItemFactory ItemFactory => _itemFactory;

		/// <summary>
		/// Collects the paragraph units a converter hands on, with the document and file properties.
		/// </summary>
		private class Collector : AbstractBilingualContentProcessor
		{
			public readonly List<IParagraphUnit> ParagraphUnits = new List<IParagraphUnit>();
			public IDocumentProperties DocumentProperties;

			public override void Initialize(IDocumentProperties documentInfo)
			{
				DocumentProperties = documentInfo;
				base.Initialize(documentInfo);
			}

			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				ParagraphUnits.Add(paragraphUnit);
				base.ProcessParagraphUnit(paragraphUnit);
			}
		}

		/// <summary>
		/// The segments of a native document, split into sentences by the rules of its language, in document order.
		/// </summary>
		public List<ISegment> ReadNativeSegments(string path, string language, string otherLanguage, IResourceDataAccessor resources,
			EventHandler<MessageEventArgs> messageHandler)
		{
			Collector collector = Read(path, messageHandler, out IMultiFileConverter converter);

			Segmentor segmentor = new Segmentor(new Garletor.Core.LanguageProcessing.Segmentation.Settings(), ResourceDataAccessorAsyncWrapper.GetWrapper(resources), _cultureMetadataManager) { ItemFactory = converter.ItemFactory ?? _itemFactory };
			IDocumentProperties documentProperties = _itemFactory.CreateDocumentProperties();
			documentProperties.SourceLanguage = new Language(language);
			documentProperties.TargetLanguage = new Language(otherLanguage);
			segmentor.Initialize(documentProperties);
			segmentor.SetFileProperties(null);
			List<ISegment> segments = new List<ISegment>();
			foreach (IParagraphUnit paragraphUnit in collector.ParagraphUnits.Where(p => !p.IsStructure))
			{
				segmentor.ProcessParagraphUnit(paragraphUnit);
				segments.AddRange(paragraphUnit.Source.AllSubItems.OfType<ISegment>().Where(HasText));
			}
			return segments;
		}

		/// <summary>
		/// The target segments of a bilingual file, each with the id of its paragraph unit, in document order; an empty
		/// target is read as its source, as the file's generated target document holds it.
		/// </summary>
		public List<KeyValuePair<ParagraphUnitId, ISegment>> ReadBilingualTargetSegments(string path, EventHandler<MessageEventArgs> messageHandler)
		{
			List<KeyValuePair<ParagraphUnitId, ISegment>> segments = new List<KeyValuePair<ParagraphUnitId, ISegment>>();
			foreach (IParagraphUnit paragraphUnit in Read(path, messageHandler, out _).ParagraphUnits.Where(p => !p.IsStructure))
			{
				foreach (ISegmentPair pair in paragraphUnit.SegmentPairs)
				{
					if (pair.Target != null)
					{
						segments.Add(new KeyValuePair<ParagraphUnitId, ISegment>(paragraphUnit.Properties.ParagraphUnitId, HasText(pair.Target) ? pair.Target : pair.Source));
					}
				}
			}
			return segments;
		}

		/// <summary>
		/// Reads a document (native or bilingual) through the file type that takes it.
		/// </summary>
		private Collector Read(string path, EventHandler<MessageEventArgs> messageHandler, out IMultiFileConverter converter)
		{
			converter = _filterManager.GetConverter(path, messageHandler);
			if (converter == null)
			{
				throw new FileTypeSupportException(string.Format(StringResources.NoFileTypeForFile, path));
			}
			Collector collector = new Collector();
			converter.AddBilingualProcessor(collector);
			converter.Parse();
			return collector;
		}

		/// <summary>
		/// One paragraph unit of the two documents' segments: the left ones in its source, numbered from 1, the right
		/// ones in its target, numbered on after them, so no two segments of it share an id.
		/// </summary>
		public IParagraphUnit CreateAlignedParagraphUnit(IEnumerable<ISegment> leftSegments, IEnumerable<ISegment> rightSegments)
		{
			IParagraphUnit paragraphUnit = _itemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
			long id = 0;
			foreach (ISegment segment in leftSegments)
			{
				paragraphUnit.Source.Add(CopySegment(segment, ++id));
			}
			foreach (ISegment segment in rightSegments)
			{
				paragraphUnit.Target.Add(CopySegment(segment, ++id));
			}
			return paragraphUnit;
		}

		/// <summary>
		/// A copy of the segment's content in a new segment of the given id.
		/// </summary>
		public ISegment CopySegment(ISegment segment, long id)
		{
			ISegmentPairProperties properties = _itemFactory.CreateSegmentPairProperties();
			properties.Id = new SegmentId(id);
			ISegment copy = _itemFactory.CreateSegment(properties);
			foreach (IAbstractMarkupData item in segment)
			{
				copy.Add((IAbstractMarkupData)item.Clone());
			}
			return copy;
		}

		/// <summary>
		/// Writes the aligned paragraph unit to a bilingual file: its source segments as the first paragraph unit
		/// (under the aligned unit's id), its target segments as the source of the second, each with an empty target.
		/// </summary>
		public void WriteAlignedContent(IParagraphUnit paragraphUnit, string leftLanguage, string rightLanguage, string path)
		{
			IBilingualDocumentWriter writer = _filterManager.DefaultBilingualFileTypeDefinition.BuildBilingualDocumentGenerator().Writer;
			writer.OutputFilePath = path;
			using (writer)
			{
				IDocumentProperties documentProperties = _itemFactory.CreateDocumentProperties();
				documentProperties.SourceLanguage = new Language(leftLanguage);
				documentProperties.TargetLanguage = new Language(rightLanguage);
				writer.Initialize(documentProperties);
				IFileProperties fileProperties = _itemFactory.CreateFileProperties();
				fileProperties.FileConversionProperties.OriginalFilePath = path;
				fileProperties.FileConversionProperties.FileTypeDefinitionId =
					_filterManager.DefaultBilingualFileTypeDefinition.FileTypeInformation.FileTypeDefinitionId;
				writer.SetFileProperties(fileProperties);
				writer.ProcessParagraphUnit(Side(paragraphUnit.Properties.ParagraphUnitId, paragraphUnit.Source));
				writer.ProcessParagraphUnit(Side(new ParagraphUnitId(paragraphUnit.Properties.ParagraphUnitId.Id + "-right"), paragraphUnit.Target));
				writer.FileComplete();
				writer.Complete();
			}
		}

		private IParagraphUnit Side(ParagraphUnitId id, IParagraph paragraph)
		{
			IParagraphUnit side = _itemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
			side.Properties.ParagraphUnitId = id;
			foreach (ISegment segment in paragraph.AllSubItems.OfType<ISegment>())
			{
				ISegment source = CopySegment(segment, long.Parse(segment.Properties.Id.Id));
				side.Source.Add(source);
				side.Target.Add(_itemFactory.CreateSegment(source.Properties));
			}
			return side;
		}

		/// <summary>
		/// Reads what <see cref="WriteAlignedContent"/> wrote back into one paragraph unit.
		/// </summary>
		public IParagraphUnit ReadAlignedContent(string path, EventHandler<MessageEventArgs> messageHandler)
		{
			List<IParagraphUnit> read = Read(path, messageHandler, out _).ParagraphUnits.Where(p => !p.IsStructure).ToList();
			if (read.Count != 2)
			{
				throw new FileTypeSupportException(string.Format(StringResources.InvalidAlignedContent, path));
			}
			IParagraphUnit paragraphUnit = _itemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
			paragraphUnit.Properties.ParagraphUnitId = read[0].Properties.ParagraphUnitId;
			foreach (ISegment segment in read[0].Source.AllSubItems.OfType<ISegment>())
			{
				paragraphUnit.Source.Add(CopySegment(segment, long.Parse(segment.Properties.Id.Id)));
			}
			foreach (ISegment segment in read[1].Source.AllSubItems.OfType<ISegment>())
			{
				paragraphUnit.Target.Add(CopySegment(segment, long.Parse(segment.Properties.Id.Id)));
			}
			return paragraphUnit;
		}

		/// <summary>
		/// The plain text of a segment.
		/// </summary>
		public static string TextOf(ISegment segment)
		{
			return string.Concat(segment.AllSubItems.OfType<IText>().Select(t => t.Properties.Text));
		}

		private static bool HasText(ISegment segment)
		{
			return !string.IsNullOrWhiteSpace(TextOf(segment));
		}
	}
}
