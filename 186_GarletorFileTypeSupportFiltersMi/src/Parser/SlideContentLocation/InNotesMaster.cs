/*
 * Serves as the slide-content location while a notes master part is parsed. Its placeholder
 * shapes, default text styles and illustrations are kept in the shared NotesMasterContext. The
 * constructor prepares the current notes master, so it has to run before any other call. Every
 * member reads the context at call time, so preparing another notes master on the same context
 * redirects this instance as well.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
	internal class InNotesMaster : ISlideContentLocationState
	{
		private readonly NotesMasterContext _notesMasterContext;

		public InNotesMaster
		(
			ISourceLanguageProvider sourceLanguageProvider,
			NotesMasterContext notesMasterContext,
			Relationship relationship,
			string themeId
		)
		{
			_notesMasterContext = notesMasterContext;

			var bidi = LanguageCulture.IsBidiLanguage(sourceLanguageProvider.SourceLanguage);
			// Beyond the relationship and the bidi flag derived from the source language, the
			// theme id is passed on here. No other member uses it.
			_notesMasterContext.PrepareNotesMaster(relationship, bidi, themeId);
		}

		public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
		{
			_notesMasterContext.AddNotesMasterPlaceholderShapeData(placeholderShapeData);
		}

		public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
		{
			// Reads back data stored through StorePlaceholderShapeData on the same context, with
			// the index defaulting to 0.
			return _notesMasterContext.GetPlaceholderShapeData(type, index);
		}

		public void SetDefaultTextStyles(TextListStyles textListStyles)
		{
			// The styles are held on the context rather than here, so GetDefaultTextStyles returns
			// this value until it is set again.
			_notesMasterContext.DefaultTextStyles = textListStyles;
		}

		public void StoreInSlideContent(PowerPointIllustration illustration)
		{
			_notesMasterContext.CurrentNotesMaster.Content.StoreIllustration(illustration);
		}

		public string GetCurrentSlideContentRelativeFilePath()
		{
			return _notesMasterContext.CurrentNotesMaster.Relationship.Target;
		}

		public string GetCurrentSlideContentFilePath()
		{
			return _notesMasterContext.CurrentNotesMaster.Relationship.FullTargetPath;
		}

		public string GetCurrentSlideContentId()
		{
			// The id and the relative file path are both the relationship target.
			return _notesMasterContext.CurrentNotesMaster.Relationship.Target;
		}

		public TextListStyles GetDefaultTextStyles()
		{
			return _notesMasterContext.DefaultTextStyles;
		}

		public KeyValuePair<string, string> GetFileLocationMetadata()
		{
			return new KeyValuePair<string, string>("NotesMasterRelativePath", this.GetCurrentSlideContentRelativeFilePath());
		}
	}
}
