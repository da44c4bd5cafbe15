using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// An item of a picklist field's definition.
	/// </summary>
	public class PicklistItemDefinition
	{
		public PicklistItemDefinition()
		{
		}

		public PicklistItemDefinition(string name)
		{
			Name = name;
		}

		public string Name { get; set; }

		/// <summary>
		/// The item as the translation memory's picklist field holds it.
		/// </summary>
		public PicklistItem AsPicklistItem()
		{
			return new PicklistItem(Name);
		}
	}
}
