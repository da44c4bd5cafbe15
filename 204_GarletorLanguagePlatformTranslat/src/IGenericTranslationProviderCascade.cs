using System;
using System.Collections.Generic;
using Garletor.Core.Api.Security;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation provider (cascade) containing multiple translation providers of a specific type.
	/// </summary>
	/// <typeparam name="T">The type of the translation providers contained in this cascade.</typeparam>
	public interface IGenericTranslationProviderCascade<T> :
		ITranslationProvider, ISecurityEntity,
		IEnumerable<T> where T : TranslationProviderCascadeEntry
	{
		/// <summary>
		/// Event that occurs when this cascade has changed.
		/// </summary>
		event EventHandler CascadeChanged;

		/// <summary>Gets or sets the id of this cascade.</summary>
		/// <value>The id.</value>
		new Guid Id { get; set;}

		/// <summary>
		/// Gets or sets the description of this cascade.
		/// </summary>
		/// <value>The description.</value>
		new string Description { get; set;}

		/// <summary>
		/// Gets or sets the name of this cascade.
		/// </summary>
		/// <value>The name.</value>
		new string Name { get; set;}

		/// <summary>
		/// Deletes this cascade.
		/// </summary>
		new void Delete();

		/// <summary>
		/// Adds the specified entry to the cascade at the end of the list.
		/// </summary>
		/// <param name="entry">The entry to be added.</param>
		void Add(T entry);

		/// <summary>
		/// Clears the current cascade of all its entries.
		/// </summary>
		void Clear();

		/// <summary>
		/// Gets the number of entries in the cascade.
		/// </summary>
		/// <value>The count.</value>
		int Count {get;}

		/// <summary>Gets or sets the search mode for this cascade.</summary>
		/// <value>The search mode.</value>
		CascadeSearchMode SearchMode {get; set;}

		/// <summary>Gets the entry at the specific index in the list of entries.
		/// </summary>
		/// <param name="index">The index of the required entry.</param>
		/// <returns>The entry at the specified index.</returns>
		new T this[int index]{get;}

		/// <summary>
		/// Gets the underlying translation method for this cascade.
		/// </summary>
		/// <value>The translation method.</value>
		TranslationMethod TranslationMethod { get;}

		/// <summary>
		/// Gets or sets the update mode for this cascade.
		/// </summary>
		/// <value>The update mode.</value>
		CascadeUpdateMode UpdateMode{get; set;}

		/// <summary>
		/// Moves the entry at the specified index one place down in the list.
		/// </summary>
		/// <param name="index">The index of the item to be moved down.</param>
		void MoveDown(int index);

		/// <summary>
		/// Moves the entry at the specified index one place up in the list.
		/// </summary>
		/// <param name="index">The index of the item to be moved up.</param>
		void MoveUp(int index);

		/// <summary>
		/// Removes the entry at the specified index.
		/// </summary>
		/// <param name="index">The index of the entry to be removed.</param>
		void RemoveAt(int index);

		/// <summary>
		/// Removes the specified entry from the cascade.
		/// </summary>
		/// <param name="entry">The entry to be removed.</param>
		void Remove(T entry);
		
		/// <summary>
		/// Determines whether the cascade contains the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>True if the specified provider if contained in the list, false otherwise.</returns>
		bool Contains(ITranslationProvider provider);
		
		/// <summary>
		/// Determines whether the cascade contains the specified entry.
		/// </summary>
		/// <param name="entry">The entry.</param>
		/// <returns>True if the specified entry is part of the list, false otherwise.</returns>
		bool Contains(T entry);

		/// <summary>
		/// Returns the index of the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns>The index of the entry containing the specified provider or -1 if not found.</returns>
		int IndexOf(ITranslationProvider provider);

		/// <summary>
		/// Returns the index of the specified entry.
		/// </summary>
		/// <param name="entry">The entry.</param>
		/// <returns>The index of the specified entry or -1 if not found.</returns>
		int IndexOf(T entry);

		/// <summary>
		/// Updates all the entries in this cascade to match the list of specified entries.
		/// </summary>
		/// <param name="entries">The list of entries that will make up this cascade.</param>
		void Update(T[] entries);

		/// <summary>Gets the enabled available cascade entries.</summary>
		/// <returns>The enabled cascade entries.</returns>
		T[] GetEnabledAvailableEntries();
	}
}
