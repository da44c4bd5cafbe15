/*
 * Serves as the slide-content location while a handout master part is parsed. Illustrations and
 * file-path queries go to the CurrentHandoutMaster held in the shared HandoutMasterContext, and it
 * is read at call time. Preparing another handout master on the same context therefore redirects
 * this instance too. Placeholder data and default text styles are not kept for handout masters:
 * the store calls do nothing and the reads return new objects.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
	internal class InHandoutMaster : ISlideContentLocationState
	{
		private readonly HandoutMasterContext _handoutMasterContext;

		public InHandoutMaster
		(
			ISourceLanguageProvider sourceLanguageProvider,
			HandoutMasterContext handoutMasterContext,
			Relationship relationship
		)
		{
			_handoutMasterContext = handoutMasterContext;

			// The bidi flag is taken from the source language, not from the handout part, and is
			// passed to PrepareHandoutMaster with the relationship of the part being entered.
			// Every later member depends on the master this prepares.
			var bidi = LanguageCulture.IsBidiLanguage(sourceLanguageProvider.SourceLanguage);
			_handoutMasterContext.PrepareHandoutMaster(relationship, bidi);
		}

		public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData) {}

		/// <summary>
		/// Builds new data from the requested type and index on each call. Nothing stored is
		/// consulted, so two calls return separate objects.
		/// </summary>
		public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
		{
			return new PlaceholderShapeData(type, index);
		}

		public void SetDefaultTextStyles(TextListStyles textListStyles) {}

		public void StoreInSlideContent(PowerPointIllustration illustration)
		{
			_handoutMasterContext.CurrentHandoutMaster.Content.StoreIllustration(illustration);
		}

		public string GetCurrentSlideContentRelativeFilePath()
		{
			return _handoutMasterContext.CurrentHandoutMaster.Relationship.Target;
		}

		public string GetCurrentSlideContentFilePath()
		{
			return _handoutMasterContext.CurrentHandoutMaster.Relationship.FullTargetPath;
		}

		/// <summary>
		/// The relationship target serves as the id, so it equals the relative file path.
		/// </summary>
		public string GetCurrentSlideContentId()
		{
			return _handoutMasterContext.CurrentHandoutMaster.Relationship.Target;
		}

		/// <summary>
		/// Returns a new, empty style set on every call.
		/// </summary>
		public TextListStyles GetDefaultTextStyles()
		{
			return new TextListStyles();
		}

		public KeyValuePair<string, string> GetFileLocationMetadata()
		{
			return new KeyValuePair<string, string>("HandoutMasterRelativePath", this.GetCurrentSlideContentRelativeFilePath());
		}
	}
}
