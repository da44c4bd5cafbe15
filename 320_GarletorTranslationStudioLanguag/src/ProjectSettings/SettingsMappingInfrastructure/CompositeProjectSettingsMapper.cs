/*
 * Runs a set of project settings mappers as one mapper, calling each child in enumeration order.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure
{
    public class CompositeProjectSettingsMapper : IProjectSettingsMapper
    {
        private readonly IEnumerable<IProjectSettingsMapper> _childSettingsMappers;

        public CompositeProjectSettingsMapper(IEnumerable<IProjectSettingsMapper> childSettingsMappers)
        {
            _childSettingsMappers = childSettingsMappers;
        }

        /// <summary>
        /// An exception from one child stops the remaining children.
        /// </summary>
        public void MapProjectSettings()
        {
            foreach (var forwardingSettingsMapper in _childSettingsMappers)
            {
                forwardingSettingsMapper.MapProjectSettings();
            }
        }
    }
}
