namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A set of fields that memories take theirs from.
	/// </summary>
	public interface IFieldsTemplate
	{
		string Name { get; }

		/// <summary>The template's fields.</summary>
		FieldDefinitionCollection FieldDefinitions { get; }
	}
}
