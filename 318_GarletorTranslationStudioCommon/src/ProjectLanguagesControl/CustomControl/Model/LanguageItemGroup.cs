/*
 * A named, ordered group for language items; when built from a flag category, the category's
 * Criteria becomes Order and its Name becomes Name.
 */
using System;
using Garletor.MultiSelectComboBox.API;
using Garletor.Desktop.Common;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model
{
	public class LanguageItemGroup : IItemGroup
	{
		public LanguageItemGroup(FlagCategory flagCategory) : this(flagCategory.Criteria, flagCategory.Name)
		{
		}

		public LanguageItemGroup(int index, string name)
		{
			Order = index;
			Name = name;
		}

		public int Order { get; set; }
		public string Name { get; }

		/// <summary>
		/// Groups match categories by name, ignoring case, not by Criteria, so categories differing
		/// only in Criteria map to the same group.
		/// </summary>
		public bool HasCategory(FlagCategory flagCategory)
		{
			return Name.Equals(flagCategory.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
