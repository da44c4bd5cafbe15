using System.IO;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A file-based translation memory template.
	/// </summary>
	public interface ITranslationMemoryTemplate : INamedEntity
	{
		/// <summary>
		/// Deletes this translation memory template.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets or sets the recognizers used by the template.
		/// </summary>
		BuiltinRecognizers Settings { get; set;}

		/// <summary>
		/// Gets or sets the field group.
		/// </summary>
		IFieldGroup FieldGroup { get; set;}

		/// <summary>
		/// Gets or sets the language resource group.
		/// </summary>
		ILanguageResourceGroupTemplate LanguageResourceGroup { get; set;}

		/// <summary>
		/// Saves the template to a stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		void Save(Stream stream);

	}
}
