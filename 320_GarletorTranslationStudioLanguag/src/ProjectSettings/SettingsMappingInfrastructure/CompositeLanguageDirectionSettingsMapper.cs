/*
 * Applies a set of language-direction settings mappers as if they were one mapper.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure
{
    public class CompositeLanguageDirectionSettingsMapper : ILanguageDirectionSettingsMapper
    {
        private readonly IEnumerable<ILanguageDirectionSettingsMapper> _childSettingsMappers;

        public CompositeLanguageDirectionSettingsMapper(IEnumerable<ILanguageDirectionSettingsMapper> childSettingsMappers)
        {
            _childSettingsMappers = childSettingsMappers;
        }

        /// <summary>
        /// Each child mapper gets the same two arguments in enumeration order; an exception from
        /// one stops the rest, and the stored sequence is enumerated anew on every call.
        /// </summary>
        public void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection, ProjectLanguageDirection cloudProjectLanguageDirection)
        {
            foreach (var mapper in _childSettingsMappers)
            {
                mapper.MapLanguageDirectionSettings(projectLanguageDirection, cloudProjectLanguageDirection);
            }
        }
    }
}
