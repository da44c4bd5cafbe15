using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The field definitions of a translation memory.
	/// </summary>
	public class FieldDefinitionCollection : Collection<FieldDefinition>
	{
		public void AddRange(IEnumerable<FieldDefinition> fields)
		{
			foreach (FieldDefinition field in fields)
			{
				Add(field);
			}
		}
	}
}
