/*
 * Flips paragraph direction and alignment when a presentation is translated between a bidi and a
 * non-bidi language. ShouldChangeAlignmentAndDirectionality gates every change. A bidi target sets
 * rtl to true and turns "l" alignment into "r"; any other target sets rtl to false and turns "r"
 * into "l". The Override methods only rewrite attributes that already exist. The Add/Set methods,
 * used for list levels inside txStyles or defaultTextStyle scopes, also create missing rtl and
 * algn attributes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
	internal class DrawingTextDirectionalitySetter
	{
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly EntityScopeContext _scopeContext;

		public DrawingTextDirectionalitySetter(
			PowerPointWriterContext powerPointWriterContext,
			EntityScopeContext scopeContext)
		{
			_powerPointWriterContext = powerPointWriterContext;
			_scopeContext = scopeContext;
		}

		/// <summary>
		/// Does nothing when no direction change is needed. Otherwise it only touches rtl and algn
		/// if they are present, so a paragraph without them is left as it is.
		/// </summary>
		public void OverrideTextDirectionality(Entity paragraphPrEntity)
		{
			if (!ShouldChangeAlignmentAndDirectionality())
			{
				return;
			}

			if (LanguageCulture.IsBidiLanguage(_powerPointWriterContext.TargetLanguage))
			{
				OverrideRtlAttribute(paragraphPrEntity, true);
				OverrideAlignmentAttributeFrom("l", "r", paragraphPrEntity);
			}
			else
			{
				OverrideRtlAttribute(paragraphPrEntity, false);
				OverrideAlignmentAttributeFrom("r", "l", paragraphPrEntity);
			}
		}

		/// <summary>
		/// Inside text style or default text style trees, missing attributes are added so the style
		/// itself carries the new direction. Elsewhere only existing attributes are rewritten.
		/// </summary>
		public void UpdateListLevelParagraphProperties(Entity clone)
		{
			if (IsBasicTextStyleOrDefaultTextStyle())
			{
				AddOrOverrideTextDirectionality(clone);
			}
			else
			{
				OverrideTextDirectionality(clone);
			}
		}

		/// <summary>
		/// Uses the scope context's parent chain, so the answer depends on where the reader
		/// currently is in the markup.
		/// </summary>
		private bool IsBasicTextStyleOrDefaultTextStyle()
		{
			return _scopeContext.HasSequenceInParents("txStyles") ||
			       _scopeContext.HasSequenceInParents("defaultTextStyle");
		}

		/// <summary>
		/// Example: a non-bidi source with a bidi target returns true. Two bidi languages, or two
		/// different non-bidi types, return false.
		/// </summary>
		public bool ShouldChangeAlignmentAndDirectionality()
		{
			LanguageType sourceLanguageType = LanguageCulture.GetLanguageType(_powerPointWriterContext.SourceLanguage);
			LanguageType targetLanguageType = LanguageCulture.GetLanguageType(_powerPointWriterContext.TargetLanguage);

			return sourceLanguageType != targetLanguageType &&
			       (sourceLanguageType == LanguageType.Bidi || targetLanguageType == LanguageType.Bidi);
		}

		/// <summary>
		/// Only an exact match is replaced. For a "l" to "r" call, values such as "ctr" or "r" are
		/// left untouched.
		/// </summary>
		private void OverrideAlignmentAttributeFrom(
			string fromAlignment, string toAlignment, Entity paragraphPrEntity)
		{
			if (!paragraphPrEntity.HasAttribute("algn"))
			{
				return;
			}

			string alignmentValue = paragraphPrEntity.GetAttributeValue("algn");
			if (alignmentValue == fromAlignment)
			{
				paragraphPrEntity.SetAttribute("algn", toAlignment);
			}
		}

		/// <summary>
		/// A missing rtl attribute is not created here, unlike SetRtlAttribute.
		/// </summary>
		private void OverrideRtlAttribute(Entity paragraphPrTag, bool value)
		{
			if (!paragraphPrTag.HasAttribute("rtl"))
			{
				return;
			}

			paragraphPrTag.SetNumericBooleanAttribute("rtl", value);
		}

		/// <summary>
		/// Same decision as OverrideTextDirectionality, but it creates attributes that are absent.
		/// </summary>
		private void AddOrOverrideTextDirectionality(Entity paragraphPrEntity)
		{
			if (!ShouldChangeAlignmentAndDirectionality())
			{
				return;
			}

			if (LanguageCulture.IsBidiLanguage(_powerPointWriterContext.TargetLanguage))
			{
				SetRtlAttribute(paragraphPrEntity, true);
				SetAlignmentAttributeFrom("l", "r", paragraphPrEntity);
			}
			else
			{
				SetRtlAttribute(paragraphPrEntity, false);
				SetAlignmentAttributeFrom("r", "l", paragraphPrEntity);
			}
		}

		private void SetAlignmentAttributeFrom(
			string fromAlignment, string toAlignment, Entity paragraphPrEntity)
		{
			if (paragraphPrEntity.HasAttribute("algn"))
			{
				OverrideAlignmentAttributeFrom(fromAlignment, toAlignment, paragraphPrEntity);
			}
			else
			{
				// With no existing algn, the target alignment is added directly. For a bidi
				// target, a style with no alignment therefore becomes "r".
				paragraphPrEntity.AddAttribute("algn", toAlignment);
			}
		}

		private void SetRtlAttribute(Entity paragraphPrEntity, bool value)
		{
			if (paragraphPrEntity.HasAttribute("rtl"))
			{
				paragraphPrEntity.SetNumericBooleanAttribute("rtl", value);
			}
			else
			{
				paragraphPrEntity.AddNumericBooleanAttribute("rtl", value);
			}
		}
	}
}
