/*
 * Maps translation documents between a core bilingual model and a lite one, in both directions.
 * Paragraph content goes through visitor-based paragraph converters, with a new converter for each
 * paragraph. File skeleton data (tag pair, placeholder, comment and terminology definitions) is
 * copied field by field. Conversion to the core model can also accept tracked revisions. Fragments
 * are turned into lite form together with their file skeleton.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.Model.Extensions.Operations;
using Garletor.TranslationResourcesApi.CoreBCM;
using MideLix.BcmLite.Collections;
using CoreModel = Garletor.Core.Bcm.BcmModel;
using CoreSkeleton = Garletor.Core.Bcm.BcmModel.Skeleton;
using LiteModel = MideLix.BcmLite;
using LiteSkeleton = MideLix.BcmLite.Skeleton;

namespace Garletor.TranslationResourcesApi.LiteBCM.Converters
{
	/// <summary>
	/// Holds no fields, so one instance can be reused for any number of conversions; every call
	/// builds new target-side objects.
	/// </summary>
	public class LiteBCMConverters : ILiteBCMConverters
	{
		/// <summary>
		/// Converts the whole parent paragraphs of the fragment's source and target content, not
		/// just the fragment's own content. The skeleton goes through ToLiteFileSkeleton, which
		/// needs all four skeleton collections to be non-null.
		/// </summary>
		public LiteModel.DocumentFragment ConvertToLiteFragment(CoreModel.Fragment coreFragment)
		{
			var fileSkeleton = ToLiteFileSkeleton(coreFragment.Skeleton);
			var lightParagraph = ToLiteParagraph(coreFragment.SourceContent.ParentParagraph);
			var lightTargetParagraph = ToLiteParagraph(coreFragment.TargetContent.ParentParagraph);
			return new LiteModel.DocumentFragment
			{
				DocumentId = coreFragment.DocumentId,
				Index = coreFragment.Index,
				SourceContent = lightParagraph,
				TargetContent = lightTargetParagraph,
				SourceLanguageCode = coreFragment.SourceLanguageCode,
				TargetLanguageCode = coreFragment.TargetLanguageCode,
				Skeleton = fileSkeleton
			};
		}

		/// <summary>
		/// Builds a core document with one file from the lite document's File. When acceptRevisions
		/// is true, every source and target paragraph goes through revision acceptance in
		/// ToCoreParagraph, and each unit's lock flag is carried over.
		/// </summary>
		public CoreModel.Document ConvertToCoreDocument(MideLix.BcmLite.Document liteDocument, bool acceptRevisions)
		{
			var coreParagraphs = liteDocument.File.ParagraphUnits.Select(item =>
			{
				return new CoreModel.ParagraphUnit(item.Id, ToCoreParagraph(item.Source, acceptRevisions), ToCoreParagraph(item.Target, acceptRevisions))
				{
					IsLocked = item.IsLocked
				};
			}).ToList();
			// The file Id and its skeleton's FileId are separate values, and both are copied.
			var coreFile = new CoreModel.File(liteDocument.File.Id);
			coreFile.Skeleton.FileId = liteDocument.File.Skeleton.FileId;
			// Every tag pair definition gets FormattingGroupId 1, whatever the lite side held; tag
			// contents and display texts are copied as they stand.
			var tagPairDefinitions = liteDocument.File.Skeleton.TagPairDefinitions?
				.Select(tpd => new CoreSkeleton.TagPairDefinition(tpd.Id, tpd.StartTagContent, tpd.EndTagContent)
				{
					FormattingGroupId = 1,
					EndTagDisplayText = tpd.EndTagDisplayText,
					StartTagDisplayText = tpd.StartTagDisplayText
				}).ToList();
			// A null lite collection leaves the core skeleton's collection as the File constructor
			// made it, rather than replacing it with an empty one.
			if (tagPairDefinitions != null)
			{
				coreFile.Skeleton.TagPairDefinitions = new CoreSkeleton.SkeletonCollection<CoreSkeleton.TagPairDefinition>(tagPairDefinitions);
				// One formatting group is made per tag pair definition from its FormattingGroupId,
				// so three definitions give three groups, each with id 1.
				coreFile.Skeleton.FormattingGroups = new CoreSkeleton.SkeletonCollection<CoreSkeleton.FormattingGroup>(tagPairDefinitions.Select(tpd => new CoreSkeleton.FormattingGroup(tpd.FormattingGroupId)).ToList());
			}

			var placeholderTagDefinitions = liteDocument.File.Skeleton.PlaceholderTagDefinitions?.Select(ptd => new CoreSkeleton.PlaceholderTagDefinition(ptd.Id)
			{
				DisplayText = ptd.DisplayText,
				TagContent = ptd.TagContent
			}).ToList();
			if (placeholderTagDefinitions != null)
			{
				coreFile.Skeleton.PlaceholderTagDefinitions = new CoreSkeleton.SkeletonCollection<CoreSkeleton.PlaceholderTagDefinition>(placeholderTagDefinitions);
			}

			// Term ids become strings for the core Term constructor, and an entry whose Terms is
			// null keeps null rather than an empty list.
			var terminologyData = liteDocument.File.Skeleton.TerminologyData?.Select(item => new CoreSkeleton.TerminologyData(item.Id)
			{
				Terms = item.Terms?.Select(term => new CoreSkeleton.Term(term.Id.ToString())
				{
					Text = term.Text
				}).ToList()
			}).ToList();
			if (terminologyData != null)
			{
				coreFile.Skeleton.TerminologyData = new CoreSkeleton.SkeletonCollection<CoreSkeleton.TerminologyData>(terminologyData);
			}

			var commentDefinitions = liteDocument.File.Skeleton.CommentDefinitions?.Select(cd => new CoreSkeleton.CommentDefinition(cd.Id)
			{
				Text = cd.Text,
			}).ToList();
			if (commentDefinitions != null)
			{
				coreFile.Skeleton.CommentDefinitions = new CoreSkeleton.SkeletonCollection<CoreSkeleton.CommentDefinition>(commentDefinitions);
			}

			coreParagraphs.ForEach(pu => coreFile.ParagraphUnits.Add(pu));
			// Name is both passed to the constructor and set in the initializer; the initializer
			// runs afterwards, so its value is the one kept.
			return new CoreModel.Document(liteDocument.Name, liteDocument.SourceLanguageCode, liteDocument.TargetLanguageCode, new List<CoreModel.File> { coreFile })
			{
				Name = liteDocument.Name
			};
		}

		/// <summary>
		/// Only Files[0] of the core document is converted, so any further files are not carried
		/// over. No revision handling happens in this direction.
		/// </summary>
		public MideLix.BcmLite.Document ConvertToLiteDocument(CoreModel.Document coreDocument)
		{
			var coreFile = coreDocument.Files[0];
			var liteParagraphs = new ParagraphUnitCollection();
			// Units are gathered in a separate collection and moved into the lite file only after
			// its skeleton has been filled.
			coreFile.ParagraphUnits.ForEach(coreParagraph => liteParagraphs.Add(new LiteModel.ParagraphUnit(coreParagraph.Id, ToLiteParagraph(coreParagraph.Source), ToLiteParagraph(coreParagraph.Target))));

			var liteFile = new MideLix.BcmLite.File(coreFile.Id);
			liteFile.Skeleton.FileId = coreFile.Skeleton.FileId;

			// Mirrors the core-bound mapping: FormattingGroupId is set to 1, one formatting group
			// is made per definition, and null collections are skipped.
			var tagPairDefinitions = coreFile.Skeleton.TagPairDefinitions?.Select(tpd => new LiteSkeleton.TagPairDefinition(tpd.Id, tpd.StartTagContent, tpd.EndTagContent)
			{
				FormattingGroupId = 1,
				EndTagDisplayText = tpd.EndTagDisplayText,
				StartTagDisplayText = tpd.StartTagDisplayText
			}).ToList();
			if (tagPairDefinitions != null)
			{
				liteFile.Skeleton.TagPairDefinitions = new LiteSkeleton.SkeletonCollection<LiteSkeleton.TagPairDefinition>(tagPairDefinitions);
				liteFile.Skeleton.FormattingGroups = new LiteSkeleton.SkeletonCollection<LiteModel.FormattingGroup>(tagPairDefinitions.Select(tpd => new LiteModel.FormattingGroup(tpd.FormattingGroupId)).ToList());
			}

			var placeholderTagDefinitions = coreFile.Skeleton.PlaceholderTagDefinitions?.Select(ptd => new LiteSkeleton.PlaceholderTagDefinition(ptd.Id)
			{
				DisplayText = ptd.DisplayText,
				TagContent = ptd.TagContent
			}).ToList();
			if (placeholderTagDefinitions != null)
			{
				liteFile.Skeleton.PlaceholderTagDefinitions = new LiteSkeleton.SkeletonCollection<LiteSkeleton.PlaceholderTagDefinition>(placeholderTagDefinitions);
			}

			var terminologyData = coreFile.Skeleton.TerminologyData?.Select(item => new LiteSkeleton.TerminologyData(item.Id)
			{
				Terms = item.Terms?.Select(term => new LiteSkeleton.Term(term.Id.ToString())
				{
					Text = term.Text
				}).ToList()
			}).ToList();
			if (terminologyData != null)
			{
				liteFile.Skeleton.TerminologyData = new LiteSkeleton.SkeletonCollection<LiteSkeleton.TerminologyData>(terminologyData);
			}

			var commentDefinitions = coreFile.Skeleton.CommentDefinitions?.Select(cd => new LiteSkeleton.CommentDefinition(cd.Id)
			{
				Text = cd.Text,
			}).ToList();
			if (commentDefinitions != null)
			{
				liteFile.Skeleton.CommentDefinitions = new LiteSkeleton.SkeletonCollection<LiteSkeleton.CommentDefinition>(commentDefinitions);
			}

			liteParagraphs.ForEach(item => liteFile.ParagraphUnits.Add(item));
			// The lite Document takes a single file rather than a list, so one file is all it can
			// carry.
			return new MideLix.BcmLite.Document(coreDocument.Name, coreDocument.SourceLanguageCode, coreDocument.TargetLanguageCode, liteFile);
		}

		/// <summary>
		/// A new visitor is made for each call, so no state carries over between paragraphs. Result
		/// is read only after VisitParagraph returns.
		/// </summary>
		private LiteModel.Paragraph ToLiteParagraph(Garletor.Core.Bcm.BcmModel.Paragraph paragraph)
		{
			var converter = new CoreToLiteParagraphConverter();
			converter.VisitParagraph(paragraph);
			return converter.Result;
		}

		/// <summary>
		/// Converts through the lite-to-core visitor, then optionally removes revision containers
		/// from the resulting core paragraph.
		/// </summary>
		private Garletor.Core.Bcm.BcmModel.Paragraph ToCoreParagraph(LiteModel.Paragraph paragraph, bool acceptRevisions)
		{
			var converter = new LiteToCoreParagraphConverter();
			converter.VisitParagraph(paragraph);
			var coreParagraph = converter.Result;

			// Both the Deleted and Delete revision types count as deletions in the filter below.
			if (acceptRevisions)
			{
				// Every revision container is removed when revisions are accepted: a deleted one
				// with its content, an inserted one keeping its content. Without this flag, tracked
				// changes stay in the returned paragraph.
				coreParagraph.RemoveContainers<CoreModel.RevisionContainer>(
					item => true,
					item => item.RevisionType == CoreModel.RevisionType.Deleted || item.RevisionType == CoreModel.RevisionType.Delete,
					item => item.NormalizeRevisions());
			}

			return coreParagraph;
		}

		/// <summary>
		/// Unlike the document conversions, nothing here is null-checked: Enumerable.Select throws
		/// ArgumentNullException if any of the four source collections is null. FormattingGroupId
		/// is not set and no formatting groups are built.
		/// </summary>
		private static LiteSkeleton.FileSkeleton ToLiteFileSkeleton(Garletor.Core.Bcm.BcmModel.Skeleton.FileSkeleton fileSkeleton)
		{
			return new LiteSkeleton.FileSkeleton
			{
				FileId = fileSkeleton.FileId,
				TagPairDefinitions = new LiteSkeleton.SkeletonCollection<LiteSkeleton.TagPairDefinition>(fileSkeleton.TagPairDefinitions
					.Select(tpd => new LiteSkeleton.TagPairDefinition(tpd.Id, tpd.StartTagContent, tpd.EndTagContent)
					{
						EndTagDisplayText = tpd.EndTagDisplayText,
						StartTagDisplayText = tpd.StartTagDisplayText
					}).ToList()),

					PlaceholderTagDefinitions = new LiteSkeleton.SkeletonCollection<LiteSkeleton.PlaceholderTagDefinition>(fileSkeleton.PlaceholderTagDefinitions.Select(ptd =>
						new LiteSkeleton.PlaceholderTagDefinition(ptd.Id)
						{
							DisplayText = ptd.DisplayText,
							TagContent = ptd.TagContent
						}).ToList()),
						CommentDefinitions = new LiteSkeleton.SkeletonCollection<
							LiteSkeleton.CommentDefinition>(fileSkeleton.CommentDefinitions.Select(cd => new LiteSkeleton.CommentDefinition(cd.Id)
						{
							Text = cd.Text
						}).ToList()),
						TerminologyData = new LiteSkeleton.SkeletonCollection<LiteSkeleton.TerminologyData>(fileSkeleton.TerminologyData.Select(td => new LiteSkeleton.TerminologyData(td.Id)
						{
							Terms = td.Terms?.Select(term => new LiteSkeleton.Term(term.Id.ToString())
							{
								Text = term.Text
							}).ToList()
						}).ToList()),
					};
		}
	}
}
