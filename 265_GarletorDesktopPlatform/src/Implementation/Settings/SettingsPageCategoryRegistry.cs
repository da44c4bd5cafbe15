/*
 * Answers settings category queries by asking the DI container for every registered
 * ISettingsPageCategoryMetadata on each call and filtering with LINQ; nothing is cached, so
 * results follow the container's current registrations.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class SettingsPageCategoryRegistry : ISettingsPageCategoryRegistry
    {
        private readonly IContainer _container;

        public SettingsPageCategoryRegistry(IContainer container)
        {
            _container = container;
        }

        public IEnumerable<IProjectSettingsPageCategoryMetadata> GetAllProjectSettingsPagesMetadata()
        {
            var metadataSource = _container.GetAllInstancesFor<ISettingsPageCategoryMetadata>();

            // Keeps only entries that also implement the project interface; the sequence is lazy
            // and filters when enumerated.
            return metadataSource.OfType<IProjectSettingsPageCategoryMetadata>();
        }

        public IEnumerable<ISettingsPageCategoryMetadata> GetAllUserSettingsPagesMetadata()
        {
            var metadataSource = _container.GetAllInstancesFor<ISettingsPageCategoryMetadata>();

            // User categories are non-project and root, such as the keyboard shortcuts and update
            // categories, both of which return IsRoot true.
            return metadataSource.Where(s => !(s is IProjectSettingsPageCategoryMetadata) && s.IsRoot);
        }

        public IProjectSettingsPageCategoryMetadata GetProjectSettingsPagesMetadataById(string settingsPageCategoryId)
        {
            var metadataSource = _container.GetAllInstancesFor<ISettingsPageCategoryMetadata>();
            var projectMetadatas = metadataSource.OfType<IProjectSettingsPageCategoryMetadata>();

            // Ordinal, case-sensitive match; null when no Id matches, and the first in container
            // order when several share an Id.
            return projectMetadatas.FirstOrDefault(m => m.Id == settingsPageCategoryId);
        }

        public ISettingsPageCategoryMetadata GetSettingsPageMetadataById(string settingsPageCategoryId)
        {
            var metadataSource = _container.GetAllInstancesFor<ISettingsPageCategoryMetadata>();

            return metadataSource.FirstOrDefault(m=> m.Id == settingsPageCategoryId);
        }
    }
}
