namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	using System.Linq;

	using Garletor.LanguagePlatform.TranslationMemory;
	using Garletor.LanguagePlatform.TranslationMemoryApi;

	/// <summary>
	/// Brings a memory's picklist in line with the edited items of its field, matching items by name.
	/// </summary>
	internal static class PicklistItemsUpdater
	{
		/// <summary>
		/// Takes out the items the edited set no longer has and adds its new ones at the end, keeping the items both
		/// have as they are.
		/// </summary>
		public static void Update(PicklistItems currentItems, PicklistItemDefinitionCollection updatedItems)
		{
			currentItems.RemoveAll(item => updatedItems.All(updated => updated.Name != item.Name));
			foreach (PicklistItemDefinition updatedItem in updatedItems)
			{
				if (currentItems.Lookup(updatedItem.Name) == null)
				{
					currentItems.Add(updatedItem.Name);
				}
			}
		}
	}
}
