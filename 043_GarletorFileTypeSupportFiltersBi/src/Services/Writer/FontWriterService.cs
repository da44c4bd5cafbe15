/*
 * Writes a Font collection back as MIF: a start tag, then each known property that is set, in a
 * fixed order, then the stored text of any other entities and an end tag with a comment.
 * Properties that are unset (null, or null or empty strings) are left out. The language is swapped
 * for the target language when the language update context says it needs updating.
 */
using System.IO;

using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
	internal class FontWriterService
	{
		private readonly EntityWriter _entityWriter;
		private readonly TextWriter _textWriter;
		private readonly LanguageUpdateContext _languageUpdateContext;

		public FontWriterService(EntityWriter entityWriter, TextWriter textWriter, LanguageUpdateContext languageUpdateContext)
		{
			_entityWriter = entityWriter;
			_textWriter = textWriter;
			_languageUpdateContext = languageUpdateContext;
		}

		public void WriteEntitiesFor(Font font)
		{
			_entityWriter.WriteCollectionStartTag("Font");
			// FTag is only checked for null, so an empty tag is still written, unlike the string
			// properties below, which skip empty values.
			if (font.FTag != null)
			{
				_entityWriter.WriteQuotedLeafTagFollowedByNewLine("FTag", font.FTag);
			}
			font.FWeight?.WriteEntity(_entityWriter);
			font.FAngle?.WriteEntity(_entityWriter);
			if (!string.IsNullOrEmpty(font.FSize))
			{
				_entityWriter.WriteLeafTagFollowedByNewLine("FSize", font.FSize);
			}
			font.FUnderlining?.WriteEntity(_entityWriter);
			if (font.FStrike != null)
			{
				// Null omits the entry, true writes Yes and false writes No.
				_entityWriter.WriteLeafTagFollowedByNewLine("FStrike", font.FStrike == true ? "Yes" : "No");
			}
			font.FPosition?.WriteEntity(_entityWriter);
			if (!string.IsNullOrEmpty(font.FColor))
			{
				_entityWriter.WriteQuotedLeafTagFollowedByNewLine("FColor", font.FColor);
			}
			if (!string.IsNullOrEmpty(font.FBackgroundColor))
			{
				_entityWriter.WriteQuotedLeafTagFollowedByNewLine("FBackgroundColor", font.FBackgroundColor);
			}
			if (!string.IsNullOrEmpty(font.FFamily))
			{
				_entityWriter.WriteQuotedLeafTagFollowedByNewLine("FFamily", font.FFamily);
			}
			if (!string.IsNullOrEmpty(font.FCase))
			{
				_entityWriter.WriteLeafTagFollowedByNewLine("FCase", font.FCase);
			}
			if (!string.IsNullOrEmpty(font.FLanguage))
			{
				var lang = _languageUpdateContext.LanguageNeedsUpdating(font.FLanguage) ? _languageUpdateContext.GetTargetLanguageName() : font.FLanguage;
				_entityWriter.WriteLeafTagFollowedByNewLine("FLanguage", lang);
			}
			// Written as their stored text, one per line, straight to the text writer instead of
			// through the entity writer, after all known properties.
			foreach (var entityPair in font.OtherEntities)
			{
				_textWriter.WriteLine(entityPair.Value);
			}
			_entityWriter.WriteCollectionEndTagWithComment("Font");
		}
	}
}
