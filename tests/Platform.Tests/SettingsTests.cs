/*
 * Builds a settings category registry over a SimpleInjector-backed container holding three
 * singleton category registrations, then checks what each lookup returns. The user list keeps only
 * root categories that are not project categories. The project list keeps only project categories.
 * Lookup by id reaches a child category too. The two nested classes supply the metadata, and a
 * child is recognised only by its parent id.
 */
using System;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Platform.Interfaces.Settings;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The options dialog lists the root user settings categories the modules registered;
    /// project categories and child categories are found by id only.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void OptionsListTheRootUserCategoriesAndFindAnyById()
        {
            using (var container = new SimpleInjectorContainerWrapper())
            {
                // All three go into one collection of ISettingsPageCategoryMetadata, and the
                // registry built below reads its categories from that collection.
                container.AppendCollection<ISettingsPageCategoryMetadata>(() => new Category("General", true), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                container.AppendCollection<ISettingsPageCategoryMetadata>(() => new Category("General.Fonts", false), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                container.AppendCollection<ISettingsPageCategoryMetadata>(() => new ProjectCategory("Project.Languages"), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                var registry = new SettingsPageCategoryRegistry(container);

                // General.Fonts is left out because it is not a root, and Project.Languages
                // because it is a project category, even though it is a root.
                Assert.Equal(new[] { "General" }, registry.GetAllUserSettingsPagesMetadata().Select(c => c.Id));
                Assert.Equal(new[] { "Project.Languages" }, registry.GetAllProjectSettingsPagesMetadata().Select(c => c.Id));
                Assert.Equal("General.Fonts", registry.GetSettingsPageMetadataById("General.Fonts").Id);
                // General is a user category, so the project lookup by its id gives null rather
                // than the user category.
                Assert.Null(registry.GetProjectSettingsPagesMetadataById("General"));
            }
        }

        private class Category : ISettingsPageCategoryMetadata
        {
            public Category(string id, bool isRoot)
            {
                Id = id;
                IsRoot = isRoot;
            }

            public string Id { get; }

            public string Name { get; set; }

            public string Description { get; set; }

            public Icon Icon { get; set; }

            /// <summary>
            /// A category that is not a root always names General as its parent, so General.Fonts
            /// becomes a child of General.
            /// </summary>
            public string ParentSettingsPageCategoryId => IsRoot ? null : "General";

            public string HelpTopic => null;

            public string InsertBefore => null;

            public string InsertAfter => null;

            public Type SettingsPageCategoryType => typeof(object);

            public bool IsRoot { get; }
        }

        private class ProjectCategory : Category, IProjectSettingsPageCategoryMetadata
        {
            /// <summary>
            /// Passes true for isRoot, so a project category is a root; only its extra interface
            /// sets it apart from General in the lookups above.
            /// </summary>
            public ProjectCategory(string id)
                : base(id, true)
            {
            }

            public ProjectConfigurationMode Mode => default(ProjectConfigurationMode);
        }
    }
}
