/*
 * AutoMapper resolver that picks a template's source language from the first language direction
 * whose source is valid. It maps that language to LanguageInfo with the context's mapper.
 */
using System.Linq;
using AutoMapper;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// A template's source language: that of its language directions; null when it has none.
	/// </summary>
	public class SourceLanguageValueResolver : IValueResolver<IProjectTemplate, ProjectTemplateInfo, LanguageInfo>
	{
		public LanguageInfo Resolve(IProjectTemplate source, ProjectTemplateInfo destination, LanguageInfo destMember, ResolutionContext context)
		{
			var sourceLanguage = source.LanguageDirections
				.Select(languageDirection => languageDirection.SourceLanguage)
				.FirstOrDefault(language => !Language.IsNullOrInvalid(language));
			// With no directions, or none with a valid source, the result is null rather than an
			// empty LanguageInfo.
			return sourceLanguage == null ? null : context.Mapper.Map<LanguageInfo>(sourceLanguage);
		}
	}
}
