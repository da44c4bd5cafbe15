/*
 * Extracts PDF document-info entries such as author or title as standalone paragraph units. Each
 * entry's value is unescaped, and an empty value or a key without a context mapping is dropped
 * with no output. For a mapped key, the matching context info is pushed on the shared processing
 * context only while the paragraph unit is created, then popped. The value becomes the unit's
 * single text item, its start location is stored as metadata, and the unit is passed to the
 * bilingual content handler.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
	internal class ProcessPdfDocInfoEntryRoute : FilterRoute<PdfDocInfoEntry>
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly IBilingualContentHandler _bilingualContentHandler;
		private readonly FilterProcessingContext _processingContext;

		public ProcessPdfDocInfoEntryRoute(GarletorFrameworkService garletorFrameworkService, IBilingualContentHandler bilingualContentHandler, 
		                                   FilterProcessingContext mifParserContext)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_bilingualContentHandler = bilingualContentHandler;
			_processingContext = mifParserContext;
		}

		protected override bool CanHandle(PdfDocInfoEntry message)
		{
			return true;
		}

		protected override void Handle(PdfDocInfoEntry message)
		{
			// The value is converted to a string before unescaping, so the emptiness check applies
			// to the unescaped text.
			var title = message.Value.ToString().UnescapeFromMif();
			if (string.IsNullOrEmpty(title))
			{
				return;
			}

			var contextInfo = GetContextInfo(message.Key);
			
			if (contextInfo == null)
			{
				return;
			}

			// Only context info is pushed here, not structure info; the current structure info is
			// passed as it stands.
			_processingContext.PushContextInfo(contextInfo);

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_processingContext.ContextInformations,
			                                                             _processingContext.CurrentStructureInfo);

			_processingContext.PopContextInfo();

			paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(title));
			paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, message.StartLocation.ToString());
			_bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
		}

		/// <summary>
		/// Maps a key to context info by exact, case-sensitive match over seven known keys. Four
		/// use filter-defined custom contexts and three use the "garletor:" context ids. Any other
		/// key, including null, yields null, so Handle skips the entry.
		/// </summary>
		private IContextInfo GetContextInfo(string key)
		{
			switch (key)
			{
				case "Author" :
					return _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.Author);
				case "Title" :
					return _garletorFrameworkService.CreateContextInfo("garletor:title");
				case "Subject" :
					return _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.Subject);
				case "Keywords" :
					return _garletorFrameworkService.CreateContextInfo("garletor:keywords");
				case "Copyright" :
					return _garletorFrameworkService.CreateContextInfo("garletor:copyright");
				case "WebStatement" :
					return _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.WebStatement);
				case "JobRef" :
					return _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.JobRef);
				default :
					return null;
			}
		}
	}
}
