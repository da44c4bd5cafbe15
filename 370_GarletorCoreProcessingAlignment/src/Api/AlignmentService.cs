using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Compression;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.Core.Processing.Alignment.Api
{
	using GarletorAlignPackage = Garletor.Core.Processing.Alignment.GarletorAlignPackage.GarletorAlignPackage;
	using GarletorRetrofitPackage = Garletor.Core.Processing.Alignment.GarletorAlignPackage.GarletorRetrofitPackage;
	using PackageXml = Garletor.Core.Processing.Alignment.GarletorAlignPackage.PackageXml;

	/// <summary>
	/// Aligns documents and keeps alignments in files. Documents are read through the file type manager it is given
	/// and split into sentences by the rules of their languages; the sentences are paired by their lengths around the
	/// alignments that must stand (anchors). An alignment file holds the alignments and the aligned content (one
	/// paragraph unit: the left document's segments as its source, the right document's as its target); a retrofit
	/// file holds the alignment of a bilingual file's target segments with its reviewed target document, from which
	/// the bilingual file is then updated.
	/// </summary>
	public class AlignmentService
	{
		/// <summary>
		/// The version of the alignment file format written.
		/// </summary>
		public const int GarletorAlignVersion = 3;

		private readonly IFileTypeManager _filterManager;
		private readonly AlignmentDocuments _documents;

		public AlignmentService(IFileTypeManager filterManager, ICultureMetadataManager cultureMetadataManager)
		{
			_filterManager = filterManager ?? throw new ArgumentNullException(nameof(filterManager));
			_documents = new AlignmentDocuments(filterManager, cultureMetadataManager);
		}

		#region Alignment files

		/// <summary>
		/// Aligns the left (source) document with the right (target) document and writes the alignment file. Anchors
		/// are alignments that must stand, their segments named by segment id as the documents are numbered here
		/// (the left document's sentences from 1, the right document's on after them); null for none.
		/// </summary>
		public void Align(string leftFilePath, string rightFilePath, string outputFilePath, AlignmentFileFormat fileFormat, AlignmentSettings settings,
			IEnumerable<AlignmentData> anchors, EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			if (fileFormat != AlignmentFileFormat.GarletorAlign3)
			{
				throw new ArgumentException(string.Format(StringResources.UnsupportedFileFormat, fileFormat), nameof(fileFormat));
			}
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}
			Report(progressHandler, 0);
			List<ISegment> left = _documents.ReadNativeSegments(leftFilePath, settings.SourceLanguage, settings.TargetLanguage, settings.ResourceDataAccessor, messageHandler);
			Report(progressHandler, 30);
			List<ISegment> right = _documents.ReadNativeSegments(rightFilePath, settings.TargetLanguage, settings.SourceLanguage, settings.ResourceDataAccessor, messageHandler);
			Report(progressHandler, 60);

			GarletorAlignPackage package = new GarletorAlignPackage
			{
				ParagraphUnit = _documents.CreateAlignedParagraphUnit(left, right),
				AlignmentSettingsInfo =
				{
					AlignmentMode = settings.AlignmentMode,
					LeftDocumentLanguage = settings.SourceLanguage,
					RightDocumentLanguage = settings.TargetLanguage,
					TmPath = string.Empty,
					Version = GarletorAlignVersion
				}
			};
			package.Alignments = AlignParagraphUnit(package.ParagraphUnit, anchors, false);
			Report(progressHandler, 80);
			WritePackage(package, outputFilePath, ContentSource.Bilingualfile, messageHandler);
			Report(progressHandler, 100);
		}

		/// <summary>
		/// Reads an alignment file. With readContent the aligned content is read too: it is extracted to the aligned
		/// bilingual file path given (a temporary file when null), which the package then names.
		/// </summary>
		public GarletorAlignPackage ImportGarletorAlignPackage(string filePath, string alignedBilingualFilePath, bool readContent,
			EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			GarletorAlignPackage package = new GarletorAlignPackage();
			ReadPackage(filePath, package, alignedBilingualFilePath, readContent, progressHandler, messageHandler);
			return package;
		}

		/// <summary>
		/// Writes the package to the alignment file: its alignments, and its content as the content source says.
		/// </summary>
		public void UpdateGarletorAlignPackage(GarletorAlignPackage package, string filePath, ContentSource contentSource,
			EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			Report(progressHandler, 0);
			WritePackage(package, filePath, contentSource, messageHandler);
			Report(progressHandler, 100);
		}

		/// <summary>
		/// Aligns the package's content anew: its confirmed alignments stand as anchors, the others are made again.
		/// </summary>
		public GarletorAlignPackage RealignGarletorAlignPackage(GarletorAlignPackage package, EventHandler<AlignmentProgressEventArgs> progressHandler,
			EventHandler<MessageEventArgs> messageHandler)
		{
			if (package == null || package.ParagraphUnit == null)
			{
				throw new ArgumentException(StringResources.PackageWithoutContent, nameof(package));
			}
			Report(progressHandler, 0);
			GarletorAlignPackage realigned = package is GarletorRetrofitPackage ? package : new GarletorAlignPackage
			{
				AlignmentSettingsInfo = package.AlignmentSettingsInfo,
				AlignedBilingualFilePath = package.AlignedBilingualFilePath,
				ParagraphUnit = package.ParagraphUnit
			};
			realigned.Alignments = AlignParagraphUnit(package.ParagraphUnit, package.Alignments.Where(a => a.Confirmed), true);
			Report(progressHandler, 100);
			return realigned;
		}

		/// <summary>
		/// Writes the aligned pairs of the package as a bilingual file: a paragraph unit for each alignment that joins
		/// segments on both sides, its source the left segments, its target the right ones; confirmed alignments are
		/// translated, the others draft.
		/// </summary>
		public void GenerateAlignedGarletorXliff(GarletorAlignPackage package, string filePath, EventHandler<AlignmentProgressEventArgs> progressHandler,
			EventHandler<MessageEventArgs> messageHandler)
		{
			if (package == null || package.ParagraphUnit == null)
			{
				throw new ArgumentException(StringResources.PackageWithoutContent, nameof(package));
			}
			Report(progressHandler, 0);
			IDocumentItemFactory factory = _documents.ItemFactory;
			Dictionary<DocumentSegmentId, ISegment> segments = SegmentsOf(package.ParagraphUnit);
			IBilingualDocumentWriter writer = _filterManager.DefaultBilingualFileTypeDefinition.BuildBilingualDocumentGenerator().Writer;
			writer.OutputFilePath = filePath;
			using (writer)
			{
				IDocumentProperties documentProperties = factory.CreateDocumentProperties();
				documentProperties.SourceLanguage = new Language(package.AlignmentSettingsInfo.LeftDocumentLanguage);
				documentProperties.TargetLanguage = new Language(package.AlignmentSettingsInfo.RightDocumentLanguage);
				writer.Initialize(documentProperties);
				IFileProperties fileProperties = factory.CreateFileProperties();
				fileProperties.FileConversionProperties.OriginalFilePath = filePath;
				fileProperties.FileConversionProperties.FileTypeDefinitionId = _filterManager.DefaultBilingualFileTypeDefinition.FileTypeInformation.FileTypeDefinitionId;
				writer.SetFileProperties(fileProperties);
				long id = 0;
				foreach (AlignmentData alignment in package.Alignments.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0))
				{
					ISegmentPairProperties properties = factory.CreateSegmentPairProperties();
					properties.Id = new SegmentId(++id);
					properties.ConfirmationLevel = alignment.Confirmed ? ConfirmationLevel.Translated : ConfirmationLevel.Draft;
					IParagraphUnit paragraphUnit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
					paragraphUnit.Source.Add(Join(factory, properties, alignment.LeftIds, segments));
					paragraphUnit.Target.Add(Join(factory, properties, alignment.RightIds, segments));
					writer.ProcessParagraphUnit(paragraphUnit);
				}
				writer.FileComplete();
				writer.Complete();
			}
			Report(progressHandler, 100);
		}

		/// <summary>
		/// Translation units of the package's alignments that join segments on both sides and are confirmed or of at
		/// least the minimum score (0 to 100): the left segments as the source, the right ones as the target, marked
		/// as made by alignment.
		/// </summary>
		public List<TranslationUnit> CreateTranslationUnits(GarletorAlignPackage package, int minimumScore)
		{
			if (package == null || package.ParagraphUnit == null)
			{
				throw new ArgumentException(StringResources.PackageWithoutContent, nameof(package));
			}
			CultureInfo sourceCulture = CultureInfo.GetCultureInfo(package.AlignmentSettingsInfo.LeftDocumentLanguage);
			CultureInfo targetCulture = CultureInfo.GetCultureInfo(package.AlignmentSettingsInfo.RightDocumentLanguage);
			Dictionary<DocumentSegmentId, ISegment> segments = SegmentsOf(package.ParagraphUnit);
			List<TranslationUnit> units = new List<TranslationUnit>();
			foreach (AlignmentData alignment in package.Alignments.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0 && (a.Confirmed || a.Score >= minimumScore)))
			{
				units.Add(new TranslationUnit(LinguaSegment(sourceCulture, alignment.LeftIds, segments), LinguaSegment(targetCulture, alignment.RightIds, segments))
				{
					Origin = TranslationUnitOrigin.Alignment,
					ConfirmationLevel = alignment.Confirmed ? ConfirmationLevel.ApprovedTranslation : ConfirmationLevel.Translated
				});
			}
			return units;
		}

		#endregion

		#region Retrofit

		/// <summary>
		/// Aligns the target segments of the bilingual file (left) with the sentences of its reviewed target document
		/// (right) and writes the retrofit file.
		/// </summary>
		public Task ReverseAlignAsync(string bilingualFilePath, string reviewedFilePath, string outputFilePath, AlignmentFileFormat fileFormat,
			ReverseAlignmentSettings settings, IEnumerable<AlignmentData> anchors, EventHandler<ReverseAlignmentProgressEventArgs> progressHandler,
			EventHandler<MessageEventArgs> messageHandler)
		{
			if (fileFormat != AlignmentFileFormat.Retrofit)
			{
				throw new ArgumentException(string.Format(StringResources.UnsupportedFileFormat, fileFormat), nameof(fileFormat));
			}
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}
			return Task.Run(() => ReverseAlign(bilingualFilePath, reviewedFilePath, outputFilePath, settings, anchors, progressHandler, messageHandler));
		}

		private void ReverseAlign(string bilingualFilePath, string reviewedFilePath, string outputFilePath, ReverseAlignmentSettings settings,
			IEnumerable<AlignmentData> anchors, EventHandler<ReverseAlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			progressHandler?.Invoke(this, new ReverseAlignmentProgressEventArgs(0));
			List<KeyValuePair<ParagraphUnitId, ISegment>> left = _documents.ReadBilingualTargetSegments(bilingualFilePath, messageHandler);
			progressHandler?.Invoke(this, new ReverseAlignmentProgressEventArgs(30));
			List<ISegment> right = _documents.ReadNativeSegments(reviewedFilePath, settings.TargetLanguage, settings.SourceLanguage, settings.ResourceDataAccessor, messageHandler);
			progressHandler?.Invoke(this, new ReverseAlignmentProgressEventArgs(60));

			GarletorRetrofitPackage package = new GarletorRetrofitPackage
			{
				ParagraphUnit = _documents.CreateAlignedParagraphUnit(left.Select(s => s.Value), right),
				BilingualFilePath = bilingualFilePath,
				ProjectId = settings.ProjectId,
				MinimumAlignmentQuality = settings.MinimumAlignmentQuality,
				AlignmentSettingsInfo =
				{
					AlignmentMode = settings.AlignmentMode,
					LeftDocumentLanguage = settings.TargetLanguage,
					RightDocumentLanguage = settings.TargetLanguage,
					TmPath = string.Empty,
					Version = GarletorAlignVersion
				}
			};
			for (int i = 0; i < left.Count; i++)
			{
				package.ReverseMapper.AddMapping(new SegmentId(i + 1), new DocumentSegmentId(left[i].Key, left[i].Value.Properties.Id));
			}
			package.Alignments = AlignParagraphUnit(package.ParagraphUnit, anchors, false);
			progressHandler?.Invoke(this, new ReverseAlignmentProgressEventArgs(80));
			WritePackage(package, outputFilePath, ContentSource.Bilingualfile, messageHandler);
			progressHandler?.Invoke(this, new ReverseAlignmentProgressEventArgs(100));
		}

		/// <summary>
		/// Reads a retrofit file; with readContent its aligned content too (see <see cref="ImportGarletorAlignPackage"/>).
		/// </summary>
		public GarletorRetrofitPackage ImportGarletorRetrofitPackage(string filePath, string alignedBilingualFilePath, bool readContent,
			EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			GarletorRetrofitPackage package = new GarletorRetrofitPackage();
			ReadPackage(filePath, package, alignedBilingualFilePath, readContent, progressHandler, messageHandler);
			return package;
		}

		/// <summary>
		/// Writes the retrofit package to the retrofit file (see <see cref="UpdateGarletorAlignPackage"/>).
		/// </summary>
		public void UpdateGarletorRetrofitPackage(GarletorRetrofitPackage package, string filePath, ContentSource contentSource,
			EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			UpdateGarletorAlignPackage(package, filePath, contentSource, progressHandler, messageHandler);
		}

		/// <summary>
		/// Updates the bilingual file from the retrofit file: where a confirmed alignment, or one of at least the
		/// package's minimum quality, joins target segments of the bilingual file with reviewed sentences of other
		/// text, the first of those target segments takes the reviewed sentences' content and the others are emptied.
		/// The result goes to the output file path, or over the bilingual file when that is null; when nothing
		/// changes, no file is written.
		/// </summary>
		public void UpdateXliffWithReversedAlignedPackage(string bilingualFilePath, string retrofitFilePath, CultureInfo targetLanguage,
			IResourceDataAccessor resourceDataAccessor, string outputFilePath,
			EventHandler<GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			progressHandler?.Invoke(this, new GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>(UpdateSdlxliffPhase.ReadingPackage, 0));
			GarletorRetrofitPackage package = ImportGarletorRetrofitPackage(retrofitFilePath, null, true, null, messageHandler);
			package.ReverseMapper.SetConnections();
			Dictionary<DocumentSegmentId, ISegment> segments = SegmentsOf(package.ParagraphUnit);
			Dictionary<DocumentSegmentId, List<IAbstractMarkupData>> changes = new Dictionary<DocumentSegmentId, List<IAbstractMarkupData>>();
			foreach (AlignmentData alignment in package.Alignments.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0
				&& (a.Confirmed || a.Score >= package.MinimumAlignmentQuality)))
			{
				string leftText = string.Join(" ", alignment.LeftIds.Select(id => AlignmentDocuments.TextOf(segments[id]).Trim()));
				string rightText = string.Join(" ", alignment.RightIds.Select(id => AlignmentDocuments.TextOf(segments[id]).Trim()));
				if (leftText == rightText)
				{
					continue;
				}
				List<IAbstractMarkupData> content = new List<IAbstractMarkupData>();
				foreach (DocumentSegmentId rightId in alignment.RightIds)
				{
					if (content.Count > 0)
					{
						content.Add(_documents.ItemFactory.CreateText(_documents.ItemFactory.PropertiesFactory.CreateTextProperties(" ")));
					}
					content.AddRange(segments[rightId].Select(item => (IAbstractMarkupData)item.Clone()));
				}
				bool first = true;
				foreach (DocumentSegmentId leftId in alignment.LeftIds)
				{
					DocumentSegmentId bilingualId = package.ReverseMapper.GetBilingualSegment(leftId);
					if (bilingualId != null)
					{
						changes[bilingualId] = first ? content : new List<IAbstractMarkupData>();
						first = false;
					}
				}
			}
			progressHandler?.Invoke(this, new GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>(UpdateSdlxliffPhase.ReadingPackage, 30));
			if (changes.Count == 0)
			{
				return;
			}

			string temporaryFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(bilingualFilePath));
			try
			{
				IMultiFileConverter converter = _filterManager.GetConverterToDefaultBilingual(new[] { bilingualFilePath }, temporaryFilePath,
					new Language(targetLanguage), null, messageHandler);
				converter.AddBilingualProcessor(new TargetReplacer(changes));
				converter.Progress += (sender, args) => progressHandler?.Invoke(this,
					new GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>(UpdateSdlxliffPhase.UpdatingFile, 30 + args.FilePercentComplete * 70 / 100));
				converter.Parse();
				File.Copy(temporaryFilePath, outputFilePath ?? bilingualFilePath, true);
			}
			finally
			{
				if (File.Exists(temporaryFilePath))
				{
					File.Delete(temporaryFilePath);
				}
			}
			progressHandler?.Invoke(this, new GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>(UpdateSdlxliffPhase.UpdatingFile, 100));
		}

		/// <summary>
		/// Puts the reviewed content in the target segments it was aligned with.
		/// </summary>
		private class TargetReplacer : AbstractBilingualContentProcessor
		{
			private readonly Dictionary<DocumentSegmentId, List<IAbstractMarkupData>> _changes;

			public TargetReplacer(Dictionary<DocumentSegmentId, List<IAbstractMarkupData>> changes)
			{
				_changes = changes;
			}

			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				if (!paragraphUnit.IsStructure)
				{
					foreach (ISegmentPair pair in paragraphUnit.SegmentPairs)
					{
						List<IAbstractMarkupData> content;
						if (pair.Target != null && _changes.TryGetValue(new DocumentSegmentId(paragraphUnit.Properties.ParagraphUnitId, pair.Properties.Id), out content))
						{
							pair.Target.Clear();
							foreach (IAbstractMarkupData item in content)
							{
								pair.Target.Add((IAbstractMarkupData)item.Clone());
							}
						}
					}
				}
				base.ProcessParagraphUnit(paragraphUnit);
			}
		}

		#endregion

		#region Aligning

		/// <summary>
		/// Aligns the source segments of the aligned paragraph unit (left) with its target segments (right) around the
		/// anchors. Anchors keep their segments' full ids when matchFullIds, else they are matched by segment id alone.
		/// </summary>
		private List<AlignmentData> AlignParagraphUnit(IParagraphUnit paragraphUnit, IEnumerable<AlignmentData> anchors, bool matchFullIds)
		{
			ParagraphUnitId paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId;
			List<ISegment> left = paragraphUnit.Source.AllSubItems.OfType<ISegment>().ToList();
			List<ISegment> right = paragraphUnit.Target.AllSubItems.OfType<ISegment>().ToList();
			Dictionary<SegmentId, int> leftIndexes = Indexes(left);
			Dictionary<SegmentId, int> rightIndexes = Indexes(right);

			List<AlignmentData> anchorList = (anchors ?? Enumerable.Empty<AlignmentData>())
				.Where(a => (!matchFullIds || a.LeftIds.Concat(a.RightIds).All(id => id.ParagraphUnitId == paragraphUnitId))
					&& a.LeftIds.All(id => leftIndexes.ContainsKey(id.SegmentId)) && a.RightIds.All(id => rightIndexes.ContainsKey(id.SegmentId)))
				.ToList();
			List<KeyValuePair<IList<int>, IList<int>>> anchorIndexes = anchorList.Select(a => new KeyValuePair<IList<int>, IList<int>>(
				a.LeftIds.Select(id => leftIndexes[id.SegmentId]).ToList(), a.RightIds.Select(id => rightIndexes[id.SegmentId]).ToList())).ToList();

			List<LengthBasedAligner.Bead> beads = new LengthBasedAligner().Align(left.Select(s => AlignmentDocuments.TextOf(s).Trim().Length).ToList(),
				right.Select(s => AlignmentDocuments.TextOf(s).Trim().Length).ToList(), anchorIndexes);

			List<AlignmentData> alignments = new List<AlignmentData>();
			foreach (LengthBasedAligner.Bead bead in beads)
			{
				if (bead.IsAnchor)
				{
					AlignmentData anchor = anchorList[anchorIndexes.FindIndex(a => a.Key.SequenceEqual(bead.Left) && a.Value.SequenceEqual(bead.Right))];
					AlignmentData kept = (AlignmentData)anchor.Clone();
					kept.LeftIds = bead.Left.Select(i => new DocumentSegmentId(paragraphUnitId, left[i].Properties.Id)).ToList();
					kept.RightIds = bead.Right.Select(i => new DocumentSegmentId(paragraphUnitId, right[i].Properties.Id)).ToList();
					alignments.Add(kept);
					continue;
				}
				AlignmentData alignment = new AlignmentData(bead.Left.Select(i => new DocumentSegmentId(paragraphUnitId, left[i].Properties.Id)),
					bead.Right.Select(i => new DocumentSegmentId(paragraphUnitId, right[i].Properties.Id)))
				{
					Score = bead.Score
				};
				alignment.Quality = bead.Left.Count == 0 || bead.Right.Count == 0 ? AlignmentQuality.None : AlignmentData.QualityOf(bead.Score);
				alignments.Add(alignment);
			}
			return alignments;
		}

		private static Dictionary<SegmentId, int> Indexes(List<ISegment> segments)
		{
			Dictionary<SegmentId, int> indexes = new Dictionary<SegmentId, int>();
			for (int i = 0; i < segments.Count; i++)
			{
				indexes[segments[i].Properties.Id] = i;
			}
			return indexes;
		}

		#endregion

		#region Package files

		private void WritePackage(GarletorAlignPackage package, string filePath, ContentSource contentSource, EventHandler<MessageEventArgs> messageHandler)
		{
			string contentFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdlxliff");
			try
			{
				if (contentSource == ContentSource.Bilingualfile || !File.Exists(filePath))
				{
					if (package.ParagraphUnit == null)
					{
						throw new ArgumentException(StringResources.PackageWithoutContent, nameof(package));
					}
					_documents.WriteAlignedContent(package.ParagraphUnit, package.AlignmentSettingsInfo.LeftDocumentLanguage,
						package.AlignmentSettingsInfo.RightDocumentLanguage, contentFilePath);
				}
				else if (!GarletorAlignArchive.Extract(filePath, PackageXml.ContentEntry, contentFilePath))
				{
					throw new InvalidDataException(string.Format(StringResources.InvalidAlignedContent, filePath));
				}
				if (!string.IsNullOrEmpty(package.AlignedBilingualFilePath))
				{
					File.Copy(contentFilePath, package.AlignedBilingualFilePath, true);
				}
				GarletorAlignArchive.Write(filePath, new[]
				{
					new KeyValuePair<string, Action<Stream>>(PackageXml.AlignmentsEntry, stream => PackageXml.Write(package, stream)),
					new KeyValuePair<string, Action<Stream>>(PackageXml.ContentEntry, stream =>
					{
						using (FileStream content = File.OpenRead(contentFilePath))
						{
							content.CopyTo(stream);
						}
					})
				});
			}
			finally
			{
				if (File.Exists(contentFilePath))
				{
					File.Delete(contentFilePath);
				}
			}
		}

		private void ReadPackage(string filePath, GarletorAlignPackage package, string alignedBilingualFilePath, bool readContent,
			EventHandler<AlignmentProgressEventArgs> progressHandler, EventHandler<MessageEventArgs> messageHandler)
		{
			if (!File.Exists(filePath))
			{
				throw new FileNotFoundException(string.Format(StringResources.FileNotFound, filePath), filePath);
			}
			Report(progressHandler, 0);
			if (!GarletorAlignArchive.Read(filePath, PackageXml.AlignmentsEntry, stream => PackageXml.Read(stream, package)))
			{
				throw new InvalidDataException(StringResources.InvalidAlignmentFile);
			}
			Report(progressHandler, 30);
			if (readContent)
			{
				string contentFilePath = alignedBilingualFilePath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdlxliff");
				if (!GarletorAlignArchive.Extract(filePath, PackageXml.ContentEntry, contentFilePath))
				{
					throw new InvalidDataException(string.Format(StringResources.InvalidAlignedContent, filePath));
				}
				package.AlignedBilingualFilePath = contentFilePath;
				package.ParagraphUnit = _documents.ReadAlignedContent(contentFilePath, messageHandler);
			}
			Report(progressHandler, 100);
		}

		#endregion

		#region Helpers

		private static Dictionary<DocumentSegmentId, ISegment> SegmentsOf(IParagraphUnit paragraphUnit)
		{
			Dictionary<DocumentSegmentId, ISegment> segments = new Dictionary<DocumentSegmentId, ISegment>();
			foreach (ISegment segment in paragraphUnit.Source.AllSubItems.OfType<ISegment>().Concat(paragraphUnit.Target.AllSubItems.OfType<ISegment>()))
			{
				segments[new DocumentSegmentId(paragraphUnit.Properties.ParagraphUnitId, segment.Properties.Id)] = segment;
			}
			return segments;
		}

		/// <summary>
		/// One segment of the content of the given segments, a space between each.
		/// </summary>
		private static ISegment Join(IDocumentItemFactory factory, ISegmentPairProperties properties, IEnumerable<DocumentSegmentId> ids,
			Dictionary<DocumentSegmentId, ISegment> segments)
		{
			ISegment joined = factory.CreateSegment(properties);
			foreach (DocumentSegmentId id in ids)
			{
				if (joined.Count > 0)
				{
					joined.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(" ")));
				}
				foreach (IAbstractMarkupData item in segments[id])
				{
					joined.Add((IAbstractMarkupData)item.Clone());
				}
			}
			return joined;
		}

		private static Segment LinguaSegment(CultureInfo culture, IEnumerable<DocumentSegmentId> ids, Dictionary<DocumentSegmentId, ISegment> segments)
		{
			Segment joined = new Segment(culture);
			foreach (DocumentSegmentId id in ids)
			{
				if (joined.Elements.Count > 0)
				{
					joined.Add(" ");
				}
				joined.AddRange(TUConverter.BuildLinguaSegment(culture, segments[id], false).Elements);
			}
			return joined;
		}

		private static void Report(EventHandler<AlignmentProgressEventArgs> progressHandler, int progress)
		{
			progressHandler?.Invoke(null, new AlignmentProgressEventArgs(progress));
		}

		#endregion
	}
}
