/*
 * Replaces a numbering level's lvlText element with one built from the current translated
 * paragraph. CanHandle accepts an lvlText entity only when the current paragraph unit's StartsAt
 * and EndsAt metadata both equal the entity's position. Handle then takes the active paragraph of
 * that unit and extracts its text with the numbering text extractor. It writes a self-closing
 * w:lvlText tag with that text as the value.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Numbering
{
    internal class LevelTextTagRoute : IRoute<Entity>
	{
		private readonly Func<TextWriter> _writerFactory;
		private readonly Func<IParagraphUnit> _currentParagraphUnit;
		private readonly NumberingContentDocxTextExtractorVisitor _docxTextExtractor;
        private readonly ActiveContentParagraphService _activeContentParagraph;

        public LevelTextTagRoute(Func<TextWriter> writerFactory, Func<IParagraphUnit> currentParagraphUnit, 
                                 NumberingContentDocxTextExtractorVisitor docxTextExtractor, ActiveContentParagraphService activeContentParagraph)
		{
			_writerFactory = writerFactory;
			_currentParagraphUnit = currentParagraphUnit;
			_docxTextExtractor = docxTextExtractor;
		    _activeContentParagraph = activeContentParagraph;
		}

		public bool CanHandle(Entity entity)
		{
            if (!entity.LocalNameIs("lvlText") || !IsTheSamePosition(entity))
            {
                return false;
            }
		    return true;
		}

		public void Handle(Entity entity)
		{
			string text = ExtractText();
			_writerFactory().Write("<w:lvlText w:val=\"" + text + "\"/>");
		}

		private string ExtractText()
		{
		    IParagraph paragraph = _activeContentParagraph.GetActiveParagraph(_currentParagraphUnit());
		    return _docxTextExtractor.ExtractText(paragraph);
		}

		private bool IsTheSamePosition(Entity entity)
		{
            int startsAt = GetIndex("StartsAt");
            int endsAt = GetIndex("EndsAt");
			// Both bounds must equal the position, so a unit spanning several entities never
			// matches. With StartsAt=7 and EndsAt=7, an entity at 7 passes; with EndsAt=9 it
			// fails.
			return entity.Position == startsAt && entity.Position == endsAt;
		}

		private int GetIndex(string position)
		{
			IParagraphUnit paragraphUnit = _currentParagraphUnit();
			string metadata = paragraphUnit.GetDefaultContextMetadata(position);
			int result;
			if (int.TryParse(metadata, out result))
			{
				return result;
			}
			// Missing or non-numeric metadata becomes -1, so such a unit matches only an entity
			// whose position is -1.
			return -1;
		}
	}
}
