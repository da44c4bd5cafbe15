namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A named set of field definitions that translation memories can share.
	/// </summary>
	public interface IFieldTemplate
	{
		string Name { get; }

		FieldDefinitions FieldDefinitions { get; }
	}
}
