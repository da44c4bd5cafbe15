using System.Collections.ObjectModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The items of a picklist field's definition, in their order.
	/// </summary>
	public class PicklistItemDefinitionCollection : Collection<PicklistItemDefinition>
	{
	}
}
