/*
 * Fetches the account's field templates from the translation BFF and maps each one to a
 * FieldTemplate view model, keeping its id, name, TM-specific flag and location.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders
{
	/// <summary>
	/// The account's field templates, through the translation BFF.
	/// </summary>
	public class FieldTemplatesProvider : IFieldTemplatesProvider
	{
		/// <summary>
		/// The one service every lookup goes through, set once in the constructor.
		/// </summary>
		private readonly ITranslationBFFService _translationBffService;

		public FieldTemplatesProvider(ITranslationBFFService translationBffService)
		{
			_translationBffService = translationBffService;
		}

		/// <summary>
		/// The list is built again on each call, so its order follows the service's answer.
		/// </summary>
		public async Task<List<FieldTemplate>> GetAllFieldTemplates()
		{
			// ConfigureAwait(false) lets the mapping run off the caller's context, so a caller
			// blocking on the task from the UI thread does not deadlock.
			var templates = await _translationBffService.GetFieldTemplates().ConfigureAwait(false);
			// A null response or null list gives an empty list, not an exception.
			return (templates?.TmFieldTemplateRequests ?? new List<TmFieldTemplateRequest>())
				.Select(t => new FieldTemplate
				{
					Id = t.FieldTemplateId,
					Name = t.Name,
					IsTmSpecific = t.IsTmSpecific,
					LocationId = t.Location
				})
				.ToList();
		}
	}
}
