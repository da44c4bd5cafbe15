using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The language directions of a server-based translation memory. A direction added or removed here is added to
	/// or removed from the memory as the server describes it, and so is written to the server when the memory is saved.
	/// </summary>
	public class ServerBasedTranslationMemoryLanguageDirectionCollection : Collection<ServerBasedTranslationMemoryLanguageDirection>
	{
		private readonly ServerBasedTranslationMemory _translationMemory;

		internal ServerBasedTranslationMemoryLanguageDirectionCollection(ServerBasedTranslationMemory translationMemory)
			: base((translationMemory.Entity.LanguageDirections ?? Enumerable.Empty<LanguageDirectionEntity>())
				.Select(entity => new ServerBasedTranslationMemoryLanguageDirection(translationMemory, entity)).ToList())
		{
			_translationMemory = translationMemory;
		}

		protected override void InsertItem(int index, ServerBasedTranslationMemoryLanguageDirection item)
		{
			item.Attach(_translationMemory);
			if (_translationMemory.Entity.LanguageDirections == null)
			{
				_translationMemory.Entity.LanguageDirections = new ItemCollection<LanguageDirectionEntity>();
			}
			_translationMemory.Entity.LanguageDirections.Add(item.Entity);
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			_translationMemory.Entity.LanguageDirections?.Remove(this[index].Entity);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, ServerBasedTranslationMemoryLanguageDirection item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void ClearItems()
		{
			_translationMemory.Entity.LanguageDirections?.Clear();
			base.ClearItems();
		}
	}
}
