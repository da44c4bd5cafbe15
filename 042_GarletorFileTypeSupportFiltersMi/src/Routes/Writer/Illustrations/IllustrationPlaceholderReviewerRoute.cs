/*
 * Decides which illustration placeholders in a paragraph unit's target should have their content
 * ranges recorded in the shared illustration writer buffer context. A placeholder's metadata holds
 * StartsAt and EndsAt offsets, optional fallback offsets, and a NewIllustrationParagraph key that
 * marks it as an illustration. Field subparagraphs record every illustration. Top-level paragraphs
 * record only the illustrations whose start is not after the last illustration kept as reference,
 * which are those that are repeated or out of their original order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations
{
	internal class IllustrationPlaceholderReviewerRoute : IRoute<FileParagraphUnitFound>
	{
		private readonly IllustrationWriterBufferContext _illustrationWriterBufferContext;

		public IllustrationPlaceholderReviewerRoute(IllustrationWriterBufferContext illustrationWriterBufferContext)
		{
			_illustrationWriterBufferContext = illustrationWriterBufferContext;
		}

		public bool CanHandle(FileParagraphUnitFound fileParagraphUnit)
		{
			// Top-level units, which have both StartsAt and EndsAt in their default context, and
			// field subparagraphs pass. Other subparagraphs are skipped.
			return !ParagraphUnitIsSubparagraph(fileParagraphUnit.ParagraphUnit)
				|| IsFieldSubparagraph(fileParagraphUnit.ParagraphUnit);
		}

		public void Handle(FileParagraphUnitFound fileParagraphUnit)
		{
			CreateBufferEntryForIllustration(fileParagraphUnit.ParagraphUnit);
		}

		private bool ParagraphUnitIsSubparagraph(IParagraphUnit paragraphUnit)
		{
			var contextInfo = paragraphUnit.DefaultContext();
			// A unit counts as a subparagraph when either key is missing from its default context
			// metadata.
			return !contextInfo.MetaDataContainsKey("StartsAt") || !contextInfo.MetaDataContainsKey("EndsAt");
		}

		private void CreateBufferEntryForIllustration(IParagraphUnit paragraphUnit)
		{
			// Placeholders come from the target paragraph, so the order that is checked is the
			// translated order.
			var sourcePlaceholders = GetPlaceholders(paragraphUnit.Target);

			if (!sourcePlaceholders.Any(IsIllustration))
			{
				return;
			}

			// Field subparagraphs buffer every illustration without any order comparison.
			if (IsFieldSubparagraph(paragraphUnit))
			{
				AddBufferEntries(sourcePlaceholders);
			}
			else
			{
				CompareIllustrationPositions(sourcePlaceholders);
			}
		}

		private void AddBufferEntries(List<IPlaceholderTag> sourcePlaceholders)
		{
			foreach (var placeholder in sourcePlaceholders)
			{
				if (!IsIllustration(placeholder))
				{
					continue;
				}

				AddEntryToBuffer(placeholder);
			}
		}

		private bool IsFieldSubparagraph(IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.DefaultContextContainsMetadata("FieldParagraph");
		}

		/// <summary>
		/// Walks the illustrations in target order, using the last one whose start moved forward as
		/// the reference, so the first illustration is never buffered. Example with starts 10, 30,
		/// 20, 40: 10 becomes the reference; 30 is Higher and replaces it; 20 is Lower and is
		/// buffered; 40 is Higher and becomes the reference.
		/// </summary>
		private void CompareIllustrationPositions(IEnumerable<IPlaceholderTag> targetPlaceholders)
		{
			IPlaceholderTag previousIllustrationPlaceholder = null;

			foreach (var placeholder in targetPlaceholders)
			{
				if (!IsIllustration(placeholder))
				{
					continue;
				}

				if (previousIllustrationPlaceholder == null)
				{
					previousIllustrationPlaceholder = placeholder;
					continue;
				}

				var comparisonResult = Compare(previousIllustrationPlaceholder, placeholder);

				if (comparisonResult == PositionComparisonResult.Lower
					|| comparisonResult == PositionComparisonResult.Same)
				{
					AddEntryToBuffer(placeholder);
				}
				else
				{
					// Only a placeholder that moved forward replaces the reference, so a buffered
					// placeholder never becomes the point of comparison.
					previousIllustrationPlaceholder = placeholder;
				}
			}
		}

		private PositionComparisonResult Compare(IPlaceholderTag previousIllustrationPlaceholder, IPlaceholderTag placeholder)
		{
			var actualValues = GetPositions(previousIllustrationPlaceholder);
			var toBeMeasuredPlaceholder = GetPositions(placeholder);

			// A missing StartsAt reads as 0, so two placeholders without it compare as Same and
			// the second one is buffered.
			if (actualValues.StartsAt == toBeMeasuredPlaceholder.StartsAt)
			{
				return PositionComparisonResult.Same;
			}

			return actualValues.StartsAt > toBeMeasuredPlaceholder.StartsAt
				? PositionComparisonResult.Lower
				: PositionComparisonResult.Higher;
		}

		private bool IsIllustration(IPlaceholderTag placeholder)
		{
			return placeholder.TagProperties.MetaDataContainsKey("NewIllustrationParagraph");
		}

		private void AddEntryToBuffer(IPlaceholderTag placeholder)
		{
			var position = GetPositions(placeholder);

			_illustrationWriterBufferContext.EntityBuffers.Add(new Context.EntitiesBufferInfo
			{
				StartPosition = position.StartsAt,
				EndsAtPosition = position.EndsAt
			});

			// The fallback range is added as a second buffer entry only when both fallback offsets
			// are positive. A zero, which is also what a missing key yields, skips it.
			if (position.FallbackEndsAt > 0 && position.FallbackStartsAt > 0)
			{
				_illustrationWriterBufferContext.EntityBuffers.Add(new Context.EntitiesBufferInfo
				{
					StartPosition = position.FallbackStartsAt,
					EndsAtPosition = position.FallbackEndsAt
				});
			}
		}

		private IllustrationContentPosition GetPositions(IPlaceholderTag placeholder)
		{
			return new IllustrationContentPosition
			{
				StartsAt = GetPosition(placeholder, "StartsAt"),
				EndsAt = GetPosition(placeholder, "EndsAt"),
				FallbackStartsAt = GetPosition(placeholder, "FallbackStartsAt"),
				FallbackEndsAt = GetPosition(placeholder, "FallbackEndsAt")
			};
		}

		private int GetPosition(IPlaceholderTag placeholder, string metaKey)
		{
			var metaValue = placeholder.TagProperties.GetMetaData(metaKey);

			// Missing or empty metadata yields 0, and a non-numeric value makes int.Parse throw.
			if (!string.IsNullOrEmpty(metaValue))
			{
				return int.Parse(metaValue);
			}

			return 0;
		}

		private List<IPlaceholderTag> GetPlaceholders(IParagraph paragraph)
		{
			return paragraph.AllSubItems
							.OfType<IPlaceholderTag>()
							.ToList();
		}

		private class IllustrationContentPosition
		{
			public int StartsAt { get; set; }

			public int EndsAt { get; set; }

			public int FallbackStartsAt { get; set; }

			public int FallbackEndsAt { get; set; }
		}

		private enum PositionComparisonResult
		{
			Same = 0,
			Higher,
			Lower
		}
	}
}
