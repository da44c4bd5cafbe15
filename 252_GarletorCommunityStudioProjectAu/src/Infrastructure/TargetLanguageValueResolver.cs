/*
 * AutoMapper resolver that collects a template's valid target languages and maps them to a
 * LanguageInfo list through the context's mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// A template's target languages, each once, in the order of its language directions.
	/// </summary>
	public class TargetLanguageValueResolver : IValueResolver<IProjectTemplate, ProjectTemplateInfo, List<LanguageInfo>>
	{
		public List<LanguageInfo> Resolve(IProjectTemplate source, ProjectTemplateInfo destination, List<LanguageInfo> destMember, ResolutionContext context)
		{
			// Grouping by ISO abbreviation keeps the first language per code, so en-US->de-DE and
			// fr-FR->de-DE give one de-DE. GroupBy keeps groups in first-seen order.
			var targetLanguages = source.LanguageDirections
				.Select(languageDirection => languageDirection.TargetLanguage)
				.Where(language => !Language.IsNullOrInvalid(language))
				.GroupBy(language => language.IsoAbbreviation)
				.Select(group => group.First());
			return context.Mapper.Map<List<LanguageInfo>>(targetLanguages.ToList());
		}
	}
}
