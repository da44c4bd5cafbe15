/*
 * Fetches the account's language resource templates from the translation BFF and maps each one to
 * a LanguageProcessingRule view model with its id, name, TM-specific flag and location.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders
{
	/// <summary>
	/// The account's language processing rules (language resource templates, without their resources), through the
	/// translation BFF.
	/// </summary>
	public class LanguageProcessingRulesProvider : ILanguageProcessingRulesProvider
	{
		/// <summary>
		/// The one service every lookup goes through, set once in the constructor.
		/// </summary>
		private readonly ITranslationBFFService _translationBffService;

		public LanguageProcessingRulesProvider(ITranslationBFFService translationBffService)
		{
			_translationBffService = translationBffService;
		}

		public async Task<List<LanguageProcessingRule>> GetAllLanguageProcessingRules()
		{
			// ConfigureAwait(false) lets the mapping run off the caller's context, so blocking on
			// the task from the UI thread does not deadlock.
			var rules = await _translationBffService.GetAllLanguageProcessingRules(false).ConfigureAwait(false);
			// A null response or null list gives an empty list. IsTmSpecific arrives as a string:
			// "True" or "true" set the flag, while null, empty or "yes" give false.
			return (rules?.AllLanguageResourceTemplates ?? new List<LanguageProcessingRulesModel>())
				.Select(r => new LanguageProcessingRule
				{
					Id = r.LanguageResourceTemplateId,
					Name = r.Name,
					IsTmSpecific = bool.TryParse(r.IsTmSpecific, out var isTmSpecific) && isTmSpecific,
					LocationId = r.Location
				})
				.ToList();
		}
	}
}
