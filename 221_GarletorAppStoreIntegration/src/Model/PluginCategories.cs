/*
 * Resolves category ids against a list of known categories and builds the text shown for them.
 * DisplayName becomes the first category's name plus a count of the others, and ToolTip appends
 * each further name. When nothing resolves, or the first name is empty, both keep the "none"
 * resource string. The parameterless constructor leaves Categories null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.AppStoreIntegration.Model
{
	public class PluginCategories
	{
		public PluginCategories()
		{
		}

		public PluginCategories(IEnumerable<int> categoriesIds, IEnumerable<CategoryDetails> pluginCategories)
		{
			AssignCategories(categoriesIds, pluginCategories);
			UpdateDisplayFields();
		}

		public List<CategoryDetails> Categories { get; set; }
		public string DisplayName { get; set; } = StringResources.Category_None;
		public string ToolTip { get; set; } = StringResources.Category_None;

		public override string ToString()
		{
			return DisplayName;
		}

		#region Helpers
		private void AssignCategories(IEnumerable<int> categoriesIds, IEnumerable<CategoryDetails> pluginCategories)
		{
			Categories = new List<CategoryDetails>();
			// Ids with no matching category are skipped. A repeated id adds the same category
			// twice, since the list is not deduplicated.
			foreach (var categoryId in categoriesIds)
			{
				var pluginCategory = pluginCategories.FirstOrDefault(category => category.Id == categoryId);
				if (pluginCategory != null)
				{
					Categories.Add(pluginCategory);
				}
			}
		}

		private void UpdateDisplayFields()
		{
			if (Categories == null || !Categories.Any())
			{
				return;
			}

			var listOfNames = Categories.Select(c => c.Name);
			var firstCategoryName = listOfNames.FirstOrDefault();
			// An empty first name leaves both texts at their "none" defaults, even when more
			// categories follow.
			if (string.IsNullOrEmpty(firstCategoryName))
			{
				return;
			}

			DisplayName = listOfNames.First();
			ToolTip = listOfNames.First();

			if (Categories.Count == 1)
			{
				return;
			}

			// With three categories, DisplayName is the first name formatted with 2, and the loop
			// appends the second and third names to ToolTip.
			DisplayName += string.Format(StringResources.Category_DisplayName_MoreFormat, listOfNames.Count() - 1);
			foreach (var category in listOfNames.Skip(1))
			{
				ToolTip += string.Format(StringResources.Category_ToolTip_MoreFormat, category);
			}
		}
		#endregion
	}
}
