using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	/// <summary>
	/// Represents step (route) which consumes all text in w:r/w:t (w:delText) wml blocks.
    /// Text with special characters or in a special font is passed to the matching consumer.
	/// </summary>
	internal class TextRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly EntityScopeContext _scope;
		private readonly TextConsumer _textConsumer;
	    private readonly SpecialCharactersConsumer _specialCharactersConsumer;
	    private readonly SpecialFontConsumer _specialFontConsumer;
	    private readonly SpecialParagraphStyleFontConsumer _specialParagraphStyleFontConsumer;
	    private readonly FormattingService _formattingService;

	    /// <summary>
		/// Creates instance of TextRoute
		/// </summary>
        /// <param name="docxParserProcessingContext">Parser processing context</param>
        /// <param name="scope">Current scope context</param>
        /// <param name="textConsumer">Text consumer</param>
        /// <param name="specialCharactersConsumer">Special characters consumer</param>
        /// <param name="specialFontConsumer">Font consumer</param>
        /// <param name="specialParagraphStyleFontConsumer">Paragraph style font consumer</param>
        /// <param name="formattingService">Formatting service</param>
		public TextRoute(DocxParserProcessingContext docxParserProcessingContext, EntityScopeContext scope, TextConsumer textConsumer, SpecialCharactersConsumer specialCharactersConsumer, SpecialFontConsumer specialFontConsumer, SpecialParagraphStyleFontConsumer specialParagraphStyleFontConsumer, FormattingService formattingService)
		{
			_docxParserContext = docxParserProcessingContext;
			_scope = scope;
			_textConsumer = textConsumer;
		    _specialCharactersConsumer = specialCharactersConsumer;
		    _specialFontConsumer = specialFontConsumer;
		    _specialParagraphStyleFontConsumer = specialParagraphStyleFontConsumer;
		    _formattingService = formattingService;
		}

	    /// <summary>
	    /// Handles w:r/w:t or w:r/w:delText entity and consumes it
	    /// </summary>
	    /// <param name="entity">Parser entity</param>
	    public void Handle(Entity entity)
		{
			// Only text or whitespace directly inside w:r/w:t or w:r/w:delText is taken; any other
			// entity is left for other routes.
			if (!IsRegularText(entity) && !IsDeletedText(entity) && !IsSpacingText(entity) && !IsSpacingDeletedText(entity))
			{
				return;
			}

			_docxParserContext.SetEntityHandled();

			// Special characters take precedence over font checks: any such character sends the
			// whole text to the special characters consumer, regardless of font.
			int index = entity.Value.IndexOfAny(SpecialCharactersConstants.SpecialCharacters);
			if (index != -1)
			{
                // A special character was found: pass the text together with the index
                // of the first special character to the special characters consumer.
				var text = entity.Value;
				_specialCharactersConsumer.Consume(new SpecialCharactersFound(index, text));
			}
			else
			{
			    bool isParagraphStyleFont;
			    // The run's own font is preferred; the paragraph style font is used only when the
			    // run has none and no FontTheme is set.
			    string fontName = GetFontValue(out isParagraphStyleFont);
				if (_formattingService.IsSpecialFont(fontName))
				{
                    // Paragraph style fonts go to a separate consumer, since the font comes from
                    // the paragraph rather than the run.
                    if (isParagraphStyleFont)
				    {
				        _specialParagraphStyleFontConsumer.Consume(entity, fontName);
				    }
				    else
				    {
                        _specialFontConsumer.Consume(entity, fontName);
				    }
				}
				else
				{
					_textConsumer.Consume(entity);
				}
			}
		}

        private bool IsRegularText(Entity entity)
        {
            if (entity.EntityType == EntityType.Text)
            {
                return _scope.IsInScope("w:r", "w:t");
            }
            return false;
        }

	    private bool IsDeletedText(Entity entity)
	    {
            if (entity.EntityType == EntityType.Text)
            {
                return _scope.IsInScope("w:r", "w:delText");
            }
            return false;
	    }

        /// <summary>
        /// Checks for a special case: whitespace entities such as '<w:t xml:space="preserve"> </w:t>'.
        /// They are not text node entities, so they are accepted here when they are
        /// inside w:r/w:t.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool IsSpacingText(Entity entity)
        {
            // Whitespace-only w:t content arrives as a Whitespace entity, not Text, so it must be
            // accepted separately or it would be lost.
            if (entity.EntityType == EntityType.Whitespace)
            {
                // We have a node value so determine this is at least in the scope of the configured parents at this point.
                return _scope.IsInScope("w:r", "w:t");
            }
            return false;
        }

        private bool IsSpacingDeletedText(Entity entity)
        {
            if (entity.EntityType == EntityType.Whitespace)
            {
                // We have a node value so determine this is at least in the scope of the configured parents at this point.
                return _scope.IsInScope("w:r", "w:delText");
            }
            return false;
        }

        private string GetFontValue(out bool isParagraphStyleFont)
        {
            isParagraphStyleFont = false;

            // CurrentContainer may not be a tag pair, in which case textTag is null.
            var textTag = _docxParserContext.CurrentContainer as ITagPair;

            // GetFontName is called on textTag before the null check below, so a null textTag
            // reaches this call first.
            string font = textTag.GetFontName();

            if (string.IsNullOrEmpty(font))
		    {
                // Check paragraph style font 
                if (textTag == null || textTag.StartTagProperties.Formatting == null || textTag.StartTagProperties.Formatting["FontTheme"] == null)
                {
                    font = GetParagraphStyleFontValue();
                    isParagraphStyleFont = true;
                }
		    }

		    return font;
		}

		private string GetParagraphStyleFontValue()
		{
			// An empty string is returned instead of null when no paragraph formatting or font is
			// set.
			if (_docxParserContext.ParagraphFormatting == null)
			{
				return string.Empty;
			}

			IFormattingItem fontName = _docxParserContext.ParagraphFormatting[Garletor.FileTypeSupport.Framework.Formatting.FontName.Name];
			if (fontName == null)
			{
				return string.Empty;
			}
			return fontName.StringValue;
		}
	}
}
