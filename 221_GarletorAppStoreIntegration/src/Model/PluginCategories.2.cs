/*
 * Turns a plugin's category ids into category records and a short display text: the first name
 * plus a count of the rest, with a tooltip listing every name. The parameterless constructor keeps
 * the none text and leaves Categories null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginCategories
    {
        public string DisplayName { get; set; } = StringResources.Category_None;

        public string ToolTip { get; set; } = StringResources.Category_None;

        public PluginCategories()
        {
        }

        public PluginCategories(
            IEnumerable<int> categoriesIds,
            IEnumerable<CategoryDetails> pluginCategories)
        {
            AssignCategories(categoriesIds, pluginCategories);

            UpdateDisplayFields();
        }

        public List<CategoryDetails> Categories { get; set; }

        public override string ToString() => DisplayName;

        /// <summary>
        /// Keeps the order of the ids. Ids with no matching category are dropped, and a repeated id
        /// adds its category again.
        /// </summary>
        private void AssignCategories(
            IEnumerable<int> categoriesIds,
            IEnumerable<CategoryDetails> pluginCategories)
        {
            Categories = new List<CategoryDetails>();

            foreach (var categoryId in categoriesIds)
            {
                var category =
                    pluginCategories.FirstOrDefault(category => category.Id == categoryId);

                if (category != null)
                {
                    Categories.Add(category);
                }
            }
        }

        /// <summary>
        /// Example: names A, B and C give DisplayName A followed by the more-format filled with 2,
        /// and ToolTip A followed by the tooltip format applied to B and then to C. With no
        /// categories, or an empty first name, the none text stays.
        /// </summary>
        private void UpdateDisplayFields()
        {
            if (Categories == null || !Categories.Any())
            {
                return;
            }

            var categoryNames = Categories.Select(c => c.Name);
            var firstCategoryName = categoryNames.FirstOrDefault();

            if (string.IsNullOrEmpty(firstCategoryName))
            {
                return;
            }

            DisplayName = categoryNames.First();
            ToolTip = categoryNames.First();

            if (Categories.Count == 1)
            {
                return;
            }

            DisplayName += string.Format(StringResources.Category_DisplayName_MoreFormat, categoryNames.Count() - 1);

            foreach (var categoryName in categoryNames.Skip(1))
            {
                ToolTip += string.Format(StringResources.Category_ToolTip_MoreFormat, categoryName);
            }
        }
    }
}
