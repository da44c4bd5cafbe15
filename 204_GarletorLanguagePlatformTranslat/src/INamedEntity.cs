using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// An entity that has a unique identifier, description and name.
	/// </summary>
	public interface INamedEntity
	{
		/// <summary>
		/// The ID of this entity.
		/// </summary>
		Guid Id { get; set;}

		/// <summary>
		/// The description of this entity.
		/// </summary>
		string Description { get; set;}

		/// <summary>
		/// The name of this entity.
		/// </summary>
		string Name { get; set;}
	}
}
