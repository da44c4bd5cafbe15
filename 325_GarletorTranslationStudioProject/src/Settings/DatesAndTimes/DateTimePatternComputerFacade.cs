using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageMetadata;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
	/// <summary>
	/// The date and time pattern computer of the language processing core, for the dates and times page.
	/// </summary>
	internal class DateTimePatternComputerFacade : IDateTimePatternComputer
	{
		public List<(LanguageResourceType dateResourceType, FST dateResource, LanguageResourceType timeResourceType, DateTimeFSTEx dateTimeExpResource)> GetDateTimeLanguageResources(CultureCode ci, LanguageMetadata lm, List<string> customPatterns, bool customOnly)
		{
			return DateTimePatternComputer.GetDateTimeLanguageResources(ci, lm, customPatterns, customOnly);
		}
	}
}
